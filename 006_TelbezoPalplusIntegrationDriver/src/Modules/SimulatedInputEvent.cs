using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	// Description for module SimulatedInputEvent.
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "SimulatedInputEventDescription")]
	public class SimulatedInputEvent : DynamicModule
	{
		/// <summary>
		/// Internal constructor; the simulation settings come from the shared store.
		/// </summary>
		internal SimulatedInputEvent()
		{
		}

		// The identifier of the module type.
		public static string TypeName => "SimulatedInputEventDescription";

		// Get the metdata information of this module.
		private static DriverModelObjectAttribute Metadata => typeof(SimulatedInputEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		// Time to wait until the event is triggered.
		// Default: empty.
		public Quantity WaitingTime
		{
			// Null when unset; a null value is not the same as zero delay.
			get => TryGetValue<Quantity>("WaitingTime", out var value) ? value : null;
		}

		// The event to be triggered.
		// Default: empty.
		public IModuleReference TriggerEvent
		{
			// Refers to another event module by reference; null when no target is configured.
			get => TryGetValue<IModuleReference>("TriggerEvent", out var value) ? value : null;
		}

		// Enables the triggering of the event.
		// Default: empty.
		public bool? SignalOn
		{
			// Null when unset, which is distinct from false.
			get => TryGetValue<bool>("SignalOn", out var value) ? (bool?)value : null;
		}

	}
}
