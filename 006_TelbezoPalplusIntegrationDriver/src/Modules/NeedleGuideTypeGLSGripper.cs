namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    // <summary>
    /// Description of NeedleGuideTypeGLSGripper.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Description, "NeedleGuideTypeGLSGripperDescription")]
    public class NeedleGuideTypeGLSGripper : DynamicModule
    {
    /// <summary>
    /// Initializes a new instance of the <see cref="NeedleGuideTypeGLSGripper" /> class.
    /// </summary>
	internal NeedleGuideTypeGLSGripper() { }

    /// <summary>
    /// Gets the name of the object type.
    /// </summary>
    /// <value>The name of the type.</value>
    public static string TypeName
    {
        // Must match the name in the DriverModelObject attribute above.
        get { return "NeedleGuideTypeGLSGripperDescription"; }
    }

    /// <summary>
    /// Gets the metadata of the object type.
    /// </summary>
    /// <value>The metadata.</value>
	private static DriverModelObjectAttribute Metadata
	{
		// Indexing [0] throws if the DriverModelObject attribute is removed from this class.
		get { return (DriverModelObjectAttribute)typeof(NeedleGuideTypeGLSGripper).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; }
	}



    /// <summary>
    /// Gets Id. This parameter is of the form int.
    /// </summary>
    public int? Id
    {
        get
        {
            int v;
            // Returns null when absent, so a missing Id is not taken as 0.
            if (TryGetValue("Id", out v))
            {
                 return v;
            }
            return null;
        }
    }
    /// <summary>
    /// Gets Offset. This parameter is of the form euclidean_vector.
    /// </summary>
    public EuclideanVector Offset
    {
        get
        {
            EuclideanVector v;
            // A missing offset vector comes back as null, not as a zero vector.
            if (TryGetValue("Offset", out v))
            {
                return v;
            }
            return null;
        }
    }

    }
}
