using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Different processing modes of an activity.
    /// </summary>
    [Obsolete("Just delete"), PublicAPI]
    public enum ActivityProcessingMode
    {
        /// <summary>
        /// activity transition to next is avaialable by the software interface
        /// </summary>
        Normal,
        
        /// <summary>
        /// prapared activity request for user transition by the software interface
        /// step will be passed sw and a v_wfreadyconfirm will be created.
        /// user/operator is asked to perform the next step physically
        /// </summary>
        Confirming
    }
}
