using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	// Description for module LcInjector.
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "LcInjectorDescription")]
	public class LcInjector : DynamicModule, INeedleGuideDependentTeachTarget
	{
		/// <summary>
		/// Internal so instances are created inside the driver, not by callers; settings are read
		/// from the shared value store through the DynamicModule base.
		/// </summary>
		internal LcInjector()
		{
		}

		// The identifier of the module type.
		public static string TypeName => "LcInjectorDescription";

		// Get the metdata information of this module.
		private static DriverModelObjectAttribute Metadata => typeof(LcInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		// Maximum register index of a stepper device. The minimum register index is set to 0.
		// Default: empty.
		public int? MaxIndex
		{
			// Null means the store holds no "MaxIndex" value of type int, so callers must tell
			// "not set" apart from a real 0.
			get => TryGetValue<int>("MaxIndex", out var value) ? (int?)value : null;
		}

		// Metric (LC-KW) or imperial (LC-LW) syringe hold
		// Default: empty.
		public string Type
		{
			// Returns null when the key is absent; the string is passed through as stored, with no
			// check against the two holder kinds.
			get => TryGetValue<string>("Type", out var value) ? value : null;
		}

		// Maximum injector sealing force
		// Default: empty.
		public Quantity SealingForce
		{
			// Quantity is a reference type, so absence yields null rather than a zero quantity;
			// check before reading units or magnitude.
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

	}
}
