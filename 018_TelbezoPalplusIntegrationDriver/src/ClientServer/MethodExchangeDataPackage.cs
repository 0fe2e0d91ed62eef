using Telbezo.Palplus.Integration.Driver.DataExchange;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.ClientServer
{
    /// <summary>
    /// Class providing support for transferring method data between different instances of the driver.
    /// </summary>
    [DataContract]
    public sealed class MethodExchangeDataPackage : ExchangeDataPackage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MethodExchangeDataPackage"/> class.
        /// </summary>
        public MethodExchangeDataPackage()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodExchangeDataPackage"/> class.
        /// </summary>
        /// <param name="methods">The methods (key) and method data (value).</param>
        internal MethodExchangeDataPackage(Dictionary<string, byte[]> methods)
        {
            // The dictionary is stored as given, not copied.
            this.methodData = methods;
        }

        #region IPluginConfigurationPacket
        /// <summary>
        /// Keys are method names and values the compressed method bytes, as built by ExportMethods.
        /// </summary>
        [DataMember]
        internal Dictionary<string, byte[]> methodData { get; set; }
        #endregion
    }
}
