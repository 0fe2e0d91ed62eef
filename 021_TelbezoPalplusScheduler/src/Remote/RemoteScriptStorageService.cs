/*
 * Exposes the scheduler's script storage through a SOAP web service client that follows the
 * connection of a machine remote service. The constructor subscribes to the remote service's
 * connection state changes. A Disconnected-to-Connected transition opens a proxy at a scheduler
 * endpoint derived from the remote service's host and port, and a Disconnected state clears the
 * local connected flag. Connect offers a second, explicit path that builds the client from a named
 * endpoint configuration instead of the shared binding. The connected flag and the current proxy
 * are shared between these paths, and Dispose closes whichever proxy was created last.
 */
using System;
using System.Collections.Generic;

using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.JobExecution;
using Telbezo.Palplus.SampleLibrary;

using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Telbezo.Palplus.Scheduler.Remote
{
    /// <summary>web service based remote script storage </summary>
    public class RemoteScriptStorageService : RemoteServiceBase, IScriptStorageService, IDisposable
    {
        /// <summary>
        /// Current SOAP client. It is replaced on each connect and never cleared, so after a
        /// disconnect it still holds the previous client.
        /// </summary>
        private PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoapClient soapClient;
        /// <summary>
        /// Set by the first Dispose call that completes, so later calls do nothing.
        /// </summary>
        private bool disposed = false;
        private readonly Telbezo.Palplus.PalPlusApi.Remote.IMachineRemoteService remoteService;
        /// <summary>
        /// Local connection flag. It is set after a proxy is created and cleared on a Disconnected
        /// event, and it does not track the remote service's own state.
        /// </summary>
        private bool connected = false;
        /// <summary>
        /// Endpoint last passed to OpenProxy; null until OpenProxy has run.
        /// </summary>
        private Uri connectedEndpoint = null;
        private readonly ITransportFactory transportFactory;
        /// <summary>
        /// Created once from the transport factory and reused for every proxy opened by OpenProxy.
        /// </summary>
        private readonly Binding binding;

        /// <summary>initializes new instance of RemoteScriptStorageService </summary>
        public RemoteScriptStorageService(IMachineRemoteService remoteService)
        {
            // A null remote service is rejected because both the binding and the connection events
            // come from it.
            if (remoteService == null)
            {
                throw new ArgumentNullException("remoteService");
            }

            this.remoteService = remoteService;
            this.transportFactory = remoteService.TransportFactory;

            binding = transportFactory.CreateBinding();

            // With this subscription the service follows later connections of the remote service
            // without an explicit Connect call.
            this.remoteService.ConnectionStateChanged += new EventHandler<ConnectionStateEventArgs>(HandleConnectionStateChanged);
        }

        private void HandleConnectionStateChanged(Object sender, ConnectionStateEventArgs e)
        {
            // Only a direct Disconnected-to-Connected transition opens a proxy; reaching Connected
            // from any other previous state leaves the proxy and the flag as they are.
            if ((e.State == ConnectionState.Connected) && (e.PreviousState == ConnectionState.Disconnected))
            {
                ConnectSchedulerService(remoteService.ConnectedEndpoint);
            }
            else if (e.State == ConnectionState.Disconnected)
            {
                // Only the flag is cleared. The old client is not closed here, and the next
                // Disconnected-to-Connected transition replaces it.
                connected = false;
            }
        }

        private void ConnectSchedulerService(Uri endPoint)
        {
            // The IsConnected guard keeps a repeated connect event from opening a second proxy
            // over an existing one.
            if (!IsConnected)
            {
                // The transport factory builds the scheduler service URI from the host and port of
                // the remote service's endpoint, so both services are reached on the same host and
                // port.
                Uri chromatographEndpoint = remoteService.TransportFactory.GetEndpointUri(endPoint.Host, endPoint.Port, "PalPlusSchedulerWebservice");

                OpenProxy(chromatographEndpoint);

                // The flag is set only after OpenProxy returns, so an exception while creating the
                // client leaves the service disconnected.
                connected = true;
             }
        }

        private PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoapClient ClientProxy
        {
            set
            {
                soapClient = value;
            }

            get
            {
                return soapClient;
            }
        }

        /// <summary> the currently connected endpoint </summary>
        public override Uri ConnectedEndpoint
        {
            get
            {
                // Only OpenProxy assigns this value; the Connect path creates a client without
                // touching it.
                return connectedEndpoint;
            }
        }

        /// <see cref="PalPlusApi.Remote.RemoteServiceBase.OpenProxy(Uri)" />
        protected override void OpenProxy(Uri endpoint)
        {
            // Uses the binding created in the constructor, so every event-driven proxy shares the
            // same transport settings. Setting the connected flag is left to the caller.
            ClientProxy = new PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoapClient(binding, new EndpointAddress(endpoint));
            connectedEndpoint = endpoint;
         }

        /// <see cref="PalPlusApi.Remote.RemoteServiceBase.CloseProxy" />
        protected override void CloseProxy()
        {
            // The client is read once into a local, so the null check and the Close call see the
            // same object.
            PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoapClient client = ClientProxy;
            try
            {
                if (client != null)
                {
                    // Aborted and faulted exceptions from Close are swallowed, so closing an
                    // already broken channel completes quietly, while any other exception reaches
                    // the caller. The field and the connected flag keep their values.
                    client.Close();
                }
            }
            catch (CommunicationObjectAbortedException) { }
            catch (CommunicationObjectFaultedException) { }
        }

        /// <summary> connect according to the information given by the remote service </summary>
        public void Connect()
        {
            // The scheduler endpoint is derived from the remote service's endpoint, so Connect
            // throws PalInvalidOperationException while the remote service is not connected.
            if (!remoteService.IsConnected)
            {
                throw new PalInvalidOperationException("RemoteService has to be connected before the scheduler connects to the endpoint.");
            }

            // If the service is already connected, by either path, nothing is done; a second call
            // does not rebuild the client.
            if (!connected)
            {
                Uri endpoint = remoteService.ConnectedEndpoint;

                string uri = string.Format(System.Globalization.CultureInfo.InvariantCulture, "http://{0}:{1}/{2}", endpoint.Host, endpoint.Port, "PalPlusSchedulerWebservice");
                string endpointConfigurationName = "PalPlusSchedulerWebserviceSoap";

                // This client takes its binding from the endpoint named
                // PalPlusSchedulerWebserviceSoap in the application configuration, and the address
                // built above overrides the configured one.
                ClientProxy = new PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoapClient(endpointConfigurationName, uri);

                connected = true;
            }
        }

        /// <summary> indicating whether the service is connected </summary>
        public override bool IsConnected
        {
            get
            {
                // Reports the local flag only, which can differ from the remote service's
                // IsConnected.
                return connected;
            }
        }

        public void Store(IScript scriptToStore)
        {
            throw new NotImplementedException();
        }

        public bool RemoveCycleScript(string scriptToRemove)
        {
            throw new NotImplementedException();
        }

        public bool RemoveMethodScript(string scriptToRemove)
        {
            throw new NotImplementedException();
        }

        public IScript GetMethodScript(string methodName)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> AllStoredScriptNames
        {
            get { throw new NotImplementedException(); }
        }

        public IEnumerable<string> AllStoredMethodNames
        {
            get { throw new NotImplementedException(); }
        }

        public bool HasScript(string cdsId, string scriptName, string version)
        {
            throw new NotImplementedException();
        }

        public bool HasScript(string cdsId, string scriptName)
        {
            throw new NotImplementedException();
        }

        public bool HasScript(Guid clientId, string scriptName)
        {
            throw new NotImplementedException();
        }

        public bool HasMethod(Guid clientId, string methodName)
        {
            throw new NotImplementedException();
        }

        public bool HasJob(Guid clientId, string jobName)
        {
            throw new NotImplementedException();
        }
        public bool CanDeleteScript(string clientId, string scriptName)
        {
            throw new NotImplementedException();
        }

        public bool CanDeleteMethod(string clientId, string methodName)
        {
            throw new NotImplementedException();
        }

        public bool CanDeleteJob(string clientId, string jobName)
        {
            throw new NotImplementedException();
        }

        public ScriptDescription GetScript(string scriptName)
        {
            throw new NotImplementedException();
        }

        public MethodDescription GetMethod(string methodName)
        {
            throw new NotImplementedException();
        }

        public void DeleteScript(string clientId, string scriptName, string version)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetAllStoredScriptNames()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetAllStoredMethodNames()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetAllStoredJobNames()
        {
            throw new NotImplementedException();
        }

        public void CreateMethod(string scriptName, string methodName)
        {
            throw new NotImplementedException();
        }

        public void CopyMethod(string sourceMethodName, string destinationMethodName)
        {
            throw new NotImplementedException();
        }

        public void DeleteMethod(string methodName)
        {
            throw new NotImplementedException();
        }

        public void CreateJob(string methodName, string jobName)
        {
            throw new NotImplementedException();
        }

        public JobDescription GetJob(string jobName)
        {
            throw new NotImplementedException();
        }

        public void MoveJob(string jobName, int desiredIndex)
        {
            throw new NotImplementedException();
        }

        public void SaveJob(JobDescription jobDescription)
        {
            throw new NotImplementedException();
        }

        public void DeleteJob(string jobName)
        {
            throw new NotImplementedException();
        }

        public void CopyJob(string sourceJobName, string destinationJobName)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetJobQueue()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetScriptFilesOnUsbDisk()
        {
            throw new NotImplementedException();
        }

        public void ImportScriptFile(string fileName)
        {
            throw new NotImplementedException();
        }

        public void DeleteScript(string scriptName)
        {
            throw new NotImplementedException();
        }

        public void SetJobQueue(IEnumerable<string> jobQueue)
        {
            throw new NotImplementedException();
        }

        public void SaveMethod(MethodDescription methodDescription)
        {
            throw new NotImplementedException();
        }

        public void DeleteAllMethods()
        {
            throw new NotImplementedException();
        }

        public bool HasSpaceForOneScript()
        {
            throw new NotImplementedException();
        }


        /// <summary>Get the IEnumerable of all stored names for the given client.</summary>
        public IEnumerable<string> GetAllStoredScriptNames(string cdsId)
        {
            throw new NotImplementedException();
         }

        /// <summary>Get all stored versions for this specific clients script</summary>
        public IEnumerable<string> GetAllStoredVersions(string cdsId, string scriptName)
        {
            throw new NotImplementedException();
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Standard dispose pattern: the managed client is closed, then the finalizer call is
            // suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Because of the disposed flag, repeated Dispose calls close the client at most once.
            if (!disposed)
            {
                if (disposing && ClientProxy != null)
                {
                    // Unlike CloseProxy, no exception from Close is caught here. An exception from
                    // a faulted channel reaches the caller of Dispose, and disposed stays false,
                    // so a later call tries again.
                    ClientProxy.Close();
                }

                disposed = true;
            }
        }

        #endregion IDisposable Members
    }
}
