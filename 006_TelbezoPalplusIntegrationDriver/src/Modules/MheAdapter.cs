/*
 * Exposes an MHE adapter module as read-only values fetched by key from the DynamicModule base,
 * each returning null when TryGetValue fails, with no state kept in the class itself.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// MHE adapter description
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "MheAdapterDescription")]
	public class MheAdapter: DynamicModule, IToolAdapter, IAttachable
	{
		internal MheAdapter(): base()
		{
		}
		public static string TypeName => "MheAdapterDescription";

		/// <summary>
		/// Fetches this class's DriverModelObject attribute by reflection; the [0] index depends on
		/// that one attribute being declared here.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => typeof(MheAdapter).GetCustomAttributes(typeof(DriverModelObjectAttribute), inherit: false)[0] as DriverModelObjectAttribute;

		/// <summary>
		/// Index of maximum MHE generation summarized from the module and plugged parent objects(e.g. NOA205HS 2.Gen, FOV6-25kV 3.Gen)
		/// </summary>
		public int? MaxIndex
		{
			get
			{
				// int? lets a missing MaxIndex be told apart from a stored 0.
				if (TryGetValue<int>("MaxIndex", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Z-tolerance calculated from all plugged MHE items</summary>
		/// <remarks>@Unit='mm'</remarks>
		public Quantity ZTolerance
		{
			get
			{
				if (TryGetValue<Quantity>("ZTolerance", out var @value))
				{
					return @value;
				}
				return null;
			}
		}
	}
}
