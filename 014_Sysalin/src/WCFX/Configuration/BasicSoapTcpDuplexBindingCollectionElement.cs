/*
 * Collection element that lets WCF configuration declare DuplexSoapTcpBinding entries, each one
 * read through BasicSoapTcpDuplexBindingElement.
 */
namespace Sysalin.WCFX.Configuration
{
    using System.Configuration;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;
    using Sysalin.WCFX.Channels;

    public class BasicSoapTcpDuplexBindingCollectionElement : StandardBindingCollectionElement<DuplexSoapTcpBinding, BasicSoapTcpDuplexBindingElement>
    {
    }
}
