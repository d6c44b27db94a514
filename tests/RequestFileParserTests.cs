/*
 * Tests RequestFileParser on in-memory UTF-8 JSON: every key of a request file maps to its
 * property, bad JSON throws, and an unknown request type is accepted until it is read.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using com.oblavel.constellation.offline.license.tool.json;
using com.oblavel.constellation.offline.license.tool.parser;
using Xunit;

public class RequestFileParserTests
{
    private static Request Parse(string json)
    {
        return new RequestFileParser().ParseFrom(new MemoryStream(Encoding.UTF8.GetBytes(json)));
    }

    [Theory]
    [InlineData("activation", RequestType.Activation)]
    [InlineData("deactivation", RequestType.Deactivation)]
    public void ARequestFileGivesItsValues(string requestType, RequestType expected)
    {
        Request request = Parse("{\"productKey\":\"KEY-1\",\"generatedBy\":\"host\",\"productName\":\"Product\"," +
                                "\"creationDate\":\"2026-12-13\",\"encryptedPayload\":\"cGF5\",\"requestType\":\"" + requestType + "\"}");

        Assert.Equal("KEY-1", request.ProductKey);
        Assert.Equal("host", request.GeneratedBy);
        Assert.Equal("Product", request.ProductName);
        Assert.Equal("2026-12-13", request.CreationDate);
        Assert.Equal("cGF5", request.EncryptedPayload);
        // The lower-case "requestType" strings map to the enum values, for example "deactivation"
        // to RequestType.Deactivation.
        Assert.Equal(expected, request.RequestType);
    }

    [Fact]
    public void MalformedJsonThrows()
    {
        // Text that is not JSON fails inside the parser with a SerializationException.
        Assert.Throws<SerializationException>(() => Parse("not json"));
    }

    [Fact]
    public void AnUnknownRequestTypeThrowsWhenRead()
    {
        // Parsing succeeds even with an unknown type and most keys absent. The failure is deferred
        // to the RequestType getter.
        Request request = Parse("{\"productKey\":\"KEY-1\",\"requestType\":\"upgrade\"}");

        Assert.Throws<ArgumentException>(() => request.RequestType);
    }
}
