using System;
using Sysalin.WCFX.Channels;

namespace Sysalin.WebSockets
{

    /// <summary>
    /// Typed client whose service handler is created with the parameterless constructor of TService
    /// each time the base asks for an instance.
    /// </summary>
    public class WebSocketClient<TService> : WebSocketClient where TService : class, IWebSockets, new()
    {

        /// <summary>
        /// Empty origin and protocol, no security settings.
        /// </summary>
        public WebSocketClient(Uri uri) : base(uri, String.Empty, String.Empty, null)
        {
        }

        public WebSocketClient(Uri uri, string origin, string protocol) : base(uri, origin, protocol, null)
        {
        }

        protected override IWebSockets OnGetInstance()
        {
            return new TService();
        }

    }

}
