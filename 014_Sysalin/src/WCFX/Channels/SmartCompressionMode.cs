/*
 * Compression policy modes; None is the zero default.
 */
namespace Sysalin.WCFX.Channels
{
    public enum SmartCompressionMode
    {
        None,
        Pessimistic,
        Adaptive,
        Optimistic,
        Selective
    }
}
