using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Description for <b>PassiveWashLiner</b>.
	/// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "PassiveWashLinerDescription")]
	public class PassiveWashLiner : DynamicModule, IMoveTarget, IWashSource, IModule, IModuleReference, ICapability
	{
		/// <summary>
		/// Only code in this assembly can create an instance.
		/// </summary>
		internal PassiveWashLiner()
		{
		}

		/// <summary>
		/// Gets the type name of the class which is used in the configuration.
		/// </summary>
		public static string TypeName
		{
			// This must match the name in the DriverModelObject attribute on this class.
			get
			{
                return "PassiveWashLinerDescription";
			}
		}

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] requires the DriverModelObject attribute; removing it makes this
                // throw.
                return typeof(PassiveWashLiner).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

		                                /// <summary>
		/// Gets the value of property <b>MaxIndex</b>.
		/// </summary>
		public int? MaxIndex  {  
		    get  
		    {
                int value;
                // A missing or non-int "MaxIndex" entry yields null, not 0.
                if (TryGetValue<int>("MaxIndex", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>Index</b>.
		/// </summary>
		public int? Index  {  
		    get  
		    {
                int value;
                if (TryGetValue<int>("Index", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>VoidDistance</b>.
		/// </summary>
		public Quantity VoidDistance  {  
		    get  
		    {
                // Every Quantity getter here returns null when its key is absent, so a null value
                // means "not configured" rather than zero.
                Quantity value;if (TryGetValue<Quantity>("VoidDistance", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>Volume</b>.
		/// </summary>
		public Quantity Volume  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("Volume", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>ZTolerance</b>.
		/// </summary>
		public Quantity ZTolerance  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("ZTolerance", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>PenetrationSpeed</b>.
		/// </summary>
		public Quantity PenetrationSpeed  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("PenetrationSpeed", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>DepenetrationSpeed</b>.
		/// </summary>
		public Quantity DepenetrationSpeed  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("DepenetrationSpeed", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>MaxNdlPenetrDepth</b>.
		/// </summary>
		public Quantity MaxNdlPenetrDepth  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("MaxNdlPenetrDepth", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>DefNdlPenetrDepth</b>.
		/// </summary>
		public Quantity DefNdlPenetrDepth  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("DefNdlPenetrDepth", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		
	}
}
