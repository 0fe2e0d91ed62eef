/*
 * Remote connection service: connects the driver to a machine host, disconnects it, probes
 * availability and reports connection state. Each Connect overload checks the host and works out a
 * role and an instance name before calling the four-argument Connect. That Connect opens the link
 * on the default port and then recovers and stores a client id under the instance name, and
 * Disconnect removes that id. A processing flag makes Connect or Disconnect return at once while
 * another such call is running. PAL, communication and timeout failures become driver exceptions,
 * except in CheckAvailability, where communication and timeout failures just return false.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;

using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;

using NLog;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal class PalPlusRemoteService : ServiceBase, IRemoteService
    {
        /// <summary>
        /// Set by Connect and read by Disconnect to remove the client id stored under it.
        /// </summary>
        private String instanceName;

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public PalPlusRemoteService(
            PalPlusDriver driver,
            IMachineRemoteService machineRemoteService)
            : base(driver, machineRemoteService)
        {
        }

        /// <summary>
        /// True while a Connect or Disconnect is in progress.
        /// </summary>
        private Boolean processing;

        public void Connect(String host, ClientRole role)
        {
            if (String.IsNullOrEmpty(host))
            {
                throw new ArgumentException("instrumentEndpoint");
            }
            // The role name is also used as the instance name, so the client id is stored under
            // the role.
            this.Connect(host, role.ToString(), role.ToString());
        }

        public void Connect(String host, String role)
        {
            if (String.IsNullOrEmpty(host))
            {
                throw new ArgumentException("host");
            }
            // The instance name falls back to a new GUID when role is null or empty. Role
            // "Operator" gives instance "Operator", while role "" gives a different GUID on every
            // call.
            this.Connect(host, role, !String.IsNullOrEmpty(role) ? role : Guid.NewGuid().ToString());
        }

        public void Connect(String host, ClientRole role, String instanceName)
        {
            if (String.IsNullOrEmpty(host))
            {
                throw new ArgumentException("instrumentEndpoint");
            }
            this.Connect(host, role.ToString(), instanceName);
        }

        public void Connect(String host, String role, String instanceName)
        {
            if (String.IsNullOrEmpty(host))
            {
                throw new ArgumentException("instrumentEndpoint");
            }
            // A call made while another Connect or Disconnect is running returns without
            // connecting and without raising an error.
            if (this.processing)
            {
                return;
            }

            try
            {
                this.processing = true;
                // Any channel state other than Close turns the call into a no-op. The outer
                // finally still clears processing.
                if (this.machineRemoteService.ChannelState != ChannelState.Close)
                {
                    return;
                }

                this.instanceName = instanceName;
                try
                {
                    // The order matters: connect first, then look up the client id last stored
                    // under this instance name, pass it to Recover, and only then store the
                    // current id under the same name.
                    this.Driver.Connect(host, RemoteMachineServiceFactory.DefaultPort, role);
                    Guid lastId = this.Driver.RecoverClientId(instanceName);
                    this.Driver.Recover(lastId);
                    this.Driver.StoreClientId(instanceName);
                }
                catch (PalException ex)
                {
                    // PAL errors become driver exceptions, and communication and timeout failures
                    // become driver communication errors.
                    throw ServiceBase.RaiseDriverException(ex);
                }
                catch (CommunicationException ex)
                {
                    throw ServiceBase.RaiseDriverCommunicationError(ex);
                }
                catch (TimeoutException ex)
                {
                    throw ServiceBase.RaiseDriverCommunicationError(ex);
                }
            }
            finally
            {
                this.processing = false;
            }
        }

        public void Disconnect()
        {
            if (this.processing)
            {
                return;
            }

            try
            {
                // Already closed, so there is nothing to do. The flag is set only after this
                // check, so this early return leaves it false.
                if (this.machineRemoteService.ChannelState == ChannelState.Close)
                {
                    return;
                }
                this.processing = true;

                try
                {
                    this.Driver.Disconnect();
                }
                catch (PalException ex)
                {
                    // Unlike Connect, PAL errors here are reported as internal driver errors.
                    throw ServiceBase.RaiseInternalDriverError(ex);
                }
                catch (CommunicationException ex)
                {
                    throw ServiceBase.RaiseDriverCommunicationError(ex);
                }
                catch (TimeoutException ex)
                {
                    throw ServiceBase.RaiseDriverCommunicationError(ex);
                }
                finally
                {
                    // The stored client id is removed whether or not the disconnect succeeded.
                    this.Driver.RemoveClientId(this.instanceName);
                }
            }
            finally
            {
                this.processing = false;
            }
        }

        public Boolean CheckAvailability(String host, ClientRole role)
        {
            return this.CheckAvailability(host, role.ToString());
        }
        public Boolean CheckAvailability(String host, String role)
        {
            String information;
            return this.CheckAvailability(host, role, out information);
        }

        public Boolean CheckAvailability(String host, String role, out String information)
        {
            return this.CheckAvailability(host, RemoteMachineServiceFactory.DefaultPort, role, out information);
        }

        public Boolean CheckAvailability(String host, int port, String role, out String information)
        {
            // Assigned first because the call below may throw before setting it, and the catch
            // paths that return false still need the out value assigned.
            information = String.Empty;

            try
            {
                ClientCheckResult result = machineRemoteService.CheckAvailability(host, port, role, out information);
                // Only ClientCheckResult.Ok counts as available.
                return result == ClientCheckResult.Ok;
            }
            catch (PalException ex)
            {
                // PAL errors still throw. Only timeout and communication failures are treated as
                // the host being unavailable.
                throw ServiceBase.RaiseInternalDriverError(ex);
            }
            catch (TimeoutException)
            {
                return false;
            }
            catch (CommunicationException)
            {
                return false;
            }
        }

        public Boolean IsConnected
        {
            get
            {
                // Both Connected and ConnectedWithConfiguration count as connected.
                return Driver.ConnectionState == ConnectionState.Connected
                    || Driver.ConnectionState == ConnectionState.ConnectedWithConfiguration;
            }
        }

        /// <summary>
        /// Passed straight through to the remote machine service, with nothing stored here.
        /// </summary>
        public Boolean AutoReconnect
        {
            get
            {
                return this.machineRemoteService.AutoReconnect;
            }
            set
            {
                this.machineRemoteService.AutoReconnect = value;
            }
        }

        public Uri ConnectedEndpointAddress
        {
            get
            {
                return this.machineRemoteService.ConnectedEndpoint;
            }
        }

        public IPEndPoint ConnectedEndpoint
        {
            get
            {
                try
                {
                    Uri connectedUri = this.machineRemoteService.ConnectedEndpoint;
                    if(connectedUri == null)
                    {
                        return null;
                    }
                    // Resolves the host through DNS on every read and pairs the first IPv4 address
                    // with the connected port. A SocketException during resolution makes the
                    // property return null.
                    return new IPEndPoint(Dns.GetHostAddresses(connectedUri.Host).FirstOrDefault(candidate => candidate.AddressFamily == AddressFamily.InterNetwork), connectedUri.Port);
                }
                catch (SocketException)
                {
                }

                return null;
            }
        }
    }
}
