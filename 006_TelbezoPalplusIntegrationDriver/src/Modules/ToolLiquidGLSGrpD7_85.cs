namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    // <summary>
    /// Description of ToolLiquidGLSGrpD7_85.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Description, "ToolLiquidGLSGrpD7_85Description")]
    public class ToolLiquidGLSGrpD7_85 : DynamicModule, IToolGLSGripper
    {
    /// <summary>
    /// Initializes a new instance of the <see cref="ToolLiquidGLSGrpD7_85" /> class.
    /// </summary>
	internal ToolLiquidGLSGrpD7_85() { }

    /// <summary>
    /// Gets the name of the object type.
    /// </summary>
    /// <value>The name of the type.</value>
    public static string TypeName
    {
        // Must match the name in the DriverModelObject attribute above.
        get { return "ToolLiquidGLSGrpD7_85Description"; }
    }

    /// <summary>
    /// Gets the metadata of the object type.
    /// </summary>
    /// <value>The metadata.</value>
	private static DriverModelObjectAttribute Metadata
	{
		// Reads only this class's own attribute. Indexing [0] throws if the attribute is removed.
		get { return (DriverModelObjectAttribute)typeof(ToolLiquidGLSGrpD7_85).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; }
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
    /// Gets CalibrationLeftHead. This parameter is of the form euclidean_vector.
    /// </summary>
    public EuclideanVector CalibrationLeftHead
    {
        get
        {
            EuclideanVector v;
            // The left and right head calibrations are stored under separate keys, and each
            // returns null when its own key is missing.
            if (TryGetValue("CalibrationLeftHead", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets CalibrationRightHead. This parameter is of the form euclidean_vector.
    /// </summary>
    public EuclideanVector CalibrationRightHead
    {
        get
        {
            EuclideanVector v;
            if (TryGetValue("CalibrationRightHead", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets ReferencePointIdLeftHead. This parameter is of the form int.
    /// </summary>
    public int? ReferencePointIdLeftHead
    {
        get
        {
            int v;
            // Returns null when absent, so a missing reference point id is not mistaken for id 0.
            if (TryGetValue("ReferencePointIdLeftHead", out v))
            {
                 return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets ReferencePointIdRightHead. This parameter is of the form int.
    /// </summary>
    public int? ReferencePointIdRightHead
    {
        get
        {
            int v;
            if (TryGetValue("ReferencePointIdRightHead", out v))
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
    /// Gets ToolMapId. This parameter is of the form int.
    /// </summary>
    public int? ToolMapId
    {
        get
        {
            int v;
            // Returns null rather than 0 when the tool map id is not set.
            if (TryGetValue("ToolMapId", out v))
            {
                 return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets CouplingCount. This parameter is of the form int.
    /// </summary>
    public int? CouplingCount
    {
        get
        {
            int v;
            if (TryGetValue("CouplingCount", out v))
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
            // Converts the nullable int to its decimal text and parses that text by number. If the
            // setting is missing, the text is empty and Enum.Parse throws ArgumentException. A
            // number with no named member, such as 5, parses without error into an unnamed enum
            // value.
            return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString());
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
            // The stored integer must use the values of the nested NeedleGuideTypeOptions enum
            // below, for example 1003 for Gripper.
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
    /// Gets ControlSignal. This parameter is of the form module_reference.
    /// </summary>
    public IModuleReference ControlSignal
    {
        get
        {
            IModuleReference v;
            if (TryGetValue("ControlSignal", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets Status_Enum, of the type StatusOptions
    /// </summary>
    public StatusOptions Status_Enum
    {
        get
        {
            // Behaves like NeedleGuideType_Enum: a missing Status throws ArgumentException, and an
            // undefined number gives an unnamed StatusOptions value.
            return (StatusOptions)Enum.Parse(typeof(StatusOptions), Status.ToString());
        }
    }
    /// <summary>
    /// Gets Status. This parameter is of the form enumint.
    /// </summary>
    public int? Status
    {
        get
        {
            int v;
            // Stored values are expected to be 0, 1 or 2, matching StatusOptions.
            if (TryGetValue("Status", out v))
            {
                 return v;
            }
            return null;
        }
    }
    
    /// <summary>
    /// Nested in this class, so it is a different type from the NeedleGuideTypeOptions nested in
    /// other modules, even though some names are shared.
    /// </summary>
    public enum NeedleGuideTypeOptions
    {
        NotSpecified = 0,
        /// <summary>
        /// The numeric value is what gets stored and parsed, so changing 1003 changes how existing
        /// settings are read.
        /// </summary>
        Gripper = 1003,
    }
    /// <summary>
    /// The numbers 0, 1 and 2 map stored Status integers to names, so they must not be renumbered.
    /// </summary>
    public enum StatusOptions
    {
        Unknown = 0,
        Release = 1,
        Grip = 2,
    }}
}
