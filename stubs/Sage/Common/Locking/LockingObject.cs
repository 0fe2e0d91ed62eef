// Stand-in for the accounting host's Sage.Common.Locking: an object to take a monitor lock on.
namespace Sage.Common.Locking
{
    public sealed class LockingObject
    {
        private LockingObject()
        {
        }

        public static LockingObject CreateNew()
        {
            return new LockingObject();
        }
    }
}
