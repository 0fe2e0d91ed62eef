using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Description of SyringeTypeLiquidD8_65
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, @"SyringeTypeLiquidD8_65Description")]
	public class SyringeTypeLiquidD8_65 : DynamicModule
	{
		/// <summary>
		/// Internal, so only code inside this assembly can create the module; callers get instances
		/// from the driver rather than constructing them.
		/// </summary>
		internal SyringeTypeLiquidD8_65()
		{
		}

		/// <summary>
		/// Hides the base TypeName with the same key passed to the DriverModelObject attribute
		/// above. Keep both strings identical when renaming, or lookups by type name will not match
		/// the declared description.
		/// </summary>
		public static new string TypeName
		{ get { return @"SyringeTypeLiquidD8_65Description"; } }

		/// <summary>
		/// Indexing [0] relies on the DriverModelObject attribute on this class. Inherited
		/// attributes are excluded (false), so a subclass without its own attribute would fail
		/// here.
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{ get { return typeof(SyringeTypeLiquidD8_65).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// Returns null when the setting is absent or cannot be read as a bool, so a caller can
		/// tell an unset flag from an explicit false.
		/// </summary>
		public bool? IsImmutable
		{ get { bool Value; if (TryGetValue<bool>(@"IsImmutable", out Value)) return Value; return null; } }

		/// <summary>
		/// Same tri-state rule as IsImmutable: null means not stored, not false. All getters below
		/// follow this pattern: a failed TryGetValue yields null, never a default such as 0 or
		/// false.
		/// </summary>
		public bool? IsEmbeddedResource
		{ get { bool Value; if (TryGetValue<bool>(@"IsEmbeddedResource", out Value)) return Value; return null; } }

		/// <summary>
		/// The symbolic Volume of the syringe
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;syringeVolume&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity SyringeVolume
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"SyringeVolume", out Value)) return Value; return null; } }

		/// <summary>
		/// The length of the needle
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;needleLength&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity NeedleLength
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"NeedleLength", out Value)) return Value; return null; } }

		/// <summary>
		/// The point style of the syringe
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;pointStyle&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public string PointStyle
		{ get { string Value; if (TryGetValue<string>(@"PointStyle", out Value)) return Value; return null; } }

		/// <summary>
		/// The plunger tip style of the syringe
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;plungerTip&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public string PlungerTip
		{ get { string Value; if (TryGetValue<string>(@"PlungerTip", out Value)) return Value; return null; } }

		/// <summary>
		/// The length of the scale
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;scaleLength&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity ScaleLength
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"ScaleLength", out Value)) return Value; return null; } }

		/// <summary>
		/// The needle gauge
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;gauge&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public string Gauge
		{ get { string Value; if (TryGetValue<string>(@"Gauge", out Value)) return Value; return null; } }

		/// <summary>
		/// The outer diameter of the needle
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;needleOutDia&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity NeedleOutDia
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"NeedleOutDia", out Value)) return Value; return null; } }

		/// <summary>
		/// The innner diameter of the needle
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;needleInnerDia&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity NeedleInnerDia
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"NeedleInnerDia", out Value)) return Value; return null; } }

		/// <summary>
		/// The maximum depth a needle or syringe can go into sample
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;penDepthMax&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity PenDepthMax
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"PenDepthMax", out Value)) return Value; return null; } }

		/// <summary>
		/// The maximum velocity that can be used when this syringe is loaded
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;penVelMax&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity PenVelMax
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"PenVelMax", out Value)) return Value; return null; } }

		/// <summary>
		/// The default velocity to use if no velocity is specified when this syringe is loaded.
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;penVelDef&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity PenVelDef
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"PenVelDef", out Value)) return Value; return null; } }

		/// <summary>
		/// The maximum peneration force
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;penForceMax&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity PenForceMax
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"PenForceMax", out Value)) return Value; return null; } }

		/// <summary>
		/// Required for aspirate, as aspirate performance can depend on whether it is at or off the bottom
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;bottomSense&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Boolean? BottomSense
		{ get { bool Value; if (TryGetValue<bool>(@"BottomSense", out Value)) return Value; return null; } }

		/// <summary>
		/// The maximum volume allowable when aspirating when this syringe is loaded
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;aspirateMax&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity AspirateMax
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"AspirateMax", out Value)) return Value; return null; } }

		/// <summary>
		/// The default volume if none is specified when aspirating when this syringe is loaded
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;aspirateDef&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity AspirateDef
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"AspirateDef", out Value)) return Value; return null; } }

		/// <summary>
		/// The default acceleration if none is specified when aspirating when this syringe is loaded
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;aspirateAccDef&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity AspirateAccDef
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"AspirateAccDef", out Value)) return Value; return null; } }

		/// <summary>
		/// The default volume if none is specified when aspirating when this syringe is loaded
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;aspirateDelayDef&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity AspirateDelayDef
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"AspirateDelayDef", out Value)) return Value; return null; } }

		/// <summary>
		/// The maximum volume allowable when dispensing when this syringe is loaded
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;dispenseMax&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity DispenseMax
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"DispenseMax", out Value)) return Value; return null; } }

		/// <summary>
		/// The default volume if none is specified when dispensing when this syringe is loaded
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;dispenseDef&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity DispenseDef
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"DispenseDef", out Value)) return Value; return null; } }

		/// <summary>
		/// The default acceleration if none is specified when dispensing when this syringe is loaded
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;dispenseAccDef&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity DispenseAccDef
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"DispenseAccDef", out Value)) return Value; return null; } }

		/// <summary>
		/// The default volume if none is specified when dispensing when this syringe is loaded
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;dispenseDelayDef&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity DispenseDelayDef
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"DispenseDelayDef", out Value)) return Value; return null; } }

		/// <summary>
		/// The maximum volume that can be used when aspirating when filling
		/// The is defined to get the maximum speed for filling
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;fillStrokesAspMax&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity FillStrokesAspMax
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"FillStrokesAspMax", out Value)) return Value; return null; } }

		/// <summary>
		/// The default volume if none is specified when aspirating when filling
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;fillStrokesAspDef&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity FillStrokesAspDef
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"FillStrokesAspDef", out Value)) return Value; return null; } }

		/// <summary>
		/// The maximum volume that can be used when dispensing when filling
		/// The is defined to get the maximum speed for filling
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;fillStrokesDispMax&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity FillStrokesDispMax
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"FillStrokesDispMax", out Value)) return Value; return null; } }

		/// <summary>
		/// The default volume if none is specified when dispensing when filling
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;fillStrokesDispDef&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity FillStrokesDispDef
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"FillStrokesDispDef", out Value)) return Value; return null; } }

		/// <summary>
		/// The default number of strokes if none is specified when filling
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;fillStrokesCountDef&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public int? FillStrokesCountDef
		{ get { int Value; if (TryGetValue<int>(@"FillStrokesCountDef", out Value)) return Value; return null; } }

		/// <summary>
		/// The default volume per filling stroke if none is specified when filling
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;fillStrokesVolDef&lt;/b&gt; of &lt;see cref="ClampDynTips.Command.LoadTips"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public Quantity FillStrokesVolDef
		{ get { Quantity Value; if (TryGetValue<Quantity>(@"FillStrokesVolDef", out Value)) return Value; return null; } }
	}
}
