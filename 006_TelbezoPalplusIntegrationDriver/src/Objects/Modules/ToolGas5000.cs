/*
 * Gives read-only, typed access to the settings of a gas tool module held by DirectModule:
 * dimensions, needle and calibration values, reference points, locations, gauge, point style and
 * the referenced syringe type. Every property is a single TryGetValue lookup under a fixed string
 * key, and a failed lookup comes back as null. Int and double results are returned as nullable for
 * the same reason. The integer needle guide code is also exposed through the nested
 * NeedleGuideTypeOptions enum, recomputed on each read. No state is held in the class itself.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using System;

namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Module,
    "ToolGas5000Description")]
    public class ToolGas5000 : DirectModule, IToolGas
    {
        /// <summary>
        /// Internal, so instances come only from code inside this assembly. Nothing is initialised
        /// here because values are read on demand.
        /// </summary>
        internal ToolGas5000()
        {
        }

        public static string TypeName { get { return Metadata.Name; } }

        static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Looked up by reflection on each TypeName read. The [0] index cannot be out of
                // range, since one DriverModelObjectAttribute is declared directly on this class.
                return (typeof(ToolGas5000).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Key strings are matched as written. A changed or misspelled literal makes the lookup
        /// fail, and the property quietly returns null instead of throwing.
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
        /// This enum belongs to ToolGas5000 alone. ToolGas5000.NeedleGuideTypeOptions and the
        /// same-named enums of the other tools are distinct types, so their values need a cast to
        /// pass between them.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3
        }
        /// <summary>
        /// Returns NotSpecified when NeedleGuideType is null. An integer with no name,
        /// e.g. 5, parses to (NeedleGuideTypeOptions)5 without error.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum { get { return NeedleGuideType.HasValue ? (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()) : NeedleGuideTypeOptions.NotSpecified; } }

        /// <summary>
        /// Source for NeedleGuideType_Enum: a stored 1 is formatted as "1" and parsed to
        /// Magn10or20mL.
        /// </summary>
        public int? NeedleGuideType
        {
            get { if (this.TryGetValue<int>("NeedleGuideType", out var value)) { return value; } else { return null; } }
        }

        /// <summary>
        /// Unlike the string-valued Type and Gauge, this entry is read as an IModuleReference. It
        /// is null if TryGetValue fails.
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
