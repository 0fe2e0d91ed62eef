using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	// Description for module SoftwareOutputEvent.
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "SoftwareOutputEventDescription")]
	public class SoftwareOutputEvent : DynamicModule
	{
		/// <summary>
		/// Internal constructor; the only setting is SignalOn, read from the shared store.
		/// </summary>
		internal SoftwareOutputEvent()
		{
		}

		// The identifier of the module type.
		public static string TypeName => "SoftwareOutputEventDescription";

		// Get the metdata information of this module.
		private static DriverModelObjectAttribute Metadata => typeof(SoftwareOutputEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		// The trigger happens if the output signal is on.
		// Default: empty.
		public bool? SignalOn
		{
			// Null means no value is stored, which is not the same as false.
			get => TryGetValue<bool>("SignalOn", out var value) ? (bool?)value : null;
		}

	}
}
