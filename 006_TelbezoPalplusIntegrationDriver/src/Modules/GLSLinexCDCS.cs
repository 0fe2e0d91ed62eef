namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    // <summary>
    /// Description of GLSLinexCDCS.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Description, "GLSLinexCDCSDescription")]
    public class GLSLinexCDCS : DynamicModule, ITeachTarget, IObjectContainer, IMoveTarget
    {
    /// <summary>
    /// Initializes a new instance of the <see cref="GLSLinexCDCS" /> class.
    /// </summary>
	internal GLSLinexCDCS() { }

    /// <summary>
    /// Gets the name of the object type.
    /// </summary>
    /// <value>The name of the type.</value>
    public static string TypeName
    {
        // Must match the name in the DriverModelObject attribute above.
        get { return "GLSLinexCDCSDescription"; }
    }

    /// <summary>
    /// Gets the metadata of the object type.
    /// </summary>
    /// <value>The metadata.</value>
	private static DriverModelObjectAttribute Metadata
	{
		// The attribute lookup does not inherit, and [0] throws if the attribute is missing.
		get { return (DriverModelObjectAttribute)typeof(GLSLinexCDCS).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; }
	}


    /// <summary>
    /// Gets MaxIndex. This parameter is of the form int.
    /// </summary>
    public int? MaxIndex
    {
        get
        {
            int v;
            if (TryGetValue("MaxIndex", out v))
            {
                 return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets LinerType. This parameter is of the form module_reference.
    /// </summary>
    public IModuleReference LinerType
    {
        get
        {
            IModuleReference v;
            if (TryGetValue("LinerType", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets DecapSeqSignal. This parameter is of the form module_reference.
    /// </summary>
    public IModuleReference DecapSeqSignal
    {
        get
        {
            IModuleReference v;
            // The decap and cap signals are separate references, and each returns null when its
            // own key is unset.
            if (TryGetValue("DecapSeqSignal", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets CapSeqSignal. This parameter is of the form module_reference.
    /// </summary>
    public IModuleReference CapSeqSignal
    {
        get
        {
            IModuleReference v;
            if (TryGetValue("CapSeqSignal", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets ReadySignal. This parameter is of the form module_reference.
    /// </summary>
    public IModuleReference ReadySignal
    {
        get
        {
            IModuleReference v;
            // This is a reference to the signal module, not its state. Use Ready for the boolean
            // state.
            if (TryGetValue("ReadySignal", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets Ready. This parameter is of the form boolean.
    /// </summary>
    public bool? Ready
    {
        get
        {
            bool v;
            // Returns null rather than false when the Ready setting is missing.
            if (TryGetValue("Ready", out v))
            {
                 return v;
            }
            return null;
        }
    }

    }
}
