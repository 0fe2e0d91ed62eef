/*
 * Adapts WCF's Windows stream security binding element to the TransportSecurity abstraction and
 * wraps the secured streams it produces. WindowsTransportSecurity configures the element once with
 * the settings' protection level. It then builds client or server providers from that element.
 * Each provider turns a raw stream into a secured one by running a Windows stream upgrade, as
 * initiator on the client and as acceptor on the server. SecurityStreamWrapper sits over a secured
 * stream, sending data through it while taking timeouts from the underlying network stream. It
 * serves asynchronous reads and writes by running the synchronous calls through reusable result
 * objects.
 */
namespace Sysalin.WCFX.Channels
{
    internal class WindowsTransportSecurity : TransportSecurity
    {
        /// <summary>
        /// The one binding element behind every capability query and provider build, so all of them
        /// share the protection level set in the constructor.
        /// </summary>
        System.ServiceModel.Channels.WindowsStreamSecurityBindingElement _streamUpgrade;

        public WindowsTransportSecurity(TransportSecuritySettings settings)
        {
            _streamUpgrade = new System.ServiceModel.Channels.WindowsStreamSecurityBindingElement();
            _streamUpgrade.ProtectionLevel = settings.ProtectionLevel;
        }

        public override System.ServiceModel.Channels.ISecurityCapabilities GetSecurityCapabilities(System.ServiceModel.Channels.BindingContext context)
        {
            return _streamUpgrade.GetProperty<System.ServiceModel.Channels.ISecurityCapabilities>(context);
        }

        /// <summary>
        /// Client and server providers differ only in which side of the upgrade the binding element
        /// builds; both are wrapped in the same provider class.
        /// </summary>
        public override TransportSecurityProvider BuildClientSecurityProvider(System.ServiceModel.Channels.BindingContext context)
        {
            return new WindowsTransportSecurityProvider(_streamUpgrade.BuildClientStreamUpgradeProvider(context));
        }

        public override TransportSecurityProvider BuildServerSecurityProvider(System.ServiceModel.Channels.BindingContext context)
        {
            return new WindowsTransportSecurityProvider(_streamUpgrade.BuildServerStreamUpgradeProvider(context));
        }

        /// <summary>
        /// Adapts a WCF StreamUpgradeProvider to TransportSecurityProvider; Open and Close pass
        /// straight through to the wrapped provider.
        /// </summary>
        class WindowsTransportSecurityProvider : TransportSecurityProvider
        {
            System.ServiceModel.Channels.StreamUpgradeProvider _provider;

            public WindowsTransportSecurityProvider(System.ServiceModel.Channels.StreamUpgradeProvider provider)
            {
                _provider = provider;
            }

            public override System.IO.Stream SecureServerStream(System.IO.Stream stream)
            {
                // A fresh acceptor is created for every incoming stream, and the returned stream,
                // not the argument, carries the secured traffic from then on.
                return _provider.CreateUpgradeAcceptor().AcceptUpgrade(stream);
            }

            public override System.IO.Stream SecureClientStream(System.IO.Stream stream, System.ServiceModel.EndpointAddress address, System.Uri via)
            {
                // A new initiator is created per connection, aimed at the given endpoint address
                // and via URI.
                return _provider.CreateUpgradeInitiator(address, via).InitiateUpgrade(stream);
            }

            /// <summary>
            /// The timeout argument is not passed on; the parameterless Open and Close are used
            /// instead.
            /// </summary>
            public override void Open(System.TimeSpan timeout)
            {
                _provider.Open();
            }

            public override void Close(System.TimeSpan timeout)
            {
                _provider.Close();
            }
        }
    }

    // Provides a basic wrapper arround a Stream.

    internal class SecurityStreamWrapper : System.IO.Stream
    {
        /// <summary>
        /// tlsStream carries all data, while networkStream is used only for timeout settings. The
        /// two async result objects are created once here and reused by every BeginRead and
        /// BeginWrite.
        /// </summary>
        public SecurityStreamWrapper(System.IO.Stream tlsStream, System.IO.Stream networkStream)
        {
            _tlsStream = tlsStream;
            _networkStream = networkStream;
            _readResult = new AsyncReadResult(this);
            _writeResult = new AsyncWriteResult(this);
        }

        public override bool CanRead
        {
            get { return _tlsStream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return _tlsStream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return _tlsStream.CanWrite; }
        }

        public override void Flush()
        {
            _tlsStream.Flush();
        }

        /// <summary>
        /// Length, Position, Seek and SetLength all throw, so callers can only read and write
        /// sequentially.
        /// </summary>
        public override long Length
        {
            get { throw new System.NotSupportedException(); }
        }

        public override long Position
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _tlsStream.Read(buffer, offset, count);
        }

        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            throw new System.NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new System.NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _tlsStream.Write(buffer, offset, count);
        }

        /// <summary>
        /// Reuses the single read result object, so only one asynchronous read may be outstanding
        /// at a time; a second BeginRead before EndRead replaces the first one's buffer, offset and
        /// count.
        /// </summary>
        public override System.IAsyncResult BeginRead(byte[] buffer, int offset, int count, System.AsyncCallback callback, object state)
        {
            _readResult.Init(buffer, offset, count, callback, state);
            return _readResult;
        }

        /// <summary>
        /// The asyncResult argument is not inspected; the byte count comes from the shared read
        /// result.
        /// </summary>
        public override int EndRead(System.IAsyncResult asyncResult)
        {
            return _readResult.End();
        }

        public override System.IAsyncResult BeginWrite(byte[] buffer, int offset, int count, System.AsyncCallback callback, object state)
        {
            _writeResult.Init(buffer, offset, count, callback, state);
            return _writeResult;
        }

        public override void EndWrite(System.IAsyncResult asyncResult)
        {
            _writeResult.End();
        }

        /// <summary>
        /// Timeouts come from the network stream rather than the secured stream, and the async
        /// result objects pass these values on as their timeouts.
        /// </summary>
        public override bool CanTimeout
        {
            get { return _networkStream.CanTimeout; }
        }

        public override int ReadTimeout
        {
            get { return _networkStream.ReadTimeout; }
            set { _networkStream.ReadTimeout = value; }
        }

        public override int WriteTimeout
        {
            get { return _networkStream.WriteTimeout; }
            set { _networkStream.WriteTimeout = value; }
        }

        /// <summary>
        /// Errors from closing the secured stream are swallowed, so Close does not throw; only the
        /// secured stream is closed here.
        /// </summary>
        public override void Close()
        {
            try
            {
                _tlsStream.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs one synchronous Read of the wrapper as a base-class work item and keeps the byte
        /// count for End.
        /// </summary>
        private class AsyncReadResult : Sysalin.Utils.ThreadPoolAsyncResultBase
        {
            public AsyncReadResult(SecurityStreamWrapper stream)
            {
                _stream = stream;
            }

            public void Init(byte[] buffer, int offset, int count, System.AsyncCallback callback, object state)
            {
                _buffer = buffer;
                _offset = offset;
                _count = count;
                // The arguments are stored before Start because OnWork reads them; callback, state
                // and the current read timeout go to the base class.
                Init(callback, state, _stream.ReadTimeout);
                Start();
            }

            protected override void OnWork()
            {
                // Calls the wrapper's own Read, which goes to the secured stream.
                _bytesRead = _stream.Read(_buffer, _offset, _count);
            }

            /// <summary>
            /// Hides the base End to add the byte count; the base End is called before the count is
            /// returned.
            /// </summary>
            public new int End()
            {
                base.End();
                return _bytesRead;
            }

            SecurityStreamWrapper _stream;
            byte[] _buffer;
            int _offset;
            int _count;
            int _bytesRead;
        }

        /// <summary>
        /// Mirrors AsyncReadResult for writes, using the write timeout and returning no value.
        /// </summary>
        private class AsyncWriteResult : Sysalin.Utils.ThreadPoolAsyncResultBase
        {
            public AsyncWriteResult(SecurityStreamWrapper stream)
            {
                _stream = stream;
            }

            public void Init(byte[] buffer, int offset, int count, System.AsyncCallback callback, object state)
            {
                _buffer = buffer;
                _offset = offset;
                _count = count;
                Init(callback, state, _stream.WriteTimeout);
                Start();
            }

            protected override void OnWork()
            {
                _stream.Write(_buffer, _offset, _count);
            }

            SecurityStreamWrapper _stream;
            byte[] _buffer;
            int _offset;
            int _count;
        }

        System.IO.Stream _tlsStream;
        System.IO.Stream _networkStream;
        AsyncReadResult _readResult;
        AsyncWriteResult _writeResult;
    }
}
