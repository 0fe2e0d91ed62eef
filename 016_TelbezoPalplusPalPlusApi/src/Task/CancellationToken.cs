namespace Telbezo.Palplus.PalPlusApi.Task
{
    /// <summary>
    /// Data structure used to signal task cancelation within the internal task framework.
    /// Simplified counterpart for Microsoft's .net 4.0 framework.
    /// </summary>
    public struct CancellationToken
    {
        /// <summary>
        /// Null for None and for default instances. Such a token can never be cancelled.
        /// </summary>
        private readonly CancellationTokenSource source;

        internal CancellationToken(CancellationTokenSource source)
        {
            this.source = source;
        }

        /// <summary>
        /// The source of this token.
        /// </summary>
        public CancellationTokenSource Source
        {
            get
            {
                return source;
            }
        }

        /// <summary>
        /// Empty token that can not be canceled.
        /// </summary>
        public static CancellationToken None
        {
            get
            {
                return default(CancellationToken);
            }
        }

        /// <summary>
        /// Returns a value indicating whether cancellation has been requested.
        /// </summary>
        public bool IsCancellationRequested
        {
            get
            {
                // Reads the source's state each time, so a token copied earlier still sees a later
                // Cancel.
                return source != null && source.IsCancellationRequested;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the token can be canceled at all.
        /// </summary>
        public bool CanBeCanceled
        {
            get
            {
                return source != null;
            }
        }
    }
}
