namespace CalbeLorAdmin.DBSchema
{
    /// <summary>
    /// A row's identity and version stamp: what an add hands back (the new ID and OpLock), and what an update
    /// or delete sends so that a row changed meanwhile by someone else is not overwritten.
    /// </summary>
    public class LockingInfo
    {
        public LockingInfo(int id, byte[] opLock)
        {
            Id = id;
            OpLock = opLock;
        }

        public int Id { get; private set; }

        public byte[] OpLock { get; private set; }

        /// <summary>None yet: what a call that hands one back fills in.</summary>
        public LockingInfo()
        {
        }
    }
}
