/*
 * SOAP/TCP listener contract: CreateChannel takes proposed settings and a connection and returns
 * the channel's settings, and the listener exposes its Uri, stream upgrade, security provider and
 * transport compression kind and level.
 */
using System;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    internal interface ISoapTcpChannelListener
    {
        SoapTcpChannelSettings CreateChannel(SoapTcpChannelSettings settings, SoapTcpConnection connection);
        Uri Uri { get; }
        StreamUpgradeProvider StreamUpgrade { get; }
        TransportSecurityProvider SecurityProvider { get; }
        TransportCompression TransportCompression { get; }
        int TransportCompressionLevel { get; }
    }
}
