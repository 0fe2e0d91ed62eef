using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	// Description for module ImmediateInputEvent.
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "ImmediateInputEventDescription")]
	public class ImmediateInputEvent : DynamicModule
	{
		/// <summary>
		/// Internal constructor; values are read from the shared store on each access.
		/// </summary>
		internal ImmediateInputEvent()
		{
		}

		// The identifier of the module type.
		public static string TypeName => "ImmediateInputEventDescription";

		// Get the metdata information of this module.
		private static DriverModelObjectAttribute Metadata => typeof(ImmediateInputEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		// The trigger happens if the output signal is on.
		// Default: empty.
		public bool? SignalOn
		{
			// Null when unset; a nullable bool needs an explicit check before use in a condition.
			get => TryGetValue<bool>("SignalOn", out var value) ? (bool?)value : null;
		}

		// The input has to be in the after debounce state for the given time.
		// Default: empty.
		public Quantity DebounceTime
		{
			// Null when no debounce time is stored, so check before reading units.
			get => TryGetValue<Quantity>("DebounceTime", out var value) ? value : null;
		}

	}
}
