using System.IO;

namespace com.oblavel.constellation.offline.license.tool.parser
{
    /// <summary>
    /// Parses an object of type T from a stream.
    /// </summary>
    public interface IStreamParser<T>
    {
        T ParseFrom(Stream stream);
    }
}
