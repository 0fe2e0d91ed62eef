using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Description for <b>WashLiner</b>.
	/// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "WashLinerDescription")]
	public class WashLiner : DynamicModule, Telbezo.Palplus.Integration.Driver.Modules.IWashLiner, IMoveTarget, IWashSource, ITeachTarget, IModule, IModuleReference, ICapability
	{
		/// <summary>
		/// Only code in this assembly can create an instance, so callers get washliners from the
		/// driver rather than constructing them.
		/// </summary>
		internal WashLiner()
		{
		}

		/// <summary>
		/// Gets the type name of the class which is used in the configuration.
		/// </summary>
		public static string TypeName
		{
			// This string has to stay equal to the name passed to DriverModelObject above, since
			// both identify the same configuration type.
			get
			{
                return "WashLinerDescription";
			}
		}

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] depends on the DriverModelObject attribute being present on this
                // class; without it the lookup throws instead of returning null.
                return typeof(WashLiner).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

		                                /// <summary>
		/// Gets the value of property <b>MaxIndex</b>.
		/// </summary>
		public int? MaxIndex  {  
		    get  
		    {
                int value;
                // The key string is the property name in the dynamic store and must match the
                // configuration spelling exactly. When the key is missing or holds no int, the
                // getter returns null rather than 0.
                if (TryGetValue<int>("MaxIndex", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>MaxFlowRate</b>.
		/// </summary>
		public Quantity MaxFlowRate  {  
		    get  
		    {
                // Reference-typed values also report "not set" as null, so callers must null-check
                // before using the quantity.
                Quantity value;if (TryGetValue<Quantity>("MaxFlowRate", out value))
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
		                                /// <summary>
		/// Gets the value of property <b>PreRinseLiner</b>.
		/// </summary>
		public int? PreRinseLiner  {  
		    get  
		    {
                int value;
                // Read as a plain int with no range check here, so any stored count passes through
                // unchanged.
                if (TryGetValue<int>("PreRinseLiner", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>PostRinseLiner</b>.
		/// </summary>
		public int? PostRinseLiner  {  
		    get  
		    {
                int value;
                if (TryGetValue<int>("PostRinseLiner", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		
	}
}
