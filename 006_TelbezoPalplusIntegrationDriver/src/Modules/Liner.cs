namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    // <summary>
    /// Description of Liner.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Description, "LinerDescription")]
    public class Liner : DynamicModule, IVolatileObject, IAttachable, IMoveTarget, ILiner, ITeachTarget
    {
    /// <summary>
    /// Initializes a new instance of the <see cref="Liner" /> class.
    /// </summary>
	internal Liner() { }

    /// <summary>
    /// Gets the name of the object type.
    /// </summary>
    /// <value>The name of the type.</value>
    public static string TypeName
    {
        // Must match the name in the DriverModelObject attribute above.
        get { return "LinerDescription"; }
    }

    /// <summary>
    /// Gets the metadata of the object type.
    /// </summary>
    /// <value>The metadata.</value>
	private static DriverModelObjectAttribute Metadata
	{
		// The attribute lookup does not inherit, and [0] throws if the attribute is missing from
		// this class.
		get { return (DriverModelObjectAttribute)typeof(Liner).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; }
	}




    /// <summary>
    /// Gets MaxIndex. This parameter is of the form int.
    /// </summary>
    public int? MaxIndex
    {
        get
        {
            int v;
            // Returns null when the setting is absent, so an unset MaxIndex is kept apart from 0.
            if (TryGetValue("MaxIndex", out v))
            {
                 return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets Diameter. This parameter is of the form quantity.
    /// </summary>
    public Quantity Diameter
    {
        get
        {
            Quantity v;
            if (TryGetValue("Diameter", out v))
            {
                return v;
            }
            // Settings that also exist on LinerType are read from this module's own values, not
            // from the referenced LinerType.
            return null;
        }
    }
    /// <summary>
    /// Gets Height. This parameter is of the form quantity.
    /// </summary>
    public Quantity Height
    {
        get
        {
            Quantity v;
            if (TryGetValue("Height", out v))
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
    /// Gets ZTolerance. This parameter is of the form quantity.
    /// </summary>
    public Quantity ZTolerance
    {
        get
        {
            Quantity v;
            if (TryGetValue("ZTolerance", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets MaxNdlPenetrDepth. This parameter is of the form quantity.
    /// </summary>
    public Quantity MaxNdlPenetrDepth
    {
        get
        {
            Quantity v;
            if (TryGetValue("MaxNdlPenetrDepth", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets DefNdlPenetrDepth. This parameter is of the form quantity.
    /// </summary>
    public Quantity DefNdlPenetrDepth
    {
        get
        {
            Quantity v;
            if (TryGetValue("DefNdlPenetrDepth", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets PenetrationSpeed. This parameter is of the form quantity.
    /// </summary>
    public Quantity PenetrationSpeed
    {
        get
        {
            Quantity v;
            if (TryGetValue("PenetrationSpeed", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets DepenetrationSpeed. This parameter is of the form quantity.
    /// </summary>
    public Quantity DepenetrationSpeed
    {
        get
        {
            Quantity v;
            if (TryGetValue("DepenetrationSpeed", out v))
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
            // Returns the reference as stored and does not resolve it to a LinerType instance.
            // Null means no liner type is set.
            if (TryGetValue("LinerType", out v))
            {
                return v;
            }
            return null;
        }
    }

    }
}
