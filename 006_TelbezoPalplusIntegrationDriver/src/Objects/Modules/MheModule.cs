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
    /// Maintenance only: This module is used during the MHE maintenance. Powers a MHE for maintenance operations. If a MHE is referenced, power is enabled; turn off power by setting !On.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Type, "MheModuleDescription")]
    internal class MheModule : DirectModule, IVialContainer
    {
        /// <summary>
        /// The class is internal, so this module type is not visible outside the driver assembly,
        /// unlike MheAdapter.
        /// </summary>
        internal MheModule() { }

    	#region static accessors

        /// <summary>
        /// device specific type name of MheModule
        /// </summary>
        public static string TypeName { get { return Metadata.Name; } }

        /// <summary>
        /// Takes index zero of the attribute array without a check; dropping the attribute makes
        /// TypeName throw.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(MheModule).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        #endregion

        
        /// <summary>
        /// MaxIndex is the only value read here; any vial container behavior comes from
        /// IVialContainer and DirectModule.
        /// </summary>
        public int? MaxIndex
        {
        	get {
        		int val; 
        		// Null is returned when the device model has no MaxIndex, so a caller must not
        		// treat a missing bound as zero positions.
        		if (this.TryGetValue("MaxIndex", out val)) return val;  
        		return null;
        	}
        }
    }
}
