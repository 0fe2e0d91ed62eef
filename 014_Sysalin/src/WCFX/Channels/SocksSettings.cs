/*
 * Holds the SOCKS proxy settings: version, authentication, host, port and credentials. The copy
 * constructor lets a binding element keep its own instance, separate from the one it was cloned
 * from.
 */
namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// The SOCKS proxy a client connects through (Version None: connect directly).
    /// </summary>
    public class SocksSettings
    {
        public SocksSettings()
        {
            Version = SocksVersion.None;
            Authentication = SocksAuthentication.None;
            // 1080 is the usual SOCKS port, so only the host has to be set.
            Port = 1080;
        }

        public SocksSettings(SocksSettings source)
            : this()
        {
            // A null source leaves the defaults that this() has already set.
            if (source == null) return;
            Version = source.Version;
            Authentication = source.Authentication;
            Host = source.Host;
            Port = source.Port;
            UserName = source.UserName;
            Password = source.Password;
        }

        public SocksVersion Version { get; set; }

        public SocksAuthentication Authentication { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
