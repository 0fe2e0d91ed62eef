namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    // <summary>
    /// Description of AdapterLiquidD8_65.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Description, "AdapterLiquidD8_65Description")]
    public class AdapterLiquidD8_65 : DynamicModule, IToolLiquid
    {
    /// <summary>
    /// Initializes a new instance of the <see cref="AdapterLiquidD8_65" /> class.
    /// </summary>
	internal AdapterLiquidD8_65() { }

    /// <summary>
    /// Gets the name of the object type.
    /// </summary>
    /// <value>The name of the type.</value>
    public static string TypeName
    {
        // Must match the name in the DriverModelObject attribute above.
        get { return "AdapterLiquidD8_65Description"; }
    }

    /// <summary>
    /// Gets the metadata of the object type.
    /// </summary>
    /// <value>The metadata.</value>
	private static DriverModelObjectAttribute Metadata
	{
		// Indexing [0] throws if the DriverModelObject attribute is removed from this class.
		get { return (DriverModelObjectAttribute)typeof(AdapterLiquidD8_65).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; }
	}


    /// <summary>
    /// Gets Volume. This parameter is of the form quantity.
    /// </summary>
    public Quantity Volume
    {
        get
        {
            Quantity v;
            if (TryGetValue("Volume", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets Length. This parameter is of the form quantity.
    /// </summary>
    public Quantity Length
    {
        get
        {
            Quantity v;
            if (TryGetValue("Length", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets Type. This parameter is of the form string.
    /// </summary>
    public string Type
    {
        get
        {
            string v;
            if (TryGetValue("Type", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets NeedleLength. This parameter is of the form quantity.
    /// </summary>
    public Quantity NeedleLength
    {
        get
        {
            Quantity v;
            if (TryGetValue("NeedleLength", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets Location. This parameter is of the form string.
    /// </summary>
    public string Location
    {
        get
        {
            string v;
            if (TryGetValue("Location", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets DisplayLocation. This parameter is of the form string.
    /// </summary>
    public string DisplayLocation
    {
        get
        {
            string v;
            if (TryGetValue("DisplayLocation", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets MountingPlateThickness. This parameter is of the form quantity.
    /// </summary>
    public Quantity MountingPlateThickness
    {
        get
        {
            Quantity v;
            if (TryGetValue("MountingPlateThickness", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets Gauge. This parameter is of the form string.
    /// </summary>
    public string Gauge
    {
        get
        {
            string v;
            if (TryGetValue("Gauge", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets ScaleLength. This parameter is of the form quantity.
    /// </summary>
    public Quantity ScaleLength
    {
        get
        {
            Quantity v;
            if (TryGetValue("ScaleLength", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets PointStyle. This parameter is of the form string.
    /// </summary>
    public string PointStyle
    {
        get
        {
            string v;
            if (TryGetValue("PointStyle", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets NeedleGuideType_Enum, of the type NeedleGuideTypeOptions
    /// </summary>
    public NeedleGuideTypeOptions NeedleGuideType_Enum
    {
        get
        {
            // Parses the decimal text of the nullable int. A missing setting gives NotSpecified.
            // Undefined numbers become unnamed values of
            // this class's own enum.
            return NeedleGuideType.HasValue ? (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()) : NeedleGuideTypeOptions.NotSpecified;
        }
    }
    /// <summary>
    /// Gets NeedleGuideType. This parameter is of the form enumint.
    /// </summary>
    public int? NeedleGuideType
    {
        get
        {
            int v;
            // Stored values are read against the nested enum below, where 1 to 4 have names. The
            // number 1003 used by the gripper tool has no name here.
            if (TryGetValue("NeedleGuideType", out v))
            {
                 return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets SyringeType. This parameter is of the form module_reference.
    /// </summary>
    public IModuleReference SyringeType
    {
        get
        {
            IModuleReference v;
            if (TryGetValue("SyringeType", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets InstrumentLength. This parameter is of the form quantity.
    /// </summary>
    public Quantity InstrumentLength
    {
        get
        {
            Quantity v;
            if (TryGetValue("InstrumentLength", out v))
            {
                return v;
            }
            return null;
        }
    }
    
    /// <summary>
    /// A separate type from the gripper tool's NeedleGuideTypeOptions. Only NotSpecified = 0 is
    /// common to both.
    /// </summary>
    public enum NeedleGuideTypeOptions
    {
        NotSpecified = 0,
        /// <summary>
        /// The stored integers map to these names, so renumbering changes how existing settings are
        /// interpreted.
        /// </summary>
        Magn10or20mL = 1,
        Magn2mL = 2,
        FoilCutter = 3,
        NonMagn2mL = 4,
    }}
}
