/*
 * Keeps the string keys for a binding's compression, message encoding, transport and security
 * settings as compile-time constants, so each key is spelled in one place; the class holds no
 * state and no methods.
 */
namespace Sysalin.WCFX.Configuration
{
    /// <summary>
    /// Because the members are const, their values are copied into every place that uses them at
    /// compile time, so renaming a key changes only code that is rebuilt.
    /// </summary>
    internal sealed class SmartBindingDefaults
    {
        /// <summary>
        /// Keys are camel-cased; the first five cover compression.
        /// </summary>
        public const string CompressionModeProperty = "compressionMode";
        public const string CompressionAlgorithmsProperty = "compressionAlgorithms";
        public const string CompressionThresholdProperty = "compressionThreshold";
        public const string CompressionLevelProperty = "compressionLevel";
        public const string ZlibFormatProperty = "zlibFormat";
        /// <summary>
        /// The next three keys cover message encoding: a mode, a list of encodings and a default.
        /// </summary>
        public const string EncodingModeProperty = "messageEncodingMode";
        public const string MessageEncodingsProperty = "messageEncodings";
        public const string DefaultEncodingProperty = "defaultMessageEncoding";
        public const string ReaderQuotasProperty = "readerQuotas";
        public const string AllowCookiesProperty = "allowCookies";
        public const string BypassProxyOnLocalProperty = "bypassProxyOnLocal";
        public const string HostNameComparisonModeProperty = "hostNameComparisonMode";
        public const string MaxBufferPoolSizeProperty = "maxBufferPoolSize";
        public const string MaxBufferSizeProperty = "maxBufferSize";
        public const string MaxReceivedMessageSizeProperty = "maxReceivedMessageSize";
        public const string ProxyAddressProperty = "proxyAddress";
        public const string TransferModeProperty = "transferMode";
        public const string UseDefaultWebProxyProperty = "useDefaultWebProxy";
        /// <summary>
        /// Three keys name security sections, one general, one client-side and one service-side.
        /// </summary>
        public const string SecurityProperty = "security";
        public const string LocalClientSecurityProperty = "localClientSecurity";
        public const string LocalServiceSecurityProperty = "localServiceSecurity";
        public const string ForceStreamedCompressionProperty = "forceStreamedCompression";
    }
}
