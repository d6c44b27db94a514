namespace com.oblavel.constellation.offline.license.tool.json
{
    /// <summary>
    /// The kind of a licence request file, read from its "requestType" key.
    /// </summary>
    public enum RequestType
    {
        Activation,
        Deactivation
    }
}
