/*
 * Exposes one syringe description as a read-only typed view over values held by the DynamicModule
 * base class. Every property getter runs the same pattern: call the inherited TryGetValue with a
 * fixed key and type, return the value if it succeeds, else return null. Because of this, callers
 * must treat every property as possibly absent. The description name is stated both in the class
 * attribute and in TypeName, and Metadata reads the attribute via reflection. No fields are
 * declared here; reads always delegate to the base class.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Keep this name equal to the TypeName string; both state the same description name and a
	/// mismatch would go unnoticed by this class.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.PrimitiveValueObject, "SyringeTypeLiquidD8_85Description")]
	public class SyringeTypeLiquidD8_85 : DynamicModule
	{
		/// <summary>
		/// Internal and empty: only code in this assembly can create instances, and the values they
		/// expose come from the base class.
		/// </summary>
		internal SyringeTypeLiquidD8_85()
		{		
		}

		/// <summary>
		/// Static access to the description name, matching the attribute argument above.
		/// </summary>
		public static string TypeName
		{
			get
			{
				return "SyringeTypeLiquidD8_85Description";
			}
		}
		
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// GetCustomAttributes with false looks only at this class, not its ancestors; [0]
				// assumes the attribute declared above, so without it the getter throws instead of
				// yielding null.
				return typeof(SyringeTypeLiquidD8_85).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
			}
		}

		#region "Dynamic Module Properties"
		
		/// <summary>
		/// The bool? return lets a missing entry surface as null instead of a default false.
		/// </summary>
		public bool? IsImmutable 
		{
			get
			{
				bool output;
				// Looks up by the literal key, not by the property name; the two must be kept in
				// agreement by hand when either changes.
				if (TryGetValue<bool>("IsImmutable", out output))
				{
					return output;
				}
				return null;
			}
		}
		
		public bool? IsEmbeddedResource 
		{
			get
			{
				bool output;
				if (TryGetValue<bool>("IsEmbeddedResource", out output))
				{
					return output;
				}
				return null;
			}
		}

		/// <summary>
		/// Quantity results are references, so null alone signals a failed lookup without any
		/// wrapper.
		/// </summary>
		public Quantity SyringeVolume
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("SyringeVolume", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity NeedleLength
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("NeedleLength", out output))
				{
					return output;
				}
				return null;
			}
		}

		public string PointStyle
		{
			get
			{
				string output;
				if (TryGetValue<string>("PointStyle", out output))
				{
					return output;
				}
				return null;
			}
		}

		/// <summary>
		/// String lookups use the same null-on-failure rule as the Quantity ones.
		/// </summary>
		public string PlungerTip
		{
			get
			{
				string output;
				if (TryGetValue<string>("PlungerTip", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity ScaleLength
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("ScaleLength", out output))
				{
					return output;
				}
				return null;
			}
		}

		public string Gauge
		{
			get
			{
				string output;
				if (TryGetValue<string>("Gauge", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity NeedleOutDia
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("NeedleOutDia", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity NeedleInnerDia
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("NeedleInnerDia", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity PenDepthMax
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("PenDepthMax", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity PenVelMax
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("PenVelMax", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity PenVelDef
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("PenVelDef", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity PenForceMax
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("PenForceMax", out output))
				{
					return output;
				}
				return null;
			}
		}

		/// <summary>
		/// A nullable flag; treat null as not configured rather than as false.
		/// </summary>
		public bool? BottomSense
		{
			get
			{
				bool output;
				if (TryGetValue<bool>("BottomSense", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity AspirateMax
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("AspirateMax", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity AspirateDef
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("AspirateDef", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity AspirateAccDef
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("AspirateAccDef", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity AspirateDelayDef
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("AspirateDelayDef", out output))
				{
					return output;
				}
				return null;
			}
		}

		/// <summary>
		/// Maximum and default values are fetched by separate keys, and nothing in this class
		/// compares them.
		/// </summary>
		public Quantity DispenseMax
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("DispenseMax", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity DispenseDef
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("DispenseDef", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity DispenseAccDef
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("DispenseAccDef", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity DispenseDelayDef
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("DispenseDelayDef", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity FillStrokesAspMax
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("FillStrokesAspMax", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity FillStrokesAspDef
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("FillStrokesAspDef", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity FillStrokesDispMax
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("FillStrokesDispMax", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity FillStrokesDispDef
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("FillStrokesDispDef", out output))
				{
					return output;
				}
				return null;
			}
		}

		/// <summary>
		/// Wrapped in int? so a missing count is not confused with 0, the value a plain int would
		/// default to.
		/// </summary>
		public int? FillStrokesCountDef
		{
			get
			{
				int output;
				if (TryGetValue<int>("FillStrokesCountDef", out output))
				{
					return output;
				}
				return null;
			}
		}

		public Quantity FillStrokesVolDef
		{
			get
			{
				Quantity output;
				if (TryGetValue<Quantity>("FillStrokesVolDef", out output))
				{
					return output;
				}
				return null;
			}
		}

		#endregion
	}
}
