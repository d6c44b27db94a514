using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using com.oblavel.constellation.offline.license.tool.json;
using com.oblavel.constellation.offline.license.tool.parser;

namespace com.oblavel.constellation.offline.license.tool.api
{
    /// <summary>
    /// Sends licence requests to the activation server and reads its responses.
    /// </summary>
    public class ActivationServerApi
    {
        private readonly HttpClient httpClient;
        private readonly ResponseMessageParser responseMessageParser;

        public ActivationServerApi(HttpClient httpClient, ResponseMessageParser responseMessageParser)
        {
            this.httpClient = httpClient;
            this.responseMessageParser = responseMessageParser;
        }

        /// <summary>
        /// POSTs the request as JSON to "activation" or "deactivation" under the client's base
        /// address, as its request type says, and parses the server's reply.
        /// </summary>
        /// <param name="request">The request read from a request file.</param>
        public async Task<Response> SendRequestAsync(Request request)
        {
            MemoryStream body = new MemoryStream();
            new DataContractJsonSerializer(typeof(Request)).WriteObject(body, request);
            ByteArrayContent content = new ByteArrayContent(body.ToArray());
            content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

            string path = request.RequestType.ToString().ToLowerInvariant();
            using (HttpResponseMessage reply = await httpClient.PostAsync(path, content))
            using (Stream replyStream = await reply.Content.ReadAsStreamAsync())
            {
                return responseMessageParser.ParseFrom(replyStream);
            }
        }
    }
}
