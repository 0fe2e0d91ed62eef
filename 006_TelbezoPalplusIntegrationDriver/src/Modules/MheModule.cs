/*
 * Exposes an MHE module as an internal, read-only view over the DynamicModule base, returning its
 * MaxIndex value or null when TryGetValue finds none.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Manipulator module description
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "MheModuleDescription")]
	internal class MheModule: DynamicModule, ITeachTarget
	{
		internal MheModule(): base()
		{
		}
		public static string TypeName => "MheModuleDescription";

		/// <summary>
		/// Reflects over this class only (inherit: false), so it returns the attribute naming
		/// MheModuleDescription.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => typeof(MheModule).GetCustomAttributes(typeof(DriverModelObjectAttribute), inherit: false)[0] as DriverModelObjectAttribute;

		/// <summary>Index of maximum MHE generation (e.g. NOA205HS 2.Gen, FOV6-25kV 3.Gen)</summary>
		public int? MaxIndex
		{
			get
			{
				if (TryGetValue<int>("MaxIndex", out var @value))
				{
					return @value;
				}
				return null;
			}
		}
	}
}
