/*
 * Legacy contract for looking up a service by interface type and creating a driver; both members
 * are marked obsolete.
 */
using System;

namespace Telbezo.Palplus.Integration.Driver
{
	[Obsolete("Use the Driver's ServiceLocator : IPalPlusDriver.Services")]
	interface IObsoleteServiceFactory
	{
		[Obsolete("Use IPalPlusDriver.Services.GetService() instead.")]
		object GetService(Type interfaceType);

		[Obsolete("Use ScheduledDriver().Create() instead.")]
		IPalPlusDriver CreateDriver();
	}
}
