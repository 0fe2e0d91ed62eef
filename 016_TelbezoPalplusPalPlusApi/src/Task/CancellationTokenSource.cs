using System.Collections.Generic;

namespace Telbezo.Palplus.PalPlusApi.Task
{
    /// <summary>
    /// Data structure used to signal task cancelation within the internal task framework.
    /// Simplified counterpart for Microsoft's .net 4.0 framework.
    /// </summary>
    public class CancellationTokenSource
    {
        private readonly List<CancellationTokenSource> linkedSources = new List<CancellationTokenSource>();

        private bool cancelRequested;

        /// <summary>
        /// Creates a new token source that will be canceled if any of the given tokens is canceled.
        /// Tokens that do not have an originator (e.g. they were created using a default ctor) are ignored.
        /// </summary>
        /// <param name="tokens">List of tokens to link to.</param>
        /// <returns>Resulting source instance.</returns>
        public static CancellationTokenSource CreateLinkedTokenSource(params CancellationToken[] tokens)
        {
            var source = new CancellationTokenSource();

            foreach (var token in tokens)
            {
                // Tokens without a source are skipped. With no tokens at all, the result is a
                // plain source that only its own Cancel can trigger.
                if (token.CanBeCanceled && token.Source != null)
                {
                    // The parent keeps a reference to the linked source for as long as the parent
                    // exists, and there is no way to remove it.
                    token.Source.linkedSources.Add(source);
                    if (token.Source.IsCancellationRequested)
                    {
                        source.Cancel();
                    }
                }
            }

            return source;
        }

        /// <summary>
        /// Returns a value indicating whether cancel was requested earlier.
        /// </summary>
        public bool IsCancellationRequested
        {
            get
            {
                return cancelRequested;
            }
        }

        /// <summary>
        /// Cancels this token and all tokens that were linked to it.
        /// </summary>
        public void Cancel()
        {
            // The flag is set before the linked sources are notified. Calling Cancel again
            // notifies them again, and a cycle of links would recurse without end.
            cancelRequested = true;

            foreach (var linkedSource in linkedSources)
            {
                linkedSource.Cancel();
            }
        }

        /// <summary>
        /// The token instance that is canceled along with this source.
        /// </summary>
        public CancellationToken Token
        {
            get
            {
                // A new token is returned on every call, but all of them read the state of this
                // source.
                return new CancellationToken(this);
            }
        }
    }
}
