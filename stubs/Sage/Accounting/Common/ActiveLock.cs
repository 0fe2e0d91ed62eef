// Stand-in for the accounting host's object lock (Sage.Accounting.Common.ActiveLock): disposing it releases the lock.
using System;
using Sage.ObjectStore;

namespace Sage.Accounting.Common
{
    public class ActiveLock : MetaDataObject
    {
        private Action m_release;

        internal ActiveLock(Action release)
        {
            m_release = release;
        }

        public override void Dispose()
        {
            if (m_release != null)
                m_release();
            m_release = null;
        }
    }
}
