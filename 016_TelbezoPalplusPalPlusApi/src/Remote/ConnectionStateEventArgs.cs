using System;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
    /// <summary>
    /// Event arguments for state changed events.
    /// </summary>
    public class ConnectionStateEventArgs : EventArgs
    {
        private readonly ConnectionState previousState;
        private readonly ConnectionState state;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionStateEventArgs"/> class.
        /// </summary>
        /// <param name="previousState">Previous state.</param>
        /// <param name="state">State.</param>
        public ConnectionStateEventArgs(ConnectionState previousState, ConnectionState state)
        {
            this.previousState = previousState;
            this.state = state;
        }

        /// <summary>
        /// Gets the Previous state.
        /// </summary>
        /// <value>The state.</value>
        public ConnectionState PreviousState
        {
            get { return previousState; }
        }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        public ConnectionState State
        {
            get { return state; }
        }
    }
}
