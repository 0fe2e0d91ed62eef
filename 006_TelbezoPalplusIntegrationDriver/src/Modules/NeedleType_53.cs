/*
 * Exposes a needle type module as read-only typed properties, each reading one named value from
 * the DynamicModule base and returning null when TryGetValue fails. The values fall into needle
 * geometry, penetration motion limits, and aspirate and dispense volumes and flows. Unlike the
 * valve classes, it implements no extra interface and maps no codes onto enums. Every value
 * therefore comes back exactly as stored, with units stated only in the remarks.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Needle type description
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "NeedleType_53Description")]
	public class NeedleType_53: DynamicModule
	{
		/// <summary>
		/// Internal, so only code in this assembly creates needle types.
		/// </summary>
		internal NeedleType_53(): base()
		{
		}
		/// <summary>
		/// Repeats the DriverModelObject name, including the _53 suffix; the two strings must
		/// change together.
		/// </summary>
		public static string TypeName => "NeedleType_53Description";

		/// <summary>
		/// Reads this class's own DriverModelObject attribute by reflection; the [0] index depends
		/// on the attribute declared above.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => typeof(NeedleType_53).GetCustomAttributes(typeof(DriverModelObjectAttribute), inherit: false)[0] as DriverModelObjectAttribute;

		/// <summary>Needle: Is Immutable</summary>
		public bool? IsImmutable
		{
			get
			{
				// Both needle flags are bool?, so an unset flag reads as null rather than false.
				if (TryGetValue<bool>("IsImmutable", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Needle: Is Embedded Resource</summary>
		public bool? IsEmbeddedResource
		{
			get
			{
				if (TryGetValue<bool>("IsEmbeddedResource", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Needle, NOA: Needle length</summary>
		/// <remarks>@Unit='mm'</remarks>
		public Quantity NeedleLength
		{
			get
			{
				if (TryGetValue<Quantity>("NeedleLength", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Needle, NOA: Point style</summary>
		/// <remarks>@Items={'Standard'; 'Point2'; 'Point3'; 'Point4'; 'Point5'; 'Point6'; 'TypeA'; 'TypeB'; 'TypeC'}</remarks>
		public string PointStyle
		{
			get
			{
				// Returns the stored text as is; nothing here checks it against the item list in
				// the remarks, so any string stored under PointStyle comes back unchanged.
				if (TryGetValue<string>("PointStyle", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Needle, NOA: Gauge</summary>
		/// <remarks>@Items={'':'Standard';'016':'16';'017':'17';'020':'20';'021':'21';'024':'24';'026':'26';'027':'27'}</remarks>
		public string Gauge
		{
			get
			{
				// Read as text rather than a number, so a zero-padded value such as '016' keeps
				// its leading zero.
				if (TryGetValue<string>("Gauge", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Needle: Needle OD</summary>
		/// <remarks>@Unit='mm'</remarks>
		public Quantity NeedleOutDia
		{
			get
			{
				if (TryGetValue<Quantity>("NeedleOutDia", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Needle: Minimal Needle ID</summary>
		/// <remarks>@Unit='mm'</remarks>
		public Quantity NeedleInnerDia
		{
			get
			{
				if (TryGetValue<Quantity>("NeedleInnerDia", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Needle, NOA: Max pen depth</summary>
		/// <remarks>@Unit='mm'</remarks>
		public Quantity PenDepthMax
		{
			get
			{
				// Each penetration limit is read on its own key; these getters never compare a
				// default with its maximum.
				if (TryGetValue<Quantity>("PenDepthMax", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Motion: Max pen speed</summary>
		/// <remarks>@Unit='mm/s'</remarks>
		public Quantity PenVelMax
		{
			get
			{
				if (TryGetValue<Quantity>("PenVelMax", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Motion: Default pen speed</summary>
		/// <remarks>@Unit='mm/s'</remarks>
		public Quantity PenVelDef
		{
			get
			{
				if (TryGetValue<Quantity>("PenVelDef", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Motion: Max force reachable during penetration operations</summary>
		/// <remarks>@Unit='mN'</remarks>
		public Quantity PenForceMax
		{
			get
			{
				if (TryGetValue<Quantity>("PenForceMax", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>If bottom sensing was used</summary>
		public bool? BottomSense
		{
			get
			{
				// Nullable, so null means no value is stored, while false is an explicit stored
				// setting.
				if (TryGetValue<bool>("BottomSense", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Maximal aspirate volume</summary>
		/// <remarks>@Unit='mul'</remarks>
		public Quantity AspirateMax
		{
			get
			{
				// Aspirate and dispense values use separate keys, so the two sides may hold
				// different limits and defaults.
				if (TryGetValue<Quantity>("AspirateMax", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Default aspirate volume</summary>
		/// <remarks>@Unit='mul'</remarks>
		public Quantity AspirateDef
		{
			get
			{
				if (TryGetValue<Quantity>("AspirateDef", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Default aspirate flow</summary>
		/// <remarks>@Unit='mul/s'</remarks>
		public Quantity AspirateAccDef
		{
			get
			{
				if (TryGetValue<Quantity>("AspirateAccDef", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Maximal dispense volume</summary>
		/// <remarks>@Unit='mul'</remarks>
		public Quantity DispenseMax
		{
			get
			{
				if (TryGetValue<Quantity>("DispenseMax", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Default dispense volume</summary>
		/// <remarks>@Unit='mul'</remarks>
		public Quantity DispenseDef
		{
			get
			{
				if (TryGetValue<Quantity>("DispenseDef", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Default dispense flow</summary>
		/// <remarks>@Unit='mul/s'</remarks>
		public Quantity DispenseAccDef
		{
			get
			{
				if (TryGetValue<Quantity>("DispenseAccDef", out var @value))
				{
					return @value;
				}
				return null;
			}
		}
	}
}
