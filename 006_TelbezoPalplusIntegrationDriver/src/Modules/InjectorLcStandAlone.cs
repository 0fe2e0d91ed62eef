using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	// Description for module InjectorLcStandAlone.
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "InjectorLcStandAloneDescription")]
	public class InjectorLcStandAlone : DynamicModule, INeedleGuideDependentTeachTarget
	{
		/// <summary>
		/// Internal constructor: instances come only from inside the driver and read their values
		/// from the shared store.
		/// </summary>
		internal InjectorLcStandAlone()
		{
		}

		// The identifier of the module type.
		public static string TypeName => "InjectorLcStandAloneDescription";

		// Get the metdata information of this module.
		private static DriverModelObjectAttribute Metadata => typeof(InjectorLcStandAlone).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		// Maximum register index of a stepper device. The minimum register index is set to 0.
		// Default: empty.
		public int? MaxIndex
		{
			// Null means no int is stored under "MaxIndex"; 0 is a valid index and is not the same
			// as unset.
			get => TryGetValue<int>("MaxIndex", out var value) ? (int?)value : null;
		}

		// Metric (LC-KW) or imperial (LC-LW) syringe hold
		// Default: empty.
		public string Type
		{
			get => TryGetValue<string>("Type", out var value) ? value : null;
		}

		// Maximum injector sealing force
		// Default: empty.
		public Quantity SealingForce
		{
			get => TryGetValue<Quantity>("SealingForce", out var value) ? value : null;
		}

		// Injector penetration speed
		// Default: empty.
		public Quantity PenetrationSpeed
		{
			get => TryGetValue<Quantity>("PenetrationSpeed", out var value) ? value : null;
		}

		// Injector depenetration speed
		// Default: empty.
		public Quantity DepenetrationSpeed
		{
			get => TryGetValue<Quantity>("DepenetrationSpeed", out var value) ? value : null;
		}

		// Default depth of penetration
		// Default: empty.
		public Quantity DefNdlPenetrDepth
		{
			get => TryGetValue<Quantity>("DefNdlPenetrDepth", out var value) ? value : null;
		}

		// Max reachable depth of penetration
		// Default: empty.
		public Quantity MaxNdlPenetrDepth
		{
			get => TryGetValue<Quantity>("MaxNdlPenetrDepth", out var value) ? value : null;
		}

		// Injector type
		// Default: empty.
		public IModuleReference LcInjectorType
		{
			// Holds a reference to another module rather than a copy of its settings; null when
			// the key is absent.
			get => TryGetValue<IModuleReference>("LcInjectorType", out var value) ? value : null;
		}

	}
}
