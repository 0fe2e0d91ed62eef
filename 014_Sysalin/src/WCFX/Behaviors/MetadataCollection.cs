using System.Collections.Generic;

namespace Sysalin.WCFX.Behaviors
{
    /// <summary>
    /// The service metadata (WSDL and schemas) known in this process, by the endpoint address
    /// that serves it on a GET.
    /// </summary>
    static class MetadataCollection
    {
        static readonly Dictionary<string, ServiceMetadataInfo> _metadata = new Dictionary<string, ServiceMetadataInfo>();

        public static ServiceMetadataInfo LocateMetadata(string address)
        {
            lock (_metadata)
            {
                ServiceMetadataInfo info;
                _metadata.TryGetValue(address, out info);
                return info;
            }
        }

        public static void RegisterMetadata(string address, ServiceMetadataInfo info)
        {
            lock (_metadata) _metadata[address] = info;
        }
    }
}
