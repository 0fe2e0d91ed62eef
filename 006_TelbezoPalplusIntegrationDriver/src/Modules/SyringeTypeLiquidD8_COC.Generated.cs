/*
 * Presents the stored settings of a DynamicModule tagged as Module kind
 * "SyringeTypeLiquidD8_COCDescription" as typed read-only properties, and implements no interfaces
 * beyond its base class. The values fall into groups: flags, needle sizes, penetration limits,
 * aspirate and dispense rates with their defaults, and fill-stroke settings. Every getter is a
 * single TryGetValue call on its own key, so each read performs a fresh lookup and this class
 * caches nothing. In every group, a failed lookup yields null.
 */
using System.Reflection;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject( DriverModelObjectType.Module, "SyringeTypeLiquidD8_COCDescription" )]
    public class SyringeTypeLiquidD8_COC : DynamicModule
    {
        /// <summary>
        /// Internal, so only code within this assembly can create instances.
        /// </summary>
        internal SyringeTypeLiquidD8_COC() { }
        public static string TypeName { get { return "SyringeTypeLiquidD8_COCDescription"; } }
        /// <summary>
        /// Looks up the attribute again by reflection on each call. Index 0 relies on the attribute
        /// being present, which the declaration above ensures.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof( SyringeTypeLiquidD8_COC ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; } }
        public bool? IsImmutable { get { bool c; if ( TryGetValue<bool>( "IsImmutable", out c ) ) { return c; } else { return null; } } }
        public bool? IsEmbeddedResource { get { bool c; if ( TryGetValue<bool>( "IsEmbeddedResource", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// Quantity values are passed on exactly as the lookup returns them; this class applies no
        /// unit conversion or range check.
        /// </summary>
        public Quantity SyringeVolume { get { Quantity c; if ( TryGetValue<Quantity>( "SyringeVolume", out c ) ) { return c; } else { return null; } } }
        public Quantity NeedleLength { get { Quantity c; if ( TryGetValue<Quantity>( "NeedleLength", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// Text settings such as PointStyle and PlungerTip are returned as stored strings, with
        /// null for a missing key.
        /// </summary>
        public string PointStyle { get { string c; if ( TryGetValue<string>( "PointStyle", out c ) ) { return c; } else { return null; } } }
        public string PlungerTip { get { string c; if ( TryGetValue<string>( "PlungerTip", out c ) ) { return c; } else { return null; } } }
        public Quantity ScaleLength { get { Quantity c; if ( TryGetValue<Quantity>( "ScaleLength", out c ) ) { return c; } else { return null; } } }
        public string Gauge { get { string c; if ( TryGetValue<string>( "Gauge", out c ) ) { return c; } else { return null; } } }
        public Quantity NeedleOutDia { get { Quantity c; if ( TryGetValue<Quantity>( "NeedleOutDia", out c ) ) { return c; } else { return null; } } }
        public Quantity NeedleInnerDia { get { Quantity c; if ( TryGetValue<Quantity>( "NeedleInnerDia", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// Maximum and default values are separate keys, for example PenVelMax and PenVelDef, or
        /// AspirateMax and AspirateDef. Nothing here clamps a default to its maximum.
        /// </summary>
        public Quantity PenDepthMax { get { Quantity c; if ( TryGetValue<Quantity>( "PenDepthMax", out c ) ) { return c; } else { return null; } } }
        public Quantity PenVelMax { get { Quantity c; if ( TryGetValue<Quantity>( "PenVelMax", out c ) ) { return c; } else { return null; } } }
        public Quantity PenVelDef { get { Quantity c; if ( TryGetValue<Quantity>( "PenVelDef", out c ) ) { return c; } else { return null; } } }
        public Quantity PenForceMax { get { Quantity c; if ( TryGetValue<Quantity>( "PenForceMax", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// BottomSense has three states: true, false, or null when the key is absent.
        /// </summary>
        public bool? BottomSense { get { bool c; if ( TryGetValue<bool>( "BottomSense", out c ) ) { return c; } else { return null; } } }
        public Quantity AspirateMax { get { Quantity c; if ( TryGetValue<Quantity>( "AspirateMax", out c ) ) { return c; } else { return null; } } }
        public Quantity AspirateDef { get { Quantity c; if ( TryGetValue<Quantity>( "AspirateDef", out c ) ) { return c; } else { return null; } } }
        public Quantity AspirateAccDef { get { Quantity c; if ( TryGetValue<Quantity>( "AspirateAccDef", out c ) ) { return c; } else { return null; } } }
        public Quantity AspirateDelayDef { get { Quantity c; if ( TryGetValue<Quantity>( "AspirateDelayDef", out c ) ) { return c; } else { return null; } } }
        public Quantity DispenseMax { get { Quantity c; if ( TryGetValue<Quantity>( "DispenseMax", out c ) ) { return c; } else { return null; } } }
        public Quantity DispenseDef { get { Quantity c; if ( TryGetValue<Quantity>( "DispenseDef", out c ) ) { return c; } else { return null; } } }
        public Quantity DispenseAccDef { get { Quantity c; if ( TryGetValue<Quantity>( "DispenseAccDef", out c ) ) { return c; } else { return null; } } }
        public Quantity DispenseDelayDef { get { Quantity c; if ( TryGetValue<Quantity>( "DispenseDelayDef", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// The fill-stroke aspirate and dispense limits are Quantity values, while the stroke count
        /// below is a plain int?, so a count of 0 and a missing count differ (0 versus null).
        /// </summary>
        public Quantity FillStrokesAspMax { get { Quantity c; if ( TryGetValue<Quantity>( "FillStrokesAspMax", out c ) ) { return c; } else { return null; } } }
        public Quantity FillStrokesAspDef { get { Quantity c; if ( TryGetValue<Quantity>( "FillStrokesAspDef", out c ) ) { return c; } else { return null; } } }
        public Quantity FillStrokesDispMax { get { Quantity c; if ( TryGetValue<Quantity>( "FillStrokesDispMax", out c ) ) { return c; } else { return null; } } }
        public Quantity FillStrokesDispDef { get { Quantity c; if ( TryGetValue<Quantity>( "FillStrokesDispDef", out c ) ) { return c; } else { return null; } } }
        public int? FillStrokesCountDef { get { int c; if ( TryGetValue<int>( "FillStrokesCountDef", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// FillStrokesVolDef is its own key and is not computed from the count or the other stroke
        /// values.
        /// </summary>
        public Quantity FillStrokesVolDef { get { Quantity c; if ( TryGetValue<Quantity>( "FillStrokesVolDef", out c ) ) { return c; } else { return null; } } }
    }
}
