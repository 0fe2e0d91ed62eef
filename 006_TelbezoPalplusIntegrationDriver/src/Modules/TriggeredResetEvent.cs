using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	// Description for module TriggeredResetEvent.
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "TriggeredResetEventDescription")]
	internal class TriggeredResetEvent : DynamicModule
	{
		/// <summary>
		/// Internal constructor; like the other event modules, the settings come from the shared
		/// store.
		/// </summary>
		internal TriggeredResetEvent()
		{
		}

		// The identifier of the module type.
		public static string TypeName => "TriggeredResetEventDescription";

		// Get the metdata information of this module.
		private static DriverModelObjectAttribute Metadata => typeof(TriggeredResetEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		// The trigger happens if the output signal is on.
		// Default: empty.
		public bool? SignalOn
		{
			// Null when unset, which is distinct from false.
			get => TryGetValue<bool>("SignalOn", out var value) ? (bool?)value : null;
		}

		// The input has to be in the after debounce state for the given time.
		// Default: empty.
		public Quantity DebounceTime
		{
			// Returns null rather than a zero Quantity when the key is missing.
			get => TryGetValue<Quantity>("DebounceTime", out var value) ? value : null;
		}

	}
}
