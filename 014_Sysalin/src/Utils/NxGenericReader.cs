/*
 * Abstract byte source: subclasses supply Available and the offset-based Read, and the
 * two-argument Read fills the buffer from index zero.
 */
namespace Sysalin.Utils
{
    internal abstract class NxGenericReader
    {
        public abstract long Available();
        public abstract int Read(byte[] buffer, int offset, int count);

        public virtual int Read(byte[] buffer, int count)
        {
            return Read(buffer, 0, count);
        }
    }
}
