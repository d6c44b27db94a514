using System.Runtime.Serialization.Json;
using com.oblavel.constellation.offline.license.tool.json;
using System.IO;

namespace com.oblavel.constellation.offline.license.tool.parser
{
    /// <summary>
    /// A basic utility that takes a stream and parses it to a Response.
    /// </summary>
    public class ResponseMessageParser : IStreamParser<Response>
    {
        /// <summary>
        /// Reads the response from a provided Stream.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        public Response ParseFrom(Stream stream)
        {
            // Throws SerializationException on malformed JSON; missing members stay null.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(Response));
            return (Response) serializer.ReadObject(stream);
        }
    }
}
