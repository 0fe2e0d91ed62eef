namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    // <summary>
    /// Description of LinerType.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Description, "LinerTypeDescription")]
    public class LinerType : DynamicModule
    {
    /// <summary>
    /// Initializes a new instance of the <see cref="LinerType" /> class.
    /// </summary>
	internal LinerType() { }

    /// <summary>
    /// Gets the name of the object type.
    /// </summary>
    /// <value>The name of the type.</value>
    public static string TypeName
    {
        // This string must stay equal to the name given in the DriverModelObject attribute on this
        // class, since both identify the same description type.
        get { return "LinerTypeDescription"; }
    }

    /// <summary>
    /// Gets the metadata of the object type.
    /// </summary>
    /// <value>The metadata.</value>
	private static DriverModelObjectAttribute Metadata
	{
		// Reads the DriverModelObject attribute declared on this class only, because inherit is
		// false. Indexing [0] throws IndexOutOfRangeException if that attribute is ever removed
		// from the class.
		get { return (DriverModelObjectAttribute)typeof(LinerType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; }
	}



    /// <summary>
    /// Gets IsImmutable. This parameter is of the form boolean.
    /// </summary>
    public bool? IsImmutable
    {
        get
        {
            // Each getter looks up the setting by its exact key string, so renaming the property
            // alone does not change which setting is read.
            bool v;
            if (TryGetValue("IsImmutable", out v))
            {
                 return v;
            }
            // Returns null rather than false when the setting is absent, so callers can tell a
            // missing flag from one set to false.
            return null;
        }
    }
    /// <summary>
    /// Gets IsEmbeddedResource. This parameter is of the form boolean.
    /// </summary>
    public bool? IsEmbeddedResource
    {
        get
        {
            bool v;
            if (TryGetValue("IsEmbeddedResource", out v))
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
            // A missing quantity comes back as null, so callers must check before using its value.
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
    /// Gets AnchorOffset. This parameter is of the form quantity.
    /// </summary>
    public Quantity AnchorOffset
    {
        get
        {
            Quantity v;
            if (TryGetValue("AnchorOffset", out v))
            {
                return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets DisposeInWasteContainer. This parameter is of the form boolean.
    /// </summary>
    public bool? DisposeInWasteContainer
    {
        get
        {
            bool v;
            if (TryGetValue("DisposeInWasteContainer", out v))
            {
                 return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets AttachmentSpecifier. This parameter is of the form int.
    /// </summary>
    public int? AttachmentSpecifier
    {
        get
        {
            int v;
            // Returns null when the setting is absent, so a missing specifier is never confused
            // with 0.
            if (TryGetValue("AttachmentSpecifier", out v))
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
            // The default and maximum penetration depths are read independently, and nothing here
            // checks that the default stays within the maximum.
            if (TryGetValue("DefNdlPenetrDepth", out v))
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

    }
}
