namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    // <summary>
    /// Description of GLSLinexInjector.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Description, "GLSLinexInjectorDescription")]
    public class GLSLinexInjector : DynamicModule, ILinerInjector
    {
    /// <summary>
    /// Initializes a new instance of the <see cref="GLSLinexInjector" /> class.
    /// </summary>
	internal GLSLinexInjector() { }

    /// <summary>
    /// Gets the name of the object type.
    /// </summary>
    /// <value>The name of the type.</value>
    public static string TypeName
    {
        // Must match the name in the DriverModelObject attribute above.
        get { return "GLSLinexInjectorDescription"; }
    }

    /// <summary>
    /// Gets the metadata of the object type.
    /// </summary>
    /// <value>The metadata.</value>
	private static DriverModelObjectAttribute Metadata
	{
		// The lookup does not inherit, and [0] throws if this class loses its attribute.
		get { return (DriverModelObjectAttribute)typeof(GLSLinexInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; }
	}




    /// <summary>
    /// Gets MaxIndex. This parameter is of the form int.
    /// </summary>
    public int? MaxIndex
    {
        get
        {
            int v;
            // Returns null when absent, kept apart from an index of 0.
            if (TryGetValue("MaxIndex", out v))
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
    /// Gets PositionTolerance. This parameter is of the form quantity.
    /// </summary>
    public Quantity PositionTolerance
    {
        get
        {
            Quantity v;
            if (TryGetValue("PositionTolerance", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets MinNdlPenetrDepth. This parameter is of the form quantity.
    /// </summary>
    public Quantity MinNdlPenetrDepth
    {
        get
        {
            Quantity v;
            // This minimum depth is read on its own, and nothing here compares it with the depths
            // on the liner or its type.
            if (TryGetValue("MinNdlPenetrDepth", out v))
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
            // Returns the stored reference as it is, without resolving it. Null means no liner
            // type is set.
            if (TryGetValue("LinerType", out v))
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
    /// Gets LinerOffset. This parameter is of the form quantity.
    /// </summary>
    public Quantity LinerOffset
    {
        get
        {
            Quantity v;
            if (TryGetValue("LinerOffset", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets UseSafetyDistance. This parameter is of the form boolean.
    /// </summary>
    public bool? UseSafetyDistance
    {
        get
        {
            bool v;
            // Returns null when the setting is absent, so callers must decide what to do in that
            // case instead of assuming false.
            if (TryGetValue("UseSafetyDistance", out v))
            {
                 return v;
            }
            return null;
        }
    }

    }
}
