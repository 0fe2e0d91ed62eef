/*
 * Exposes a driver module that only code in this assembly can create. Its type name is read from
 * the DriverModelObject attribute on the class, and MaxIndex is looked up by key among the
 * module's values.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Injection;
using Telbezo.Palplus.Integration.Driver.Implementation.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Entities.Job;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.TypeConversion;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
	#pragma warning disable 1591

    /// <summary>
    /// The MheAdapter object represents an instance of an MHE Adapter
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Type, "MheAdapterDescription")]
    public class MheAdapter : DirectModule, IToolAdapter
    {
        internal MheAdapter() { }

    	#region static accessors

        /// <summary>
        /// device specific type name of MheAdapter
        /// </summary>
        public static string TypeName { get { return Metadata.Name; } }

        /// <summary>
        /// Only an attribute declared directly on this class counts, because inherit is false.
        /// Reflection runs again on every access, and if the attribute is missing, indexing [0]
        /// throws.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(MheAdapter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        #endregion

        
        public int? MaxIndex
        {
        	get {
        		int val; 
        		// A failed lookup returns null rather than 0, so an absent MaxIndex stays
        		// distinguishable from a real zero.
        		if (this.TryGetValue("MaxIndex", out val)) return val;  
        		return null;
        	}
        }
    }
}
