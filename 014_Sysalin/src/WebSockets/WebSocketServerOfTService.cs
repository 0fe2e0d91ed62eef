/*
 * Fixes the service type once so callers can add endpoints by URI alone.
 */
using System;

namespace Sysalin.WebSockets
{
    public class WebSocketServer<TService> : WebSocketServer
        where TService : class, IWebSockets, new()
    {
        public void AddEndpoint(Uri uri)
        {
            base.AddEndpoint<TService>(uri);
        }
    }
}
