using com.oblavel.constellation.offline.license.tool.json.activation;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Xml;

namespace com.oblavel.constellation.offline.license.tool.json {

    public class ResponseFileWriter
    {
        private readonly ActivationResponseFile responseFile;
        private readonly string filename;

        public ResponseFileWriter(ActivationResponseFile responseFile, string filename ) {
            this.responseFile = responseFile;
            this.filename = filename;
        }

        /// <summary>
        /// Writes an Activation Response File JSON Object to disk.
        /// </summary>
        public void WriteActivationResponseToFile() {
            // Write to JSON to a in-memory stream
            // Read as a string from the in-mem stream
            // Write the string version to the file

            MemoryStream memoryStream = new MemoryStream();
            // The arguments are: do not close memoryStream on dispose, indent, and use two-space
            // indentation.
            XmlDictionaryWriter writer = JsonReaderWriterFactory.CreateJsonWriter(memoryStream, Encoding.UTF8, true, true, "  ");
            DataContractJsonSerializer transactionSerializer = new DataContractJsonSerializer(typeof(ActivationResponseFile));
            transactionSerializer.WriteObject(writer, responseFile);
            // Flush before rewinding, or buffered JSON would be missing from the read.
            writer.Flush();
            memoryStream.Position = 0;

            StreamReader streamReader = new StreamReader(memoryStream);
            string json = streamReader.ReadToEnd();

            // false overwrites any existing file, and StreamWriter writes UTF-8 without a BOM.
            using (StreamWriter outputFile = new StreamWriter(filename, false)) {
                outputFile.Write(json);
            }
        }
    }
}
