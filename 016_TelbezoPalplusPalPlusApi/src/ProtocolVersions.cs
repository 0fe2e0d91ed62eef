namespace Telbezo.Palplus.PalPlusApi
{
    using System;

    /// <summary>
    /// Provides constant values for protocol versions.
    /// </summary>
    public class ProtocolVersions
    {
        /// <summary>
        /// The protocol version to be used.
        /// If this is incremented you must also change the WSDL file for the webservice (i.e. Services/PalPlusMachine.asmx).
        /// </summary>
        private static readonly Version version = new Version(0, 1, 67);

        /// <summary>
        /// Protocol version used by the remote pal plus machine service.
        /// </summary>
        public static readonly Version RemotePalPlusMachineService_Version = version;

        /// <summary>
        /// Protocol version used by the pal plus machine webservice stub.
        /// </summary>
        public static readonly Version PalPlusMachineWebserviceStub_Version = version;

        /// <summary>
        /// Protocol version used by the pal plus eventing webservice stub.
        /// </summary>
        public static readonly Version PalPlusEventingWebserviceStub_Version = version;

        /// <summary>
        /// Protocol version used by the pal plus scheduler webservice stub.
        /// </summary>
        public static readonly Version PalPlusSchedulerWebserviceStub_Version = version;
    }
}
