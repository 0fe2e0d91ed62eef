using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// The name given here is the same literal that TypeName returns. Change both together, or
	/// lookups by TypeName and lookups by this attribute will disagree.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "SyringeTypeLiquidD18_57Description")]
	public class SyringeTypeLiquidD18_57 : DynamicModule
	{
		/// <summary>
		/// The constructor is internal, so only code in this assembly can create instances.
		/// </summary>
		internal SyringeTypeLiquidD18_57()	{}

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Must stay identical to the string in the DriverModelObject attribute on this class.
			get { return "SyringeTypeLiquidD18_57Description"; }
		}

		private static DriverModelObjectAttribute Metadata
		{
			// Passing false means only the attribute declared on this class is read, not one
			// inherited from DynamicModule. Indexing [0] throws IndexOutOfRangeException if the
			// attribute is ever removed from the class.
			get { return typeof(SyringeTypeLiquidD18_57).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

				
		/// <summary>
		/// Obtiene el valor de IsImmutable.
		/// </summary>
		public bool? IsImmutable
		{
			// Each accessor below passes its own property name to TryGetValue as a string literal.
			// Renaming a property does not rename its key, so the two must be kept in step by
			// hand.
			get
			{				
				// A nullable result separates a stored false, which returns false, from a missing
				// entry, which returns null.
				bool value;
				if (TryGetValue("IsImmutable",out value))
					return value;
				else
					return null;
			}
		}

				
		/// <summary>
		/// Obtiene el valor de IsEmbeddedResource.
		/// </summary>
		public bool? IsEmbeddedResource
		{
			get
			{				
				bool value;
				if (TryGetValue("IsEmbeddedResource",out value))
					return value;
				else
					return null;
			}
		}

				
		/// <summary>
		/// Obtiene el valor de SyringeVolume.
		/// </summary>
		public Quantity SyringeVolume
		{
			get
			{				
				Quantity value;
				
				// Quantity accessors return null when TryGetValue reports false, so callers must
				// check for null before using the value.
				if (TryGetValue("SyringeVolume",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de NeedleLength.
		/// </summary>
		public Quantity NeedleLength
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("NeedleLength",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de PointStyle.
		/// </summary>
		public string PointStyle
		{
			get
			{				
				// A null result means the entry is not defined. The accessor never replaces it
				// with an empty string.
				string value;
				
				if (TryGetValue("PointStyle",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de PlungerTip.
		/// </summary>
		public string PlungerTip
		{
			get
			{				
				string value;
				
				if (TryGetValue("PlungerTip",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de ScaleLength.
		/// </summary>
		public Quantity ScaleLength
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("ScaleLength",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de Gauge.
		/// </summary>
		public string Gauge
		{
			get
			{				
				string value;
				
				if (TryGetValue("Gauge",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de NeedleOutDia.
		/// </summary>
		public Quantity NeedleOutDia
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("NeedleOutDia",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de NeedleInnerDia.
		/// </summary>
		public Quantity NeedleInnerDia
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("NeedleInnerDia",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de PenDepthMax.
		/// </summary>
		public Quantity PenDepthMax
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("PenDepthMax",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de PenVelMax.
		/// </summary>
		public Quantity PenVelMax
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("PenVelMax",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de PenVelDef.
		/// </summary>
		public Quantity PenVelDef
		{
			get
			{				
				// Nothing here ties this default to PenVelMax. The same holds for every Def/Max
				// pair in this class: each value is returned as stored, and any range check is
				// left to the caller.
				Quantity value;
				
				if (TryGetValue("PenVelDef",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de PenForceMax.
		/// </summary>
		public Quantity PenForceMax
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("PenForceMax",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de BottomSense.
		/// </summary>
		public bool? BottomSense
		{
			get
			{				
				bool value;
				if (TryGetValue("BottomSense",out value))
					return value;
				else
					return null;
			}
		}

				
		/// <summary>
		/// Obtiene el valor de AspirateMax.
		/// </summary>
		public Quantity AspirateMax
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("AspirateMax",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de AspirateDef.
		/// </summary>
		public Quantity AspirateDef
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("AspirateDef",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de AspirateAccDef.
		/// </summary>
		public Quantity AspirateAccDef
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("AspirateAccDef",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de AspirateDelayDef.
		/// </summary>
		public Quantity AspirateDelayDef
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("AspirateDelayDef",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de DispenseMax.
		/// </summary>
		public Quantity DispenseMax
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("DispenseMax",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de DispenseDef.
		/// </summary>
		public Quantity DispenseDef
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("DispenseDef",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de DispenseAccDef.
		/// </summary>
		public Quantity DispenseAccDef
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("DispenseAccDef",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de DispenseDelayDef.
		/// </summary>
		public Quantity DispenseDelayDef
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("DispenseDelayDef",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de FillStrokesAspMax.
		/// </summary>
		public Quantity FillStrokesAspMax
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("FillStrokesAspMax",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de FillStrokesAspDef.
		/// </summary>
		public Quantity FillStrokesAspDef
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("FillStrokesAspDef",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de FillStrokesDispMax.
		/// </summary>
		public Quantity FillStrokesDispMax
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("FillStrokesDispMax",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de FillStrokesDispDef.
		/// </summary>
		public Quantity FillStrokesDispDef
		{
			get
			{				
				Quantity value;
				
				if (TryGetValue("FillStrokesDispDef",out value))
					return value;
				else
					return null;
			}
		}


				
		/// <summary>
		/// Obtiene el valor de FillStrokesCountDef.
		/// </summary>
		public int? FillStrokesCountDef
		{
			get
			{				
				// Unlike the other fill-stroke entries, the count is an int? rather than a
				// Quantity, so it carries no unit. A defined count of 0 returns 0; only a missing
				// entry returns null.
				int value;
				if (TryGetValue("FillStrokesCountDef",out value))
					return value;
				else
					return null;
			}
		}

				
		/// <summary>
		/// Obtiene el valor de FillStrokesVolDef.
		/// </summary>
		public Quantity FillStrokesVolDef
		{
			get
			{				
				// This is the last accessor of the liquid type. Unlike the two gas types it has no
				// GasInletPos, so code that reads that value must work with a gas syringe type.
				Quantity value;
				
				if (TryGetValue("FillStrokesVolDef",out value))
					return value;
				else
					return null;
			}
		}

			}		
}
