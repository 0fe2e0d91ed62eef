/*
 * Describes a fiber tool as read-only typed properties over a driver module: seven Quantity values
 * and two strings, each fetched by its own key through TryGetValue. Each getter returns null when
 * that call returns false. The type name is taken from the class's DriverModelObject attribute by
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
    [DriverModelObject(DriverModelObjectType.Type, "SyringeTypeSPMEDescription")]
    public class SyringeTypeSPME : DirectModule
    {
        /// <summary>
        /// The constructor is internal, so outside code cannot create this object directly.
        /// </summary>
        internal SyringeTypeSPME() { }

    	#region static accessors

        /// <summary>
        /// device specific type name of SyringeTypeSPME
        /// </summary>
        public static string TypeName { get { return Metadata.Name; } }

        /// <summary>
        /// Reflection is repeated on every access. If the attribute is not declared directly on
        /// SyringeTypeSPME, [0] throws.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(SyringeTypeSPME).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        #endregion

        
        /// <summary>
        /// A failed lookup yields null, and the key string, not the property name, is what is
        /// looked up.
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
        /// FiberType is returned as raw text, with no parsing into another type in this class.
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
        /// PenForceMax is the last of the nine getters, and like the others it returns null on a
        /// failed lookup.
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
