namespace Sysalin.WCFX.Channels
{
    using System.IO;

    /// <summary>
    /// Wraps streams to encode outgoing and decode incoming content; leaveOpen decides whether
    /// closing the wrapper closes the inner stream.
    /// </summary>
    internal interface IContentEncodingFactory
    {
        Stream CreateEncodingStream(Stream output, bool leaveOpen);
        Stream CreateDecodingStream(Stream input, bool leaveOpen);

        // The registered media type for the given encoding
        string MediaType { get; }
    }
}
