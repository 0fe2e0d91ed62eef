/*
 * Carries a connection driver's state change to event handlers as an immutable pair of strings:
 * the state before the transition and the state after it.
 */
namespace Telbezo.Palplus.Integration.Driver
{
    using System;

    public class ConnectionDriverStateEventArgs : EventArgs
    {
        private readonly string previousState;
        private readonly string state;

        /// <summary>
        /// Both values are stored exactly as passed, with no null or format check.
        /// </summary>
        public ConnectionDriverStateEventArgs(string previousState, string state)
        {
            this.previousState = previousState;
            this.state = state;
        }
        public string PreviousState
        {
            get { return previousState; }
        }

        public string State
        {
            get { return state; }
        }
    }
}
