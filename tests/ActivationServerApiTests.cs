/*
 * Tests ActivationServerApi without a network. RecordingHandler serves as the HttpClient's message
 * handler: it captures the outgoing request and its body, then answers with a fixed JSON reply,
 * which the real ResponseMessageParser parses. Both tests go through Send, which builds the client
 * and a Request of the given type.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using com.oblavel.constellation.offline.license.tool.api;
using com.oblavel.constellation.offline.license.tool.json;
using com.oblavel.constellation.offline.license.tool.parser;
using Xunit;

public class ActivationServerApiTests
{
    /// <summary>
    /// Records the request that the API sends and answers it with the given reply body.
    /// </summary>
    private class RecordingHandler : HttpMessageHandler
    {
        private readonly string reply;
        public HttpRequestMessage Sent;
        public string SentBody;

        public RecordingHandler(string reply)
        {
            this.reply = reply;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Sent = request;
            // The body is read here, while the request is being sent, so the test can check the
            // JSON that SendRequestAsync serialised.
            SentBody = await request.Content.ReadAsStringAsync();
            return new HttpResponseMessage(HttpStatusCode.OK) {Content = new StringContent(reply, Encoding.UTF8, "application/json")};
        }
    }

    private static async Task<Response> Send(RecordingHandler handler, string requestType)
    {
        HttpClient httpClient = new HttpClient(handler) {BaseAddress = new Uri("http://localhost:8787/")};
        Request request = new Request("KEY-1", "host", "Product", "2026-12-13", "cGF5", requestType);
        return await new ActivationServerApi(httpClient, new ResponseMessageParser()).SendRequestAsync(request);
    }

    [Theory]
    [InlineData("activation")]
    [InlineData("deactivation")]
    public async Task TheRequestIsPostedToThePathOfItsTypeAndASuccessReplyRead(string requestType)
    {
        RecordingHandler handler = new RecordingHandler("{\"status\":\"success\",\"object\":{\"encryptedPayload\":\"YW5zd2Vy\"},\"messages\":null}");

        Response response = await Send(handler, requestType);

        Assert.Equal(HttpMethod.Post, handler.Sent.Method);
        Assert.Equal("http://localhost:8787/" + requestType, handler.Sent.RequestUri.ToString());
        // Checks that the serialised body uses the camel-case JSON key names, as read from a
        // request file.
        Assert.Contains("\"productKey\":\"KEY-1\"", handler.SentBody);
        Assert.Contains("\"requestType\":\"" + requestType + "\"", handler.SentBody);
        Assert.Equal("success", response.Status);
        Assert.Equal("YW5zd2Vy", response.Object.EncryptedPayload);
    }

    [Fact]
    public async Task AnExceptionReplyGivesTheServerMessages()
    {
        RecordingHandler handler = new RecordingHandler("{\"status\":\"exception\",\"object\":null,\"messages\":[\"refused\",\"again\"]}");

        Response response = await Send(handler, "activation");

        Assert.Equal("exception", response.Status);
        Assert.Equal(new[] {"refused", "again"}, response.Messages);
        // A Response built by hand from the same values must equal the parsed one. This shows that
        // equality compares the contents of the messages array, and that the hash codes agree.
        Response same = new Response("exception", null, new[] {"refused", "again"});
        Assert.True(response.Equals(same));
        Assert.Equal(same.GetHashCode(), response.GetHashCode());
    }
}
