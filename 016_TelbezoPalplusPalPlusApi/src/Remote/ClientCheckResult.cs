/*
 * Outcome of a server availability check; Ok is an alias of Success.
 */
namespace Telbezo.Palplus.PalPlusApi.Remote
{
	public enum ClientCheckResult
	{
		Success,
		ProtocolMismatch,
		LoginDisallowed,
		ServerOffline,
		Ok = Success
	}
}
