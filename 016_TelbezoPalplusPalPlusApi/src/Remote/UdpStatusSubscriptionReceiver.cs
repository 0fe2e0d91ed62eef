/*
 * Receives status updates as UDP datagrams and passes each payload to ProcessUpdate. StartReceiver
 * starts one background thread on first use and signals an event. The thread then receives while
 * enabled, and otherwise blocks on the event again. Dispose clears enabled, closes the socket and
 * sets the event so the thread can leave its loops. Connect and Disconnect do nothing.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using NLog;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
    internal class UdpStatusSubscriptionReceiver : BinarySubscriptionReceiverBase
    {
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private Thread thread;

        private bool enabled;

        private readonly AutoResetEvent start = new AutoResetEvent(false);

        private readonly UdpClient receiver;
        private IPEndPoint remoteEndpoint;

        public UdpStatusSubscriptionReceiver(IConnectionContext connectionContext)
            : base(connectionContext)
        {
            // Binding to port 0 lets the OS choose a free port on every local address;
            // LocalEndpoint reports which one.
            receiver = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
        }

        public IPEndPoint LocalEndpoint
        {
            get { return receiver == null || receiver.Client == null ? null : (IPEndPoint)receiver.Client.LocalEndPoint; }
        }

        private void Run()
        {
            try
            {
                RunInternal();
            }
            catch (Exception exception)
            {
                logger.FatalException("Unhandled exception occurred.", exception);
                throw;
            }
        }

        private void RunInternal()
        {
        	// An auto-reset event lets each Set release one wait. After Dispose sets it, the
        	// Disposed check stops the loop.
        	while (!Disposed && start.WaitOne())
			{
				while (enabled && receiver != null && receiver.Client != null)
				{
					try
					{
						// Receive blocks until a datagram arrives and fills remoteEndpoint with
						// its sender, so StopReceiver takes effect only after the next datagram or
						// a socket error.
						byte[] data = receiver.Receive(ref remoteEndpoint);

						ProcessUpdate(data);
					}
					catch (SocketException)
					{
						// Do nothing if connection is lost
						Thread.Sleep(100);
					}
					catch (ObjectDisposedException)
					{
						// Closing the socket in Dispose ends up here, which leaves the inner loop.
						break;
					}
				}
			}
        }


        public override void Connect()
        {
        }


        public override void Disconnect()
        {
        }


        public override bool Supports(Uri address)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            return address.Scheme == "udp";
        }


        /// <summary>
        /// The thread is created only once, while later calls only re-enable and signal it.
        /// </summary>
        protected override void  StartReceiver()
        {
            if (thread == null)
            {
                thread = new Thread(Run);
                thread.IsBackground = true;
                thread.Start();
            }
            if (!enabled)
            {
                enabled = true;
                start.Set();
            }
        }

        protected override void  StopReceiver()
        {
            if (enabled)
            {
                enabled = false;
            }
        }


        protected override void  Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
				// Dispose managed resources
				enabled = false;
				receiver.Close();
				start.Set();
            }
        }
    }
}
