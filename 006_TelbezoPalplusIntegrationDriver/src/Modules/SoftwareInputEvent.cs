using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	// Description for module SoftwareInputEvent.
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "SoftwareInputEventDescription")]
	public class SoftwareInputEvent : DynamicModule
	{
		/// <summary>
		/// Internal constructor; the only setting is SignalOn, read from the shared store.
		/// </summary>
		internal SoftwareInputEvent()
		{
		}

		// The identifier of the module type.
		public static string TypeName => "SoftwareInputEventDescription";

		// Get the metdata information of this module.
		private static DriverModelObjectAttribute Metadata => typeof(SoftwareInputEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		// The trigger happens if the output signal is on.
		// Default: empty.
		public bool? SignalOn
		{
			// Null means no value is stored, which is not the same as false.
			get => TryGetValue<bool>("SignalOn", out var value) ? (bool?)value : null;
		}

	}
}
