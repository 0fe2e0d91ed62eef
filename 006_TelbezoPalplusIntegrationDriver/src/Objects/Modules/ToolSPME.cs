/*
 * Exposes the stored configuration of a fiber tool module as read-only typed properties on
 * DirectModule. These cover volume and length, fiber length, alignment, exposure direction and
 * type, calibration vectors, reference points, locations, penetration depth, gauge and syringe
 * type. Each getter is one TryGetValue call under a literal key and returns null when the call
 * fails. Int and double values are widened to nullable, so a missing entry stays distinct from 0.
 * NeedleGuideType_Enum turns the integer needle guide code into the nested enum on every read.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using System;

namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Module,
    "ToolSPMEDescription")]
    public class ToolSPME : DirectModule, IToolFiber
    {
        /// <summary>
        /// Internal, so modules of this type are created only inside this assembly. It sets no
        /// state.
        /// </summary>
        internal ToolSPME()
        {
        }

        public static string TypeName { get { return Metadata.Name; } }

        static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Runs reflection on each TypeName read. Index 0 is in range because exactly one
                // DriverModelObjectAttribute is declared here, and false excludes inherited
                // attributes.
                return (typeof(ToolSPME).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Key literals must match the stored entry names exactly. A misspelled key makes
        /// TryGetValue fail, and the property returns null without an error.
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
        /// An integer code read as int?, so a missing entry gives null rather than 0. Unlike
        /// NeedleGuideType, its values are not mapped to an enum here.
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
        /// Nested in ToolSPME, so it is its own type, distinct from the identically named enums in
        /// the other tool classes. Moving a value between them needs an explicit cast.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3
        }
        /// <summary>
        /// Formats NeedleGuideType as text and parses it back into the enum, reading the stored
        /// entry again each time. A stored 3 becomes "3" and then FoilCutter, while a number with
        /// no named member, such as 9, parses to (NeedleGuideTypeOptions)9 without error.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum { get { return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()); } }

        public int? NeedleGuideType
        {
            get { if (this.TryGetValue<int>("NeedleGuideType", out var value)) { return value; } else { return null; } }
        }

        /// <summary>
        /// Read as an IModuleReference rather than a plain value such as a string; null when
        /// TryGetValue reports failure.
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
