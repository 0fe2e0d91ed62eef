using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	// Description for module TriggeredInputEvent.
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "TriggeredInputEventDescription")]
	public class TriggeredInputEvent : DynamicModule
	{
		/// <summary>
		/// Internal constructor; the trigger settings come from the shared store.
		/// </summary>
		internal TriggeredInputEvent()
		{
		}

		// The identifier of the module type.
		public static string TypeName => "TriggeredInputEventDescription";

		// Get the metdata information of this module.
		private static DriverModelObjectAttribute Metadata => typeof(TriggeredInputEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		// The trigger happens if the output signal is on and is high active.
		// Default: empty.
		public bool? SignalOn
		{
			// Null means unset, which is distinct from false; callers decide what to do with an
			// unset value.
			get => TryGetValue<bool>("SignalOn", out var value) ? (bool?)value : null;
		}

		// The trigger happens if the input/output becomes low and is low active.
		// Default: empty.
		public bool? LowActive
		{
			// Null when the key is absent; read together with SignalOn to work out which signal
			// level triggers.
			get => TryGetValue<bool>("LowActive", out var value) ? (bool?)value : null;
		}

		// The input has to be in the after debounce state for the given time.
		// Default: empty.
		public Quantity DebounceTime
		{
			// Null when no debounce time is stored; a null Quantity must be checked before use.
			get => TryGetValue<Quantity>("DebounceTime", out var value) ? value : null;
		}

	}
}
