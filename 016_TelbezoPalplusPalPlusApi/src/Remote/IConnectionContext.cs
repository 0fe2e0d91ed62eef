using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary> Holds information on the current client PAL+Service connection and provides means
	///           to determine the server's availability. </summary>
	/// <seealso cref="Telbezo.Palplus.PalPlusApi.Remote.IMachineRemoteService" />
	public interface IConnectionContext
	{
		/// <summary> Wait until status information becomes available on the current connection
		///           and determine if the full message pump is up and running. </summary>
		/// <returns> <c>true</c> if and only if the service is connected and the message pump
		///           is up and running; <c>false</c> if we run into a timeout or some other issue. </returns>
		/// <seealso cref="Telbezo.Palplus.PalPlusApi.Remote.IMachineRemoteService.ConnectionState" />
		/// <seealso cref="Telbezo.Palplus.PalPlusApi.Remote.IMachineRemoteService.IsConnected" />
		bool CheckOrWait();
		
		/// <summary> Determine if the service is currently available and the full message pump
		///           is up and running. This incorporated the same check which is performed
		///           in <see cref="CheckOrWait" /> with the difference that this method doesn't
		///           wait for status updates. It's a "fail immediately" type of method whereas
		///           <see cref="CheckOrWait" /> is dependent on the network / timeout settings.
		/// </summary>
		/// <returns> <c>true</c> if and only if the service is currently connected and the message pump
		///           is up and running; <c>false</c> otherwise. </returns>
		bool Check();
	}
}
