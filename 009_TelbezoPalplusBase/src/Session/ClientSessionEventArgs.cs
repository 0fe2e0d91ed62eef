/*
 * Event data pairing a client with a session state, both fixed at construction.
 */
using System;

namespace Telbezo.Palplus.Base.Session
{
    public class ClientSessionEventArgs : EventArgs
    {
        private readonly ClientSessionState state;
        private readonly IClient client;

        public ClientSessionEventArgs(IClient client, ClientSessionState state)
        {
            // Only the client is checked for null; the state is stored as given.
            if (client == null)
            {
                throw new ArgumentNullException("client");
            }
            this.client = client;
            this.state = state;
        }

        public IClient Client
        {
            get { return client; }
        }

        public ClientSessionState State
        {
            get { return state; }
        }
    }
}
