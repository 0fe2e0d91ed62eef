/*
 * Serves a policy over TCP port 943, listening on IPv4 and, if the host allows it, on IPv6. Open
 * starts asynchronous accepts. Each accepted connection gets a PolicyRequestHandler that reads a
 * fixed-length request, asks the ISilverlightPolicyServerCallback for the policy bytes for that
 * remote endpoint, sends them and closes. Close sets a flag and closes both listeners, which ends
 * the accept loop. SendPolicyFileCallbackHandler supplies the bytes by reading a file.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace Sysalin.Utils { 
	public class PolicyServer 
	{
        // Fields
        private Socket _ipv4socket;
		private Socket _ipv6socket;
		private AsyncCallback _acceptedCallback ;
		private ISilverlightPolicyServerCallback _callback;
		private bool _closed;
		private IPEndPoint _ipv4endpoint;
		private IPEndPoint _ipv6endpoint;
		// Nested Types
		#region Nested type: PolicyRequestHandler
		private class PolicyRequestHandler
		{
			// Fields
			private const string __requestString = "<policy-file-request/>";
			private Socket _socket;
			private ISilverlightPolicyServerCallback _callback;
			private byte[] _buffer;
			private int _totalBytesRead;
			private AsyncCallback _onReceived;
			private AsyncCallback _onSent;

			// Constructors
			public PolicyRequestHandler(Socket socket, ISilverlightPolicyServerCallback callback)
			{
				_socket = socket;
				// The buffer holds exactly as many bytes as the request string, 22, and the reply
				// starts once that many have arrived.
				_buffer = new byte[__requestString.Length];
				_totalBytesRead = 0;
				_onReceived = OnReceived;
				_onSent = OnSent;
				_callback = callback;
			}

			// Methods
			#region Callbacks
			private void OnReceived(IAsyncResult result)
			{
				try
				{
					int bytes = _socket.EndReceive(result);
					// Zero bytes means the peer closed its side before the whole request arrived.
					if (bytes == 0)
					{
						_socket.Close();
					}
					else
					{
						_totalBytesRead += bytes;
						if (_totalBytesRead == _buffer.Length)
						{
							if (_callback != null)
							{

								// GetPolicy runs once per request, and any exception it throws
								// reaches OnFault, which closes the connection.
								byte[] policy = _callback.GetPolicy(_socket.RemoteEndPoint);
								_socket.BeginSend(
									policy, 0, policy.Length, SocketFlags.None, _onSent, this);
							}
							else
							{
								_socket.Close();
							}
                        }
						else
						{
							// A partial read asks only for the rest: after 10 of 22 bytes it reads
							// up to 12 more at offset 10.
							_socket.BeginReceive(_buffer, _totalBytesRead, _buffer.Length - _totalBytesRead, SocketFlags.None, _onReceived, this);
						}
					}
				}
				catch (Exception ex)
				{
					OnFault(ex);
				}
			}
			private void OnSent(IAsyncResult result)
			{
				try
				{
					_socket.EndSend(result);
					_socket.Close();
				}
				catch (Exception ex)
				{
					OnFault(ex);
                }
			}
			#endregion
			private void OnFault(Exception e)
			{
				try
				{
					// Errors from tracing or from Close are swallowed so a fault handler never
					// throws out of an async callback.
					TraceExtensions.TraceError(e.Message); 
					_socket.Close();
				}
				catch
				{
                
                }
			}
			public void Start()
			{
				_totalBytesRead = 0;
				_socket.BeginReceive(_buffer, 0, _buffer.Length, SocketFlags.None, _onReceived, this);
            }
        }
		#endregion

		// Constructors
		public PolicyServer(ISilverlightPolicyServerCallback callback)
		{
			_ipv4socket = null;
            _acceptedCallback = AcceptedSocket;
			_ipv4endpoint = new IPEndPoint(IPAddress.Any, 943);
			_ipv6endpoint = new IPEndPoint(IPAddress.IPv6Any, 943);
			_callback = callback;
        }

		// Methods
		#region Callbacks
		private void AcceptedSocket(IAsyncResult result)
		{
			if (!_closed)
			{
				// The listener arrives through AsyncState, so one callback serves both the IPv4
				// and IPv6 sockets.
				Socket listener = (Socket)result.AsyncState;
                if (listener != null)
				{
					Socket socket;
					try
					{
						socket = listener.EndAccept(result);
					}
					catch (ObjectDisposedException)
					{
						// ObjectDisposedException means Close disposed the listener, so the loop
						// stops without starting another accept.
						return;
					}
					catch (SocketException)
					{
						// A failed accept drops only that connection, and the loop still starts
						// the next accept below.
						socket = null;
					}
					if (socket != null && _callback != null)
					{
						try
						{
							PolicyRequestHandler handler = new PolicyRequestHandler(socket, _callback);
							handler.Start();
						}
						catch
						{
							socket.Close();
                        }
                    }
					try
					{
						listener.BeginAccept(_acceptedCallback, listener);
					}
					catch (ObjectDisposedException)
					{
					}
				}
			}
		}
		#endregion
		public void Open() 
		{
			_closed = false;
			// While an IPv4 listener exists Open does nothing more, so a second call does not
			// rebind.
			if (_ipv4socket == null) 
			{
				_ipv4socket = new Socket(_ipv4endpoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
				try
				{
					_ipv4socket.Bind(_ipv4endpoint);
					_ipv4socket.Listen(1000);
					_ipv4socket.BeginAccept(_acceptedCallback, _ipv4socket);
				}
				catch
				{
					_ipv4socket.Close();
					_ipv4socket = null;
					// An IPv4 failure is fatal: the socket is released and the exception rethrown,
					// leaving no listener.
					throw;
				}
                try 
				{
					_ipv6socket = new Socket(_ipv6endpoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
					_ipv6socket.Bind(_ipv6endpoint);
					_ipv6socket.Listen(1000);
					_ipv6socket.BeginAccept(_acceptedCallback, _ipv6socket);
				} 
				catch
				{
					// An IPv6 failure is ignored and the server keeps running on IPv4 only.
					if (_ipv6socket != null) _ipv6socket.Close();
					_ipv6socket = null;
				}
			}

		}
		public void Close() 
		{
			_closed = true;
			if (_ipv4socket != null)
			{
				_ipv4socket.Close();
				_ipv4socket = null;
			}
			if (_ipv6socket != null)
			{
				_ipv6socket.Close();
				_ipv6socket = null;
            }
        }
        /// <summary>
        /// Handlers keep the callback they were built with, so a new value here affects only later
        /// connections.
        /// </summary>
        public ISilverlightPolicyServerCallback Callback 
		{
			get
			{
				return _callback;
			}
			set
			{
				_callback = value;
            }
        } //Callback
    }
    public class SendPolicyFileCallbackHandler : ISilverlightPolicyServerCallback
	{
		// Fields
		private string _filename;
		// Constructors
		public SendPolicyFileCallbackHandler(string fileName)
		{
			_filename = fileName;
		}

		// Methods
		byte[] ISilverlightPolicyServerCallback.GetPolicy(EndPoint remoteEndpoint)
		{
			// The file is read on every request, so edits take effect at the next connection.
			return System.IO.File.ReadAllBytes(_filename);
        }
	} //class SendPolicyFileCallbackHandler
}
