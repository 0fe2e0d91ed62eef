/*
 * Describes a second fiber tool with the same nine keys and value types as SyringeTypeSPME,
 * differing only in class and description name. Each getter calls TryGetValue with its literal key
 * and returns null when that call returns false. The type name is read from the class attribute by
 * reflection.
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
    /// Parameters that determine syringe tool characteristics.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Type, "SyringeTypeSPME2Description")]
    public class SyringeTypeSPME2 : DirectModule
    {
        /// <summary>
        /// Only code in this assembly can create instances, and no setters are declared.
        /// </summary>
        internal SyringeTypeSPME2() { }

    	#region static accessors

        /// <summary>
        /// device specific type name of SyringeTypeSPME2
        /// </summary>
        public static string TypeName { get { return Metadata.Name; } }

        /// <summary>
        /// Only an attribute placed directly on SyringeTypeSPME2 is found, since inherit is false.
        /// An absent attribute throws at [0].
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(SyringeTypeSPME2).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        #endregion

        
        /// <summary>
        /// The getter gives null instead of throwing when the FiberLength key is not read, so
        /// callers must check for null.
        /// </summary>
        public Quantity FiberLength
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("FiberLength", out val)) return val;  
        		return null;
        	}
        }

        public Quantity NeedleLength
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("NeedleLength", out val)) return val;  
        		return null;
        	}
        }

        public string Gauge
        {
        	get {
        		string val; 
        		if (this.TryGetValue("Gauge", out val)) return val;  
        		return null;
        	}
        }

        /// <summary>
        /// The getter hands back the string as stored. A null result only says the lookup failed.
        /// </summary>
        public string FiberType
        {
        	get {
        		string val; 
        		if (this.TryGetValue("FiberType", out val)) return val;  
        		return null;
        	}
        }

        public Quantity NeedleOutDia
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("NeedleOutDia", out val)) return val;  
        		return null;
        	}
        }

        public Quantity PenDepthMax
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("PenDepthMax", out val)) return val;  
        		return null;
        	}
        }

        public Quantity PenVelMax
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("PenVelMax", out val)) return val;  
        		return null;
        	}
        }

        public Quantity PenVelDef
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("PenVelDef", out val)) return val;  
        		return null;
        	}
        }

        /// <summary>
        /// Last getter. It shares no code with SyringeTypeSPME, so a key change there must be
        /// repeated here.
        /// </summary>
        public Quantity PenForceMax
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("PenForceMax", out val)) return val;  
        		return null;
        	}
        }
    }
}
