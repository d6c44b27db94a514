using System.Runtime.Serialization.Json;
using com.oblavel.constellation.offline.license.tool.json;

namespace com.oblavel.constellation.offline.license.tool.parser
{
    /// <summary>
    /// A basic helper that takes a steam and returns a Request object.
    /// </summary>
    public class RequestFileParser : IStreamParser<Request>
    {
        /// <summary>
        /// Parses a request object from a stream
        /// </summary>
        /// <param name="stream">The stream to parse from</param>
        public Request ParseFrom(System.IO.Stream  stream)
        {
            // ReadObject fills private fields marked DataMember without calling the constructor,
            // so the fields that are read only stay settable during deserialization.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(Request));
            // Malformed JSON throws SerializationException to the caller; absent keys leave their
            // fields null.
            return (Request) serializer.ReadObject(stream);
        }
    }
}
