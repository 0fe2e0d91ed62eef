/*
 * Presents a gas-tool module's stored settings as read-only typed properties on top of
 * DirectModule: volume, length, needle and calibration data, reference points, locations, gauge
 * and syringe type. Each getter makes one TryGetValue call keyed by a string literal and returns
 * null when that call fails. Int and double values are widened to nullable, so an absent entry is
 * told apart from 0. NeedleGuideType_Enum derives its value afresh from NeedleGuideType on every
 * read. The class keeps no fields, so every access goes back through TryGetValue.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using System;

namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Module,
    "ToolGas2500Description")]
    public class ToolGas2500 : DirectModule, IToolGas
    {
        /// <summary>
        /// Internal, so only code inside this assembly can create the module. It sets nothing,
        /// since every value is read on demand through TryGetValue.
        /// </summary>
        internal ToolGas2500()
        {
        }

        public static string TypeName { get { return Metadata.Name; } }

        static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on each TypeName read. Index 0 exists because one
                // DriverModelObjectAttribute is declared on this class, and false keeps inherited
                // attributes out.
                return (typeof(ToolGas2500).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Each key literal must match the stored entry name exactly. A misspelled key makes the
        /// lookup fail, and the property reads as null with no error.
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

        public double? NeedleLength
        {
            get { if (this.TryGetValue<double>("NeedleLength", out var value)) { return value; } else { return null; } }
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

        public string Gauge
        {
            get { if (this.TryGetValue<string>("Gauge", out var value)) { return value; } else { return null; } }
        }

        public Quantity ScaleLength
        {
            get { if (this.TryGetValue<Quantity>("ScaleLength", out var value)) { return value; } else { return null; } }
        }

        public string PointStyle
        {
            get { if (this.TryGetValue<string>("PointStyle", out var value)) { return value; } else { return null; } }
        }

        /// <summary>
        /// Nested in this class, so it is a separate type from the same-named enums in the other
        /// tool classes. Passing a value between them needs an explicit cast even though the
        /// members match.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3
        }
        /// <summary>
        /// A null NeedleGuideType gives NotSpecified. An integer
        /// outside 0..3 does not throw; it becomes an unnamed enum value, e.g. 7 gives
        /// (NeedleGuideTypeOptions)7.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum { get { return NeedleGuideType.HasValue ? (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()) : NeedleGuideTypeOptions.NotSpecified; } }

        /// <summary>
        /// The raw integer behind NeedleGuideType_Enum. A stored 2, for instance, becomes "2"
        /// through ToString, and Enum.Parse maps that to Magn2mL.
        /// </summary>
        public int? NeedleGuideType
        {
            get { if (this.TryGetValue<int>("NeedleGuideType", out var value)) { return value; } else { return null; } }
        }

        /// <summary>
        /// Read as an IModuleReference rather than a string like Type and Gauge; null when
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
