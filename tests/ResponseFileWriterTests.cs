/*
 * Tests ResponseFileWriter by writing an ActivationResponseFile to a temporary file and reading it
 * back with DataContractJsonSerializer.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using com.oblavel.constellation.offline.license.tool.json;
using com.oblavel.constellation.offline.license.tool.json.activation;
using Xunit;

public class ResponseFileWriterTests
{
    [Fact]
    public void TheActivationResponseFileHoldsTheTypeKeyAndPayload()
    {
        string path = Path.GetTempFileName();

        new ResponseFileWriter(new ActivationResponseFile("KEY-1", "cGF5"), path).WriteActivationResponseToFile();

        ActivationResponseFile written;
        using (Stream stream = File.OpenRead(path))
        {
            written = (ActivationResponseFile) new DataContractJsonSerializer(typeof(ActivationResponseFile)).ReadObject(stream);
        }
        File.Delete(path);
        // "activation" is not passed to the constructor; the activation response file supplies its
        // own ResponseType, and it is written out.
        Assert.Equal("activation", written.ResponseType);
        Assert.Equal("KEY-1", written.ProductKey);
        Assert.Equal("cGF5", written.EncryptedPayload);
    }
}
