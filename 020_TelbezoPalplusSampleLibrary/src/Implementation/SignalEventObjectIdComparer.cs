/*
 * Treats two signal events as equal when their object ids match, whatever their timestamps; hashes
 * come from the object id so they agree with Equals.
 */
using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    public class SignalEventObjectIdComparer : IEqualityComparer<SignalEvent>
    {
        #region methods
        #region public
        public bool Equals(SignalEvent x, SignalEvent y)
        {
            return x.ObjectId.Equals(y.ObjectId);
        }
        public int GetHashCode(SignalEvent obj)
        {
            return obj.ObjectId.GetHashCode();
        }
        #endregion
        #endregion
    }
}
