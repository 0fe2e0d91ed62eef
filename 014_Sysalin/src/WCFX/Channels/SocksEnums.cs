/*
 * SOCKS proxy options for authentication kind and protocol version; each has None as its zero
 * default.
 */
namespace Sysalin.WCFX.Channels
{
	public enum SocksAuthentication
	{
		None,
		Username
	}

	public enum SocksVersion
	{
		None,
		Socks4,
		Socks5
	}
}
