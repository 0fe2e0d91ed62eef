/*
 * Builds SOAP-over-TCP channel settings for a service URI, with channel ID zero and the URI as
 * target.
 */
namespace Sysalin.WCFX.Channels
{
    sealed class SoapTcpUtils
    {
        public static SoapTcpChannelSettings CreateChannelSettings(string serviceUri, System.ServiceModel.Channels.MessageEncoder messageEncoder)
        {
            var credentials = new SoapTcpChannelSettings();
            credentials.ChannelID = 0;
            credentials.TargetWSURI = serviceUri;
            return credentials;
        }




    }
}
