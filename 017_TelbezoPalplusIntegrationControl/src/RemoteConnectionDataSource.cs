/*
 * Data source that connects to a remote machine through a scheduler service factory built for the
 * address's transport protocol. Host and Port are stored in a mutable address and must be set
 * before Connect. Connect first ends any existing connection, then connects the remote service.
 * IsConnected reports any state other than Disconnected. Dispose releases the remote service when
 * it is disposable.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Scheduler.Remote;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls
{
    public class RemoteConnectionDataSource : IControlDataSource, IDisposable
    {
        readonly PalPlusApi.IServiceFactory serviceFactory;
        /// <summary>
        /// Mutable: the Host and Port setters write into this instance.
        /// </summary>
        PalRemoteAddress address;
        readonly IMachineRemoteService remoteService;

        public RemoteConnectionDataSource(PalRemoteAddress address)
        {
            this.address = address;
            serviceFactory = new RemoteSchedulerServiceFactory(PalPlusMachineServiceFactory.CreateRemote(address.TransportProtocol));
            // Obtained with as, so it is null if the factory returns another type.
            remoteService = serviceFactory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;
        }

        /// <summary>
        /// Starts with port 64000 and no host, so Host must be assigned before Connect.
        /// </summary>
        public RemoteConnectionDataSource(TransportProtocol transportProtocol)
            : this (new PalRemoteAddress { TransportProtocol = transportProtocol, Port = 64000 })
        {
        }

        #region Properties of IRemoteDataSource
                
        public TransportProtocol TransportProtocol
        {
            get
            {
                return address.TransportProtocol;
            }
        }

        #endregion

        #region IDataSource Member

        public IServiceFactory GetServices()
        {
            return serviceFactory;
        }

        public String Host
        {
            get
            {
                return address.Host;
            }
            set
            {
                address.Host = value;
            }
        }

        public Int32 Port
        {
            get
            {
                return address.Port;
            }
            set
            {
                address.Port = value;
            }
        }

        #endregion

        #region IPalPlusConnection Member

        /// <summary>
        /// Throws ArgumentException for an empty host or port 0; otherwise drops any current
        /// connection before connecting with the client name "Integration Control".
        /// </summary>
        public void Connect()
        {
            if (string.IsNullOrEmpty(Host) || Port == 0)
                throw new ArgumentException("Host and Port have to be set before connecting to the autosampler.");
            
            Disconnect();
            if (!string.IsNullOrEmpty(Host))
                remoteService.Connect(Host, Port, null, "Integration Control");

        }

        public void Disconnect()
        {
            // Only an established connection is closed; PalException and CommunicationException
            // are traced and swallowed so a failing disconnect does not stop a following Connect.
            if (remoteService.IsConnected)
            {
                try
                {
                    remoteService.Disconnect();
                }
                catch (PalException e)
                {
                    Trace.TraceError(e.Message, e);
                }
                catch (CommunicationException eComm)
                {
                    Trace.TraceError(eComm.Message, eComm);
                }
            }
        }

        public bool IsConnected
        {
            // Intermediate states count as connected here, unlike remoteService.IsConnected used
            // in Disconnect.
            get { return remoteService.ConnectionState != ConnectionState.Disconnected; }
        }

        public void Dispose()
        {
            IDisposable disposable = remoteService as IDisposable;
            if(disposable != null)
            {
                disposable.Dispose();
            }
        }

        #endregion
    }
}
