using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Registered as "WellPlateTypeRectangleDescription" and exposed as an IWellPlateType. Each
    /// property name is also its storage key, so renaming a property without keeping the key stops
    /// it finding stored values. Unset values come back as null, including Rows, Columns and
    /// SlotSpan, never as zero. IsImmutable and IsEmbeddedResource are documented as defaulting to
    /// false. That default is not applied here: both return null when unset, and callers apply it.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "WellPlateTypeRectangleDescription")]
    public class WellPlateTypeRectangle : DynamicModule, IWellPlateType
    {
        /// <summary>
        /// Internal constructor, so only this assembly creates rectangle well plate types.
        /// </summary>
        internal WellPlateTypeRectangle() { }


        /// <summary>
        /// Must equal the attribute's name string. Lookups by name and by attribute otherwise
        /// diverge.
        /// </summary>
        public static string TypeName { get { return "WellPlateTypeRectangleDescription"; } }

        /// <summary>
        /// Reads the first DriverModelObjectAttribute declared on this class. Removing the
        /// attribute makes [0] throw.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return (typeof(WellPlateTypeRectangle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]) as DriverModelObjectAttribute; } }



        /// <summary> If true the tray type definition is immutable and cannot be changed by the user. Default if not set is false.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public bool? IsImmutable { get { bool value; if (TryGetValue("IsImmutable", out value)) { return value; } else { return null; } } }

        /// <summary> If true the tray type definition is embedded into the resource section of the schedulers configuration file. Default if not set is false.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public bool? IsEmbeddedResource { get { bool value; if (TryGetValue("IsEmbeddedResource", out value)) { return value; } else { return null; } } }

        /// <summary> The relative cavity depth below the WellPlate/Rack definition.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public Quantity CavityDepth { get { Quantity value; if (TryGetValue("CavityDepth", out value)) { return value; } else { return null; } } }

        /// <summary> The cavity diameter.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public Quantity CavityDiameter { get { Quantity value; if (TryGetValue("CavityDiameter", out value)) { return value; } else { return null; } } }

        /// <summary> The accumulated offset of corner of the sample carrier shape to the position origin.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public EuclideanVector SlotOffset { get { EuclideanVector value; if (TryGetValue("SlotOffset", out value)) { return value; } else { return null; } } }

        /// <summary> vertical tolerance distance for teaching - used by system only
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public Quantity ZTolerance { get { Quantity value; if (TryGetValue("ZTolerance", out value)) { return value; } else { return null; } } }

        /// <summary> total y dimension of wellplate = y direction - total offsets should not exceed this dimension
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public Quantity TotalRowLengthY { get { Quantity value; if (TryGetValue("TotalRowLengthY", out value)) { return value; } else { return null; } } }

        /// <summary> total x dimension of wellplate = x direction - total offsets should not exceed this dimension
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public Quantity TotalColumnLengthX { get { Quantity value; if (TryGetValue("TotalColumnLengthX", out value)) { return value; } else { return null; } } }

        /// <summary> The number of rows. ‘Required value’ for Module with version ‘200.2’ and greater.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public int? Rows { get { int value; if (TryGetValue("Rows", out value)) { return value; } else { return null; } } }

        /// <summary> The number of columns. ‘Required value’ for Module with version ‘200.2’ and greater.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public int? Columns { get { int value; if (TryGetValue("Columns", out value)) { return value; } else { return null; } } }

        /// <summary> Used to define the well plate length in x direction.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public Quantity LengthX { get { Quantity value; if (TryGetValue("LengthX", out value)) { return value; } else { return null; } } }

        /// <summary> Used to define the well plate length in y direction.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public Quantity LengthY { get { Quantity value; if (TryGetValue("LengthY", out value)) { return value; } else { return null; } } }

        /// <summary> Used to define the well plate length in z direction.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public Quantity LengthZ { get { Quantity value; if (TryGetValue("LengthZ", out value)) { return value; } else { return null; } } }

        /// <summary> [0, 0, 0]
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public EuclideanVector FirstSampleOffset { get { EuclideanVector value; if (TryGetValue("FirstSampleOffset", out value)) { return value; } else { return null; } } }

        /// <summary> Defines the indexing orientation of the samples on this tray type.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public IndexingOrientationOptions IndexingOrientation_Enum { get { return (IndexingOrientationOptions)Enum.Parse(typeof(IndexingOrientationOptions), this.IndexingOrientation.ToString()); } }
        /// <summary>
        /// IndexingOrientation_Enum converts the stored int to this enum by parsing its text. A
        /// stored 1 gives RowsDirectionX and a stored 2 gives ColumnsDirectionY. Any other number
        /// still parses, to an undefined enum value, without error. When IndexingOrientation is not
        /// set, the nullable's text is empty and Enum.Parse throws ArgumentException, so check
        /// IndexingOrientation for null before reading the enum form.
        /// </summary>
        public enum IndexingOrientationOptions
        {
            /// <summary>
            /// The numbers are the stored integers. Renumbering these members changes how every
            /// saved configuration is read.
            /// </summary>
            RowsDirectionX = 1,
            /// <summary>
            /// Stored value 2. It must stay distinct from RowsDirectionX's 1.
            /// </summary>
            ColumnsDirectionY = 2
        }

        /// <summary> Defines the indexing orientation of the samples on this tray type.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public int? IndexingOrientation { get { int value; if (TryGetValue("IndexingOrientation", out value)) { return value; } else { return null; } } }

        /// <summary> vertical distances of sample positions in indexing direction - defines where row x or column y label is found, e.g. slot span of 2 will hold odd rows
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public int? SlotSpan { get { int value; if (TryGetValue("SlotSpan", out value)) { return value; } else { return null; } } }

        /// <summary> Used for TeachIn checking
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public Quantity MaxVolume { get { Quantity value; if (TryGetValue("MaxVolume", out value)) { return value; } else { return null; } } }

        /// <summary> Used if needle penetration is enabled.Needle tip penetration speed into 
        /// sample carrier.
        /// Units: CMD units!
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public Quantity PenetrationSpeed { get { Quantity value; if (TryGetValue("PenetrationSpeed", out value)) { return value; } else { return null; } } }

        /// <summary> Used if needle penetration is enabled.Needle tip depenetration speed out
        /// of sample carrier.Units: CMD units!
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public Quantity DepenetrationSpeed { get { Quantity value; if (TryGetValue("DepenetrationSpeed", out value)) { return value; } else { return null; } } }

        /// <summary> Defines the nominal penetration depth above well bottom for needle
        /// tip.Units: CMD units!
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public Quantity DefNdlPenetrDepth { get { Quantity value; if (TryGetValue("DefNdlPenetrDepth", out value)) { return value; } else { return null; } } }

        /// <summary> Defines if tray does support bottom sensing.
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public bool? SupportsBottomSense { get { bool value; if (TryGetValue("SupportsBottomSense", out value)) { return value; } else { return null; } } }

        /// <summary> Defines if tray does have foils
        /// <para> Article in user's manual: WellPlateTypeRectangle Module </para> 
        /// </summary>
        public bool? HasFoil { get { bool value; if (TryGetValue("HasFoil", out value)) { return value; } else { return null; } } }
    }

    /// <summary>
    /// Registered as "WellPlateTypeCustomDescription" and also an IWellPlateType. Unlike the
    /// rectangle type it exposes no Rows, Columns, SlotSpan, FirstSampleOffset or indexing
    /// orientation. Code working through the common interface cannot rely on those being present
    /// here. As elsewhere, unset values return null and the documented false defaults for
    /// IsImmutable and IsEmbeddedResource are left to callers.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "WellPlateTypeCustomDescription")]
    public class WellPlateTypeCustom : DynamicModule, IWellPlateType
    {
        /// <summary>
        /// Internal, so only this assembly constructs custom well plate types.
        /// </summary>
        internal WellPlateTypeCustom() { }


        /// <summary>
        /// Must stay identical to the attribute's type name string.
        /// </summary>
        public static string TypeName { get { return "WellPlateTypeCustomDescription"; } }

        /// <summary>
        /// The [0] index throws if the attribute is removed from this class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return (typeof(WellPlateTypeCustom).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]) as DriverModelObjectAttribute; } }



        /// <summary> If true the tray type definition is immutable and cannot be changed by the user. Default if not set is false.
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public bool? IsImmutable { get { bool value; if (TryGetValue("IsImmutable", out value)) { return value; } else { return null; } } }

        /// <summary> If true the tray type definition is embedded into the resource section of the schedulers configuration file. Default if not set is false.
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public bool? IsEmbeddedResource { get { bool value; if (TryGetValue("IsEmbeddedResource", out value)) { return value; } else { return null; } } }

        /// <summary> The relative cavity depth below the WellPlate/Rack definition.
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public Quantity CavityDepth { get { Quantity value; if (TryGetValue("CavityDepth", out value)) { return value; } else { return null; } } }

        /// <summary> The cavity diameter.
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public Quantity CavityDiameter { get { Quantity value; if (TryGetValue("CavityDiameter", out value)) { return value; } else { return null; } } }

        /// <summary> The accumulated offset of corner of the sample carrier shape to the position origin.
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public EuclideanVector SlotOffset { get { EuclideanVector value; if (TryGetValue("SlotOffset", out value)) { return value; } else { return null; } } }

        /// <summary> vertical tolerance distance for teaching - used by system only
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public Quantity ZTolerance { get { Quantity value; if (TryGetValue("ZTolerance", out value)) { return value; } else { return null; } } }

        /// <summary> Used to define the well plate length in x direction.
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public Quantity LengthX { get { Quantity value; if (TryGetValue("LengthX", out value)) { return value; } else { return null; } } }

        /// <summary> Used to define the well plate length in y direction.
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public Quantity LengthY { get { Quantity value; if (TryGetValue("LengthY", out value)) { return value; } else { return null; } } }

        /// <summary> Used to define the well plate length in z direction.
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public Quantity LengthZ { get { Quantity value; if (TryGetValue("LengthZ", out value)) { return value; } else { return null; } } }

        /// <summary> Used for TeachIn checking
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public Quantity MaxVolume { get { Quantity value; if (TryGetValue("MaxVolume", out value)) { return value; } else { return null; } } }

        /// <summary> Used if needle penetration is enabled.Needle tip penetration speed into 
        /// sample carrier.
        /// Units: CMD units!
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public Quantity PenetrationSpeed { get { Quantity value; if (TryGetValue("PenetrationSpeed", out value)) { return value; } else { return null; } } }

        /// <summary> Used if needle penetration is enabled.Needle tip depenetration speed out
        /// of sample carrier.Units: CMD units!
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public Quantity DepenetrationSpeed { get { Quantity value; if (TryGetValue("DepenetrationSpeed", out value)) { return value; } else { return null; } } }

        /// <summary> Defines the nominal penetration depth above well bottom for needle
        /// tip.Units: CMD units!
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public Quantity DefNdlPenetrDepth { get { Quantity value; if (TryGetValue("DefNdlPenetrDepth", out value)) { return value; } else { return null; } } }

        /// <summary> Defines if tray does support bottom sensing.
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public bool? SupportsBottomSense { get { bool value; if (TryGetValue("SupportsBottomSense", out value)) { return value; } else { return null; } } }

        /// <summary> Defines if tray does have foils
        /// <para> Article in user's manual: WellPlateTypeCustom Module </para> 
        /// </summary>
        public bool? HasFoil { get { bool value; if (TryGetValue("HasFoil", out value)) { return value; } else { return null; } } }
    }

    /// <summary>
    /// Registered as "WellPlateCavityDescription". It holds one cavity's Index and Offset, read by
    /// key like the tray types. Index is int? and is null when not stored, so callers cannot assume
    /// a numbering start. This class is internal, unlike the tray types, so it is visible only
    /// inside this assembly.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "WellPlateCavityDescription")]
    internal class WellPlateCavity : DynamicModule
    {
        /// <summary>
        /// Only this assembly can create cavity definitions.
        /// </summary>
        internal WellPlateCavity() { }

        /// <summary>
        /// Must equal the attribute's name string.
        /// </summary>
        public static string TypeName { get { return "WellPlateCavityDescription"; } }

        /// <summary>
        /// Throws on [0] if the DriverModelObjectAttribute is missing from this class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return (typeof(WellPlateCavity).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]) as DriverModelObjectAttribute; } }



        /// <summary> If true the tray type definition is immutable and cannot be changed by the user. Default if not set is false.
        /// <para> Article in user's manual: WellPlateCavity Module </para> 
        /// </summary>
        public bool? IsImmutable { get { bool value; if (TryGetValue("IsImmutable", out value)) { return value; } else { return null; } } }

        /// <summary> If true the tray type definition is embedded into the resource section of the schedulers configuration file. Default if not set is false.
        /// <para> Article in user's manual: WellPlateCavity Module </para> 
        /// </summary>
        public bool? IsEmbeddedResource { get { bool value; if (TryGetValue("IsEmbeddedResource", out value)) { return value; } else { return null; } } }

        /// <summary> The index of the well defined in the WellPlateCavity module.
        /// <para> Article in user's manual: WellPlateCavity Module </para> 
        /// </summary>
        public int? Index { get { int value; if (TryGetValue("Index", out value)) { return value; } else { return null; } } }

        /// <summary> Position offset of cavity
        /// <para> Article in user's manual: WellPlateCavity Module </para> 
        /// </summary>
        public EuclideanVector Offset { get { EuclideanVector value; if (TryGetValue("Offset", out value)) { return value; } else { return null; } } }
    }

    /// <summary>
    /// Registered as "RackTypeRectangleDescription" and exposed as an IRackType. It mirrors the
    /// rectangle well plate layout properties. It adds PenetrationItemIndex, AlternateSampleOffset
    /// and UsesAdapter. All of these return null when unset. Whether a value is set or null is the
    /// only signal of presence, for example for PenetrationItemIndex, which AlternateSampleOffset's
    /// description depends on.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "RackTypeRectangleDescription")]
    public class RackTypeRectangle : DynamicModule, IRackType
    {
        /// <summary>
        /// Internal, so rack types are created only inside this assembly.
        /// </summary>
        internal RackTypeRectangle() { }


        /// <summary>
        /// Must match the attribute's type name string exactly.
        /// </summary>
        public static string TypeName { get { return "RackTypeRectangleDescription"; } }

        /// <summary>
        /// Depends on the attribute staying on the class, because [0] throws otherwise.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return (typeof(RackTypeRectangle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]) as DriverModelObjectAttribute; } }



        /// <summary> If true the tray type definition is immutable and cannot be changed by the user. Default if not set is false.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public bool? IsImmutable { get { bool value; if (TryGetValue("IsImmutable", out value)) { return value; } else { return null; } } }

        /// <summary> If true the tray type definition is embedded into the resource section of the schedulers configuration file. Default if not set is false.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public bool? IsEmbeddedResource { get { bool value; if (TryGetValue("IsEmbeddedResource", out value)) { return value; } else { return null; } } }

        /// <summary> The relative cavity depth below the WellPlate/Rack definition.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public Quantity CavityDepth { get { Quantity value; if (TryGetValue("CavityDepth", out value)) { return value; } else { return null; } } }

        /// <summary> The cavity diameter.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public Quantity CavityDiameter { get { Quantity value; if (TryGetValue("CavityDiameter", out value)) { return value; } else { return null; } } }

        /// <summary> The accumulated offset of corner of the sample carrier shape to the position origin.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public EuclideanVector SlotOffset { get { EuclideanVector value; if (TryGetValue("SlotOffset", out value)) { return value; } else { return null; } } }

        /// <summary> vertical tolerance distance for teaching - used by system only
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public Quantity ZTolerance { get { Quantity value; if (TryGetValue("ZTolerance", out value)) { return value; } else { return null; } } }

        /// <summary> total y dimension of rack = y direction - total offsets should not exceed this dimension
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public Quantity TotalRowLengthY { get { Quantity value; if (TryGetValue("TotalRowLengthY", out value)) { return value; } else { return null; } } }

        /// <summary> total x dimension of rack = x direction - total offsets should not exceed this dimension
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public Quantity TotalColumnLengthX { get { Quantity value; if (TryGetValue("TotalColumnLengthX", out value)) { return value; } else { return null; } } }

        /// <summary> The number of rows. ‘Required value’ for Module with version ‘200.2’ and greater.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public int? Rows { get { int value; if (TryGetValue("Rows", out value)) { return value; } else { return null; } } }

        /// <summary> The number of columns. ‘Required value’ for Module with version ‘200.2’ and greater.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public int? Columns { get { int value; if (TryGetValue("Columns", out value)) { return value; } else { return null; } } }

        /// <summary> Used to define the Rack length in x direction.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public Quantity LengthX { get { Quantity value; if (TryGetValue("LengthX", out value)) { return value; } else { return null; } } }

        /// <summary> Used to define the Rack length in y direction.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public Quantity LengthY { get { Quantity value; if (TryGetValue("LengthY", out value)) { return value; } else { return null; } } }

        /// <summary> Used to define the Rack length in z direction.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public Quantity LengthZ { get { Quantity value; if (TryGetValue("LengthZ", out value)) { return value; } else { return null; } } }

        /// <summary> [5, 5, 0]
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public EuclideanVector FirstSampleOffset { get { EuclideanVector value; if (TryGetValue("FirstSampleOffset", out value)) { return value; } else { return null; } } }

        /// <summary> Defines the indexing orientation of the samples on this tray type.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public IndexingOrientationOptions IndexingOrientation_Enum { get { return (IndexingOrientationOptions)Enum.Parse(typeof(IndexingOrientationOptions), this.IndexingOrientation.ToString()); } }
        /// <summary>
        /// This enum is separate from the one nested in WellPlateTypeRectangle, even though the
        /// members and numbers are identical. Values cannot be assigned between the two without a
        /// cast. IndexingOrientation_Enum parses the stored int's text, so it throws when
        /// IndexingOrientation is unset. An undefined number parses without error.
        /// </summary>
        public enum IndexingOrientationOptions
        {
            /// <summary>
            /// The number is the stored integer. Changing it alters how saved rack definitions are
            /// read.
            /// </summary>
            RowsDirectionX = 1,
            /// <summary>
            /// Stored value 2. It must stay distinct from RowsDirectionX.
            /// </summary>
            ColumnsDirectionY = 2
        }

        /// <summary> Defines the indexing orientation of the samples on this tray type.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public int? IndexingOrientation { get { int value; if (TryGetValue("IndexingOrientation", out value)) { return value; } else { return null; } } }

        /// <summary> vertical distances of sample positions in indexing direction - defines where row x or column y label is found, e.g. slot span of 2 will hold odd rows
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public int? SlotSpan { get { int value; if (TryGetValue("SlotSpan", out value)) { return value; } else { return null; } } }

        /// <summary> Defines for this tray type which sample type is utilized as the penetration sample design, e.g. of the shape of a bottle cap.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public int? PenetrationItemIndex { get { int value; if (TryGetValue("PenetrationItemIndex", out value)) { return value; } else { return null; } } }

        /// <summary> Used if PenetrationItemIndex is set.
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public EuclideanVector AlternateSampleOffset { get { EuclideanVector value; if (TryGetValue("AlternateSampleOffset", out value)) { return value; } else { return null; } } }

        /// <summary> Defines if tray does have an adapter
        /// <para> Article in user's manual: RackTypeRectangle Module </para> 
        /// </summary>
        public bool? UsesAdapter { get { bool value; if (TryGetValue("UsesAdapter", out value)) { return value; } else { return null; } } }
    }
}
