/*
 * Builds a single RemotePalPlusMachineService from a transport factory and a client id, then
 * registers that same instance under six machine service interfaces. Any of those interfaces
 * therefore resolves to the same object and shares its connection.
 */
using System;
using NLog;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
    /// <summary>
    /// Factory for remote services that uses Web Services.
    /// </summary>
    public class RemoteMachineServiceFactory : ServiceFactoryBase
    {
        /// <summary>
        /// The default port number for tcp.
        /// </summary>
        public const Int32 DefaultPort = 64000;

        /// <summary>
        /// The default port number for http.
        /// </summary>
        public const Int32 DefaultHttpPort = 64000;

        /// <summary>
        /// The one instance behind every registered interface.
        /// </summary>
        private readonly RemotePalPlusMachineService remoteMachineServices;

        /// <summary>
        /// Constructors without a client id generate a new random Guid, and those taking a protocol
        /// choose the transport through CreateTransport.
        /// </summary>
        internal RemoteMachineServiceFactory(TransportProtocol protocol) : this(CreateTransport(protocol), Guid.NewGuid())
        {
        }

        internal RemoteMachineServiceFactory(TransportProtocol protocol, Guid clientId)
            : this(CreateTransport(protocol), clientId)
        {
        }

        internal RemoteMachineServiceFactory(ITransportFactory transportFactory)
            : this(transportFactory, Guid.NewGuid())
        {
        }

        internal RemoteMachineServiceFactory(ITransportFactory transportFactory, Guid clientId)
        {
            remoteMachineServices = new RemotePalPlusMachineService(transportFactory, clientId);

            // Each registration maps a different interface type to the same object.
            RegisterService(typeof(IMachineRemoteService), remoteMachineServices);
            RegisterService(typeof(IMachineDataService), remoteMachineServices);
            RegisterService(typeof(IMachineControlService), remoteMachineServices);
            RegisterService(typeof(IMachineStatusService), remoteMachineServices);
            RegisterService(typeof(IMachineExecutionService), remoteMachineServices);
            RegisterService(typeof(IMachineMaintenanceService), remoteMachineServices);
        }

        /// <summary>
        /// Creates a factory for a protocol.
        /// </summary>
        /// <param name="protocol"></param>
        public static ITransportFactory CreateTransport(TransportProtocol protocol)
        {
            // Http and NetTcp are the only protocols with a transport; any other value throws an
            // ArgumentException that names it.
            switch (protocol)
            {
                case TransportProtocol.Http:
                    return new HttpTransportFactory();
                case TransportProtocol.NetTcp:
                    return new NetTcpTransportFactory();
                default:
                    throw new ArgumentException("Unsupported protocol: " + protocol);
            }
        }
    }
}
