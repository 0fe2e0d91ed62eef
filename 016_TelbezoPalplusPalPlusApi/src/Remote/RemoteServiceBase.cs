using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using Telbezo.Palplus.Base.Exceptions;
using NLog;
using System.Collections.Generic;
using ResourceKeys = Telbezo.Palplus.Resources.MessagesKeys;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
    /// <summary>
    /// Base class for remote services.
    /// </summary>
    public abstract class RemoteServiceBase
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private const Int32 FaultedChannelRetries = 3;

        /// <summary>
        /// Gets a value indicating whether this service is connected.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this service is connected; otherwise, <c>false</c>.
        /// </value>
        public abstract Boolean IsConnected { get; }

        /// <summary>
        /// Gets the URL which the service uses to connect to the host.
        /// </summary>
        public abstract Uri ConnectedEndpoint { get; }

        /// <summary>
        /// Opens the connection to the proxy.
        /// </summary>
        /// <param name="connectionEndpoint">The connection endpoint.</param>
        protected abstract void OpenProxy(Uri connectionEndpoint);

        /// <summary>
        /// Closes the connection to the proxy.
        /// </summary>
        protected abstract void CloseProxy();

        /// <summary>
        /// Gets or sets a value indicating whether the connection to this object has been lost.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the connection has been lost; otherwise, <c>false</c>.
        /// </value>
        protected internal Boolean LostUnderlyingConnection { get; set; }

        /// <summary>
        /// Checks that the proxy connection is still open.
        /// </summary>
        /// <exception cref="PalOperationFailedException">if the service is no longer connected.</exception>
        protected void CheckConnected()
        {
            if (!IsConnected)
            {
                throw new PalOperationFailedException("The service is not or no longer connected.");
            }
        }

        /// <summary>
        /// Converts a <see cref="string"/> specifying the <paramref name="host"/>
        /// and <paramref name="port"/> into an <see cref="IPEndPoint"/>.
        /// </summary>
        /// <param name="host">The host, which can be specified using a <see langword="string"/> that contains either an IP address or hostname.</param>
        /// <param name="port">The port.</param>
        /// <returns>The <see cref="IPEndPoint"/> for the specified <paramref name="host"/> and <paramref name="port"/>.</returns>
        protected static IPEndPoint DoGetEndPoint(String host, Int32 port)
        {
            if (String.IsNullOrEmpty(host))
            {
                throw new ArgumentException("host");
            }

            // Only non-positive ports are rejected here; values above 65535 are left to the
            // IPEndPoint constructor.
            if (port <= 0)
            {
                throw new ArgumentOutOfRangeException("port");
            }

            IPEndPoint ep = null;

            IPAddress addr;
            if (IPAddress.TryParse(host, out addr))
            {
                // convert this into an endpoint
                ep = new IPEndPoint(addr, port);
            }
            else
            {
                // endpoint is a host name
                IPHostEntry entry = Dns.GetHostEntry(host);

                // A host name that resolves to nothing, or only to non-IPv4 addresses, ends in a
                // CommunicationException.
                if (entry.AddressList.Length == 0)
                {
                    throw new CommunicationException("Could not determine ip address from host.");
                }

                foreach (var ipAddr in entry.AddressList)
                {
                    // we only care about IPv4, since we aren't currently
                    // supporting IPv6
                    if (ipAddr.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ep = new IPEndPoint(ipAddr, port);
                        break;
                    }
                }
            }

            if (ep == null)
            {
                throw new CommunicationException("Cannot determine IP address of the system");
            }
            return ep;
        }

        /// <summary>
        /// Runs the action with up to FaultedChannelRetries (3) attempts, reopening the proxy after
        /// a faulted, aborted or other communication failure. Example: three failed tries take
        /// about 3 x 250 ms of sleep before the final CommunicationException.
        /// </summary>
        protected void Call(Action action)
        {
            var currentRetry = 0;
            // With no connected endpoint the loop is skipped and the method throws right away
            // without running the action.
            while (ConnectedEndpoint != null && currentRetry < FaultedChannelRetries)
            {
                try
                {
                    action();
                    return;
                }
                catch (FaultException fex)
                {
                    // ThrowException always throws, so the break after it is never reached.
                    ThrowException(fex);
                    break;
                }
                catch (ObjectDisposedException)
                {
                    logger.Warn("Handling closed channel.");
                    // A disposed channel is not retried; execution falls through to the final
                    // CommunicationException.
                    break;
                }
                catch (CommunicationObjectFaultedException)
                {
                    logger.Warn("Handling faulted channel.");
                }
                catch (CommunicationObjectAbortedException)
                {
                    logger.Warn("Handling aborted channel.");
                }
                catch (CommunicationException ex)
                {
                    logger.Warn("Handling Communication Exception. " + action + " Message:" + ex.Message);
                }
                // lost connection
                if (LostUnderlyingConnection)
                {
                    logger.Debug("Cannot open proxy anymore du to lost connection.");
                    break;
                }
                // Handle abortion appropriately
                Thread.Sleep((int)TimeSpan.FromMilliseconds(250).TotalMilliseconds);
                currentRetry++;
                // try again
                OpenProxy(ConnectedEndpoint);
            }
            throw new CommunicationException("The channel is in faulted state and cannot be re-opened.");
        }

        /// <summary>
        /// Same retry rules as Call(Action), but returns the function's result.
        /// </summary>
        protected T Call<T>(Func<T> func)
        {
            var currentRetry = 0;
            while (ConnectedEndpoint != null && currentRetry < FaultedChannelRetries)
            {
                try
                {
                    return func();
                }
                catch (FaultException fex)
                {
                    ThrowException(fex);
                    break;
                }
                catch (ObjectDisposedException)
                {
                    logger.Warn("Handling closed channel.");
                    break;
                }
                catch (CommunicationObjectFaultedException)
                {
                    logger.Warn("Handling faulted channel.");
                }
                catch (CommunicationObjectAbortedException)
                {
                    logger.Warn("Handling aborted channel.");
                }
                catch (CommunicationException)
                {
                    logger.Warn("Handling Communication Exception.");
                }
                // lost connection
                if (LostUnderlyingConnection)
                {
                    logger.Debug("Cannot open proxy anymore du to lost connection.");
                    break;
                }
                // Handle abortion appropriately
                Thread.Sleep((int)TimeSpan.FromMilliseconds(250).TotalMilliseconds);
                currentRetry++;
                // try again
                OpenProxy(ConnectedEndpoint);
            }
            throw new CommunicationException("The connection is in a state where it can no longer be used for any calls.");
        }

        /// <summary>
        /// convert fault exceptions to local palplus exceptions
        /// </summary>
        /// <param name="e"></param>
        protected static void ThrowException(FaultException e)
        {
            var exceptionName = string.Empty;
            var message = e.Message;
            if (e.Message != null)
            {
                // faults created by webservices have format "Exception-Name: Message"
                var separator = e.Message.IndexOf(':');
                // The text before the first colon is taken as the exception name. Example:
                // "PalInvalidOperationException: busy" gives that name and the message "busy".
                if (separator >= 0)
                {
                    // see if this looks like a special exception
                    exceptionName = e.Message.Substring(0, separator);
                    message = e.Message.Substring(separator + 1).Trim();
                }
            }

            var messageFault = e.CreateMessageFault();
            var parameters = new Dictionary<string, string>();
            if (messageFault.HasDetail)
            {
                var reader = messageFault.GetReaderAtDetailContents();
                if (!reader.IsEmptyElement)
                {
                    //<detail><Exception><Reason>PalActivityRuntimeError</Reason><LocalizationKey>MT_UNKNOWN_SHUTTER_NUMBER</LocalizationKey><Message /></Exception></detail>
                    try
                    {
                        reader.Read();
                        // Reads each child of the detail element into name/value pairs until the
                        // closing tag; a malformed detail leaves the parameters read so far.
                        while (reader.NodeType != XmlNodeType.EndElement)
                        {
                            parameters.Add(reader.Name, reader.ReadElementContentAsString());
                        }
                    }
                    catch (XmlException) { }
                }
            }


            // handle all exceptions of all services for PalPlusApplication
            if (exceptionName == "ArgumentException")
            {
                throw new ArgumentException(message);
            }
            if (exceptionName == "ArgumentNullException")
            {
                throw new ArgumentNullException(message);
            }
            if (exceptionName == "PalResourceNotAvailableException")
            {
                throw new PalResourceNotAvailableException(message);
            }
            if (exceptionName == "PalSessionException")
            {
                // Session faults are reported as access-denied errors.
                throw new PalAccessDeniedException(message);
            }
            if (exceptionName == "PalAmbiguousResourceException")
            {
                throw new PalAmbiguousResourceException(message);
            }
            if (exceptionName == "PalActivityRuntimeError")
            {
                // Requires both the Reason and LocalizationKey detail entries; if either is
                // missing, a KeyNotFoundException is thrown, and a Reason that is not a PalError
                // name throws ArgumentException.
                throw new PalActivityRuntimeError(message, (PalError)Enum.Parse(typeof(PalError), parameters["Reason"]), parameters["LocalizationKey"], new object[0]);
            }
            if (exceptionName == "PalAbortActivityException")
            {
                // The fault message is dropped for aborted activities.
                throw new PalAbortActivityException();
            }
            if (exceptionName == "PalInvalidOperationException")
            {
                throw new PalInvalidOperationException(message);
            }
            if (exceptionName == "PalInvalidResourceException")
            {
                throw new PalInvalidResourceException(message);
            }
            if (exceptionName == "PalAccessDeniedException")
            {
                throw new PalAccessDeniedException(message);
            }
            if (exceptionName == "PalSchedulerMissedCacheHitException")
            {
                throw new PalSchedulerMissedCacheHitException(message);
            }
            if (exceptionName == "PalOperationFailedException")
            {
                throw new PalOperationFailedException(message);
            }
            if (exceptionName == "CommunicationException")
            {
                throw new CommunicationException("Communication interrupted.");
            }

            // Rethrowing with "throw e" resets the exception's stack trace to this method.
            throw e;
        }
    }
}
