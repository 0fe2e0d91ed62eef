using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Description for <b>WasteContainer</b>.
	/// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "WasteContainerDescription")]
	public class WasteContainer : DynamicModule, ITeachTarget, IVialContainer, IObjectContainer, IMoveTarget, IModule, IModuleReference, ICapability
	{
		/// <summary>
		/// Only code in this assembly can create an instance.
		/// </summary>
		internal WasteContainer()
		{
		}

		/// <summary>
		/// Gets the type name of the class which is used in the configuration.
		/// </summary>
		public static string TypeName
		{
			// This must stay identical to the name in the DriverModelObject attribute.
			get
			{
                return "WasteContainerDescription";
			}
		}

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] throws if the DriverModelObject attribute is removed from this
                // class.
                return typeof(WasteContainer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

		                                /// <summary>
		/// Gets the value of property <b>MaxIndex</b>.
		/// </summary>
		public int? MaxIndex  {  
		    get  
		    {
                int value;
                // This is the only value this module reads; it is null when the store has no int
                // under "MaxIndex".
                if (TryGetValue<int>("MaxIndex", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		
	}
}
