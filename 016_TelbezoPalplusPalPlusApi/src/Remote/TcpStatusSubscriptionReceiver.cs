using System;
using System.Net.Sockets;
using System.Threading;

using NLog;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Receives status updates from a remote device.
	/// </summary>
	internal class TcpStatusSubscriptionReceiver : BinarySubscriptionReceiverBase
	{
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		public const int Port = 8194;

		private volatile bool enabled;
		private Thread connectionThread;
		private readonly ManualResetEvent start = new ManualResetEvent(false);
		private TcpClient tcpClient;

		private Timer keepAliveTimer;
		/// <summary>
		/// Four zero bytes, the length of an Int32, sent as the keep-alive.
		/// </summary>
		private readonly byte[] keepAlivePacket = BitConverter.GetBytes(0);
		
		private bool sending;
		private bool connected;

		/// <summary>
		/// Initializes a new instance of the <see cref="TcpStatusSubscriptionReceiver"/> class.
		/// </summary>
		/// <param name="connectionContext">The connection context.</param>
		public TcpStatusSubscriptionReceiver(IConnectionContext connectionContext)
			: base(connectionContext)
		{
			connectionThread = new Thread(Run) {IsBackground = true};
			keepAliveTimer = new Timer(HandleKeepAlive, null, -1, -1);
			connectionThread.Start();
		}

		private void HandleKeepAlive(object state)
		{
			// Skips this tick if the previous send is still running, so timer callbacks do not
			// pile up writes.
			if (sending)
				return;

			try
			{
				sending = true;
				SendKeepAlive();
			}
			catch (Exception)
			{
				// A failed write is treated as a lost connection; closing the client makes the
				// blocking read in RunInternal fail and start a reconnect.
				TcpClient localTcpClient = tcpClient;
				try
				{
					logger.Info("Detected connection loss, closing connection.");
					if (localTcpClient != null)
					{
						CloseClient(tcpClient);
					}
				}
				catch (Exception e)
				{
					logger.InfoException("Exception when closing connection.", e);
				}
			}
			finally
			{
				sending = false;
			}
		}

		private void SendKeepAlive()
		{
			TcpClient localTcpClient = tcpClient;
			if (localTcpClient != null && localTcpClient.Client != null && localTcpClient.Connected)
			{
				 localTcpClient.GetStream().Write(keepAlivePacket, 0, keepAlivePacket.Length);
			}
		}

		private void Run(object unused)
		{
		    try
		    {
                RunInternal();
            }
            catch (Exception e)
            {
                e.ToString();
                logger.FatalException("Unhandled exception occurred.", e );
                if (e.InnerException != null)
                {
                    logger.FatalException("Unhandled inner exception.", e.InnerException);
                }
                throw;
            }
		}

		private void RunInternal()
		{
			// Blocks until StartReceiver sets the event; while Disconnect or StopReceiver has
			// cleared connected or enabled, the thread waits and checks again.
			while (start.WaitOne())
		    {
				if (Disposed)
                {
                    return;
                }

				if (!connected || !enabled)
				{
					Thread.Sleep(2000);
					continue;
				}

                Exception exception = null;
                try
				{
					// The keep-alive is paused while reconnecting so it does not write to a client
					// being replaced.
					KeepAliveEnabled = false;
					ConnectionContext.CheckOrWait();

					try
					{
                        // Any previous client is closed first; errors from a faulted socket are
                        // only logged.
                        CloseClient(tcpClient);
                    }
                    catch (SocketException)
                    {
                        logger.Info("Closing faulted connection.");
                    }
                    catch (ObjectDisposedException)
                    {
                        logger.Info("Closing faulted connection.");
                    }

                    tcpClient = new TcpClient {NoDelay = true};
					tcpClient.Connect(RemoteHost, Port);

					NetworkStream stream = tcpClient.GetStream();

					KeepAliveEnabled = true;
					logger.Info("Status channel connection established. Connected={0} Enabled={1}", connected, enabled);

					while (connected && enabled)
					{
					    byte[] data = null;
					    try
					    {
							DataLoggingPacketHelper.ReadNextDataPacket(stream, out data);
							ProcessUpdate(data);
					    }
					    catch (System.IO.IOException)
					    {
					        // Read errors raised after Disconnect or StopReceiver are ignored and
					        // the loop ends; otherwise the error triggers a reconnect.
					        if (connected && enabled)
					        {
					            throw;
					        }
					    }
					}
				}
				catch (System.IO.IOException e)
				{
					exception = e;
				}
				catch (SocketException e)
				{
					exception = e;
				}
				catch (ObjectDisposedException e)
				{
					exception = e;
				}
				catch (System.IO.InvalidDataException e)
				{
                    logger.Trace("InvalidData : ", e.Message);
					exception = e;
				}

                if (exception != null)
				{
					if (connected)
					{
						// ReSharper disable FormatStringProblem
						logger.ErrorException(string.Format("Exception while reading status data, retry in {0} ms.", 2000), exception);
					}
					else
					{
						logger.Info("Connection closed.");
					}


					// Waits 2000 ms before the next connection attempt, matching the delay written
					// to the log.
					Thread.Sleep(2000);
				}
			}
		}

		private static void CloseClient(TcpClient client)
		{
			// A client that is not connected is left as it is and is not closed here.
			if (client != null && client.Client != null && client.Connected)
			{
				try
				{
					NetworkStream ns = client.GetStream();
					if (ns != null)
					{
						ns.Close();
					}
				}
				catch(Exception ex)
				{
					logger.ErrorException("Unable to close stream.", ex);
				}

				client.Close();
			}
		}


		/// <summary>
		/// Connects this instance.
		/// </summary>
		public override void Connect()
		{
			connected = true;
			KeepAliveEnabled = true;
		}


		/// <summary>
		/// Disconnects this instance.
		/// </summary>
		public override void Disconnect()
		{
			connected = false;
			KeepAliveEnabled = false;
		}


		private bool KeepAliveEnabled
		{
			set
			{
				// The timer only runs while connected; when disconnected, every value turns it
				// off.
				if (connected)
				{
					if (value)
					{
						// First tick after 5000 ms, then every 5000 ms.
						keepAliveTimer.Change(5000, 5000);
					}
					else
					{
						keepAliveTimer.Change(-1, -1);
					}
				}
				else
				{
					keepAliveTimer.Change(-1, -1);
				}
			}
		}


		/// <summary>
		/// Determines whether the specified address is supported.
		/// </summary>
		/// <param name="address">The address.</param>
		/// <returns>
		///   <c>true</c> if the specified address is supported; otherwise, <c>false</c>.
		/// </returns>
		public override bool Supports(Uri address)
		{
			if (address == null)
			{
				throw new ArgumentNullException("address");
			}

			return address.Scheme == "tcp";
		}

		/// <summary>
		/// Starts the receiver. Implementers may use this method to start the
		/// receiver.
		/// </summary>
		protected override void StartReceiver()
		{
			if (!enabled)
			{
				enabled = true;
				start.Set();
			}
		}

		/// <summary>
		/// Stops the receiver. Implementers may use this method to stop the
		/// receiver.
		/// </summary>
		protected override void StopReceiver()
		{
			if (enabled)
			{
				// The event is reset before enabled is cleared and the socket closed, so the
				// thread blocks at WaitOne on its next pass.
				start.Reset();
				enabled = false;
				CloseClient(tcpClient);
			}
		}


		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if(disposing)
			{
				// Dispose managed resources
				start.Set();
				keepAliveTimer = null;
				connectionThread = null;
			}
		}
	}
}
