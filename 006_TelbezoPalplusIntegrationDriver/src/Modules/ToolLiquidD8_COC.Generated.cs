/*
 * Wraps a DynamicModule tagged as Module kind "ToolLiquidD8_COCDescription" and implements
 * IToolLiquid. It exposes the module's keyed values as typed read-only properties: sizes, location
 * strings, calibration vectors and reference point ids for each head, counts, and a link to a
 * syringe type. Each getter calls TryGetValue with its key and returns null when the lookup fails.
 * One derived property, NeedleGuideType_Enum, reinterprets the stored NeedleGuideType integer as a
 * member of the nested enum.
 */
using System;
using System.Reflection;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject( DriverModelObjectType.Module, "ToolLiquidD8_COCDescription" )]
    public class ToolLiquidD8_COC : DynamicModule, IToolLiquid
    {
        internal ToolLiquidD8_COC() { }
        public static string TypeName { get { return "ToolLiquidD8_COCDescription"; } }
        private static DriverModelObjectAttribute Metadata { get { return typeof( ToolLiquidD8_COC ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; } }
        public Quantity Volume { get { Quantity c; if ( TryGetValue<Quantity>( "Volume", out c ) ) { return c; } else { return null; } } }
        public Quantity Length { get { Quantity c; if ( TryGetValue<Quantity>( "Length", out c ) ) { return c; } else { return null; } } }
        public string Type { get { string c; if ( TryGetValue<string>( "Type", out c ) ) { return c; } else { return null; } } }
        public Quantity NeedleLength { get { Quantity c; if ( TryGetValue<Quantity>( "NeedleLength", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// Left and right head calibrations are separate EuclideanVector keys, and each is null
        /// when absent.
        /// </summary>
        public EuclideanVector CalibrationLeftHead { get { EuclideanVector c; if ( TryGetValue<EuclideanVector>( "CalibrationLeftHead", out c ) ) { return c; } else { return null; } } }
        public EuclideanVector CalibrationRightHead { get { EuclideanVector c; if ( TryGetValue<EuclideanVector>( "CalibrationRightHead", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// Reference point ids for each head are returned as int?, so a missing id is null rather
        /// than 0.
        /// </summary>
        public int? ReferencePointIdLeftHead { get { int c; if ( TryGetValue<int>( "ReferencePointIdLeftHead", out c ) ) { return c; } else { return null; } } }
        public int? ReferencePointIdRightHead { get { int c; if ( TryGetValue<int>( "ReferencePointIdRightHead", out c ) ) { return c; } else { return null; } } }
        public string Location { get { string c; if ( TryGetValue<string>( "Location", out c ) ) { return c; } else { return null; } } }
        public string DisplayLocation { get { string c; if ( TryGetValue<string>( "DisplayLocation", out c ) ) { return c; } else { return null; } } }
        public Quantity MountingPlateThickness { get { Quantity c; if ( TryGetValue<Quantity>( "MountingPlateThickness", out c ) ) { return c; } else { return null; } } }
        public int? ToolMapId { get { int c; if ( TryGetValue<int>( "ToolMapId", out c ) ) { return c; } else { return null; } } }
        public int? CouplingCount { get { int c; if ( TryGetValue<int>( "CouplingCount", out c ) ) { return c; } else { return null; } } }
        public string Gauge { get { string c; if ( TryGetValue<string>( "Gauge", out c ) ) { return c; } else { return null; } } }
        public Quantity ScaleLength { get { Quantity c; if ( TryGetValue<Quantity>( "ScaleLength", out c ) ) { return c; } else { return null; } } }
        public string PointStyle { get { string c; if ( TryGetValue<string>( "PointStyle", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// The underlying values match the integers stored under NeedleGuideType; only 0 and 6 have
        /// names.
        /// </summary>
        public enum NeedleGuideTypeOptions : int
        {
            NotSpecified = 0,
            COC = 6
        }
        /// <summary>
        /// Formats the stored int as text and parses it back with Enum.Parse, which also accepts
        /// numeric strings. So 6 gives COC, 0 gives NotSpecified, and an unnamed number such as 3
        /// parses to (NeedleGuideTypeOptions)3 without error. It reads NeedleGuideType again on
        /// each access.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum { get { return ( NeedleGuideTypeOptions )Enum.Parse( typeof( NeedleGuideTypeOptions ), NeedleGuideType.ToString() ); } }
        public int? NeedleGuideType { get { int c; if ( TryGetValue<int>( "NeedleGuideType", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// A reference to a syringe type module, not the module itself; null when the key is
        /// missing.
        /// </summary>
        public IModuleReference SyringeType { get { IModuleReference c; if ( TryGetValue<IModuleReference>( "SyringeType", out c ) ) { return c; } else { return null; } } }
        public Quantity InstrumentLength { get { Quantity c; if ( TryGetValue<Quantity>( "InstrumentLength", out c ) ) { return c; } else { return null; } } }
    }
}
