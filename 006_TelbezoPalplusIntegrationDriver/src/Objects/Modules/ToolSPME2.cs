/*
 * Maps a second fiber tool module's stored entries onto read-only typed properties over
 * DirectModule. These cover size, fiber length, alignment and exposure direction, calibration
 * vectors and reference points, locations, penetration depth, gauge, fiber type and the referenced
 * syringe type. Every getter performs one TryGetValue lookup with a literal key, and a failed
 * lookup yields null. Numeric entries come back as int? or double?, so absence is not confused
 * with 0. The needle guide code is also offered as the nested NeedleGuideTypeOptions enum, rebuilt
 * from the integer on each access.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using System;

namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Module,
    "ToolSPME2Description")]
    public class ToolSPME2 : DirectModule, IToolFiber
    {
        /// <summary>
        /// Internal, so only this assembly can construct a ToolSPME2. No fields are set, because
        /// all values are fetched on demand.
        /// </summary>
        internal ToolSPME2()
        {
        }

        public static string TypeName { get { return Metadata.Name; } }

        static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reflection is repeated on every TypeName read. The [0] index is safe from range
                // errors because a single DriverModelObjectAttribute is declared directly on this
                // class.
                return (typeof(ToolSPME2).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// The lookup key must match the stored entry name exactly. Any mismatch makes TryGetValue
        /// fail, and the property returns null rather than raising an error.
        /// </summary>
        public Quantity Volume
        {
            get { if (this.TryGetValue<Quantity>("Volume", out var value)) { return value; } else { return null; } }
        }

        public Quantity Length
        {
            get { if (this.TryGetValue<Quantity>("Length", out var value)) { return value; } else { return null; } }
        }

        public string Type
        {
            get { if (this.TryGetValue<string>("Type", out var value)) { return value; } else { return null; } }
        }

        public double? FiberLength
        {
            get { if (this.TryGetValue<double>("FiberLength", out var value)) { return value; } else { return null; } }
        }

        public double? StandbyPositionOffset
        {
            get { if (this.TryGetValue<double>("StandbyPositionOffset", out var value)) { return value; } else { return null; } }
        }

        public double? FiberAlignmentLeftHead
        {
            get { if (this.TryGetValue<double>("FiberAlignmentLeftHead", out var value)) { return value; } else { return null; } }
        }

        public double? FiberAlignmentRightHead
        {
            get { if (this.TryGetValue<double>("FiberAlignmentRightHead", out var value)) { return value; } else { return null; } }
        }

        /// <summary>
        /// Returned as int?, so a missing entry is null, not 0. The code is passed on as a bare
        /// number with no enum mapping.
        /// </summary>
        public int? FiberExposureDirection
        {
            get { if (this.TryGetValue<int>("FiberExposureDirection", out var value)) { return value; } else { return null; } }
        }

        public EuclideanVector CalibrationLeftHead
        {
            get { if (this.TryGetValue<EuclideanVector>("CalibrationLeftHead", out var value)) { return value; } else { return null; } }
        }

        public EuclideanVector CalibrationRightHead
        {
            get { if (this.TryGetValue<EuclideanVector>("CalibrationRightHead", out var value)) { return value; } else { return null; } }
        }

        public int? ReferencePointIdLeftHead
        {
            get { if (this.TryGetValue<int>("ReferencePointIdLeftHead", out var value)) { return value; } else { return null; } }
        }

        public int? ReferencePointIdRightHead
        {
            get { if (this.TryGetValue<int>("ReferencePointIdRightHead", out var value)) { return value; } else { return null; } }
        }

        public string Location
        {
            get { if (this.TryGetValue<string>("Location", out var value)) { return value; } else { return null; } }
        }

        public string DisplayLocation
        {
            get { if (this.TryGetValue<string>("DisplayLocation", out var value)) { return value; } else { return null; } }
        }

        public Quantity MountingPlateThickness
        {
            get { if (this.TryGetValue<Quantity>("MountingPlateThickness", out var value)) { return value; } else { return null; } }
        }

        public int? ToolMapId
        {
            get { if (this.TryGetValue<int>("ToolMapId", out var value)) { return value; } else { return null; } }
        }

        public Quantity NeedlePenetrationDepth
        {
            get { if (this.TryGetValue<Quantity>("NeedlePenetrationDepth", out var value)) { return value; } else { return null; } }
        }

        public string Gauge
        {
            get { if (this.TryGetValue<string>("Gauge", out var value)) { return value; } else { return null; } }
        }

        public string FiberType
        {
            get { if (this.TryGetValue<string>("FiberType", out var value)) { return value; } else { return null; } }
        }

        /// <summary>
        /// Declared inside ToolSPME2, so it is a separate type from the same-named enums of the
        /// other tools. Converting between them needs a cast even though the values line up.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3
        }
        /// <summary>
        /// Turns NeedleGuideType into its string form and parses that back as the enum, re-reading
        /// the entry on each call. For example, a stored 1 gives "1" and then Magn10or20mL, and an
        /// unnamed number like 6 parses to (NeedleGuideTypeOptions)6 without throwing.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum { get { return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()); } }

        public int? NeedleGuideType
        {
            get { if (this.TryGetValue<int>("NeedleGuideType", out var value)) { return value; } else { return null; } }
        }

        /// <summary>
        /// The entry is read as an IModuleReference, not as a string like Type or FiberType. It is
        /// null when TryGetValue fails.
        /// </summary>
        public IModuleReference SyringeType
        {
            get
            {
                if (this.TryGetValue<IModuleReference>("SyringeType", out var value)) { return value; }
                else { return null; }
            }
        }
    }
}
