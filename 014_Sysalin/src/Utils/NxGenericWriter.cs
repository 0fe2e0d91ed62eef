/*
 * Abstract byte sink whose two-argument Write forwards to the offset-based Write, starting at
 * index zero.
 */
namespace Sysalin.Utils
{
    internal abstract class NxGenericWriter
    {
        public abstract int Write(byte[] buffer, int offset, int count);

        public virtual int Write(byte[] buffer, int count)
        {
            return Write(buffer, 0, count);
        }
    }
}
