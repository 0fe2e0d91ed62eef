/*
 * Presents one syringe tool description as read-only typed properties over a driver module. Each
 * getter passes its own literal key to TryGetValue. It returns what that call yields, or null when
 * the call returns false, so a missing entry does not throw at this level. Nothing is cached:
 * every read of a property calls TryGetValue again. The type name comes from the DriverModelObject
 * attribute on the class, read by reflection.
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
    [DriverModelObject(DriverModelObjectType.Type, "SyringeTypeGas2500Description")]
    public class SyringeTypeGas2500 : DirectModule
    {
        /// <summary>
        /// Being internal, the constructor lets only code inside this assembly create instances,
        /// and the class declares no setters for any property.
        /// </summary>
        internal SyringeTypeGas2500() { }

    	#region static accessors

        /// <summary>
        /// device specific type name of SyringeTypeGas2500
        /// </summary>
        public static string TypeName { get { return Metadata.Name; } }

        /// <summary>
        /// With inherit set to false, only an attribute placed directly on SyringeTypeGas2500 is
        /// found. If none is present, the empty array makes [0] throw IndexOutOfRangeException
        /// instead of giving null.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(SyringeTypeGas2500).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        #endregion

        
        /// <summary>
        /// The lookup key is a literal string, independent of the property name. Renaming the
        /// property keeps the lookup working, but a typo in the key makes the getter quietly return
        /// null on every call instead of failing.
        /// </summary>
        public Quantity SyringeVolume
        {
        	get {
        		Quantity val; 
        		// The declared type of val decides which TryGetValue overload or type argument is
        		// used, so changing it changes what the lookup is asked to produce.
        		if (this.TryGetValue("SyringeVolume", out val)) return val;  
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

        /// <summary>
        /// For the string properties, null is the only sign of a failed lookup, so callers must
        /// check for it before using the text.
        /// </summary>
        public string PointStyle
        {
        	get {
        		string val; 
        		if (this.TryGetValue("PointStyle", out val)) return val;  
        		return null;
        	}
        }

        public string PlungerTip
        {
        	get {
        		string val; 
        		if (this.TryGetValue("PlungerTip", out val)) return val;  
        		return null;
        	}
        }

        public Quantity ScaleLength
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("ScaleLength", out val)) return val;  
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

        public Quantity NeedleOutDia
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("NeedleOutDia", out val)) return val;  
        		return null;
        	}
        }

        public Quantity NeedleInnerDia
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("NeedleInnerDia", out val)) return val;  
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

        public Quantity PenForceMax
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("PenForceMax", out val)) return val;  
        		return null;
        	}
        }

        /// <summary>
        /// A bool? keeps three states: true, false, and null when the lookup fails. For example, a
        /// caller testing BottomSense == true treats a missing value the same as false.
        /// </summary>
        public bool? BottomSense
        {
        	get {
        		bool val; 
        		if (this.TryGetValue("BottomSense", out val)) return val;  
        		return null;
        	}
        }

        public Quantity AspirateMax
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("AspirateMax", out val)) return val;  
        		return null;
        	}
        }

        /// <summary>
        /// Each Max and Def pair is fetched by a separate lookup, and nothing here checks that a
        /// default stays within its maximum.
        /// </summary>
        public Quantity AspirateDef
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("AspirateDef", out val)) return val;  
        		return null;
        	}
        }

        public Quantity AspirateAccDef
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("AspirateAccDef", out val)) return val;  
        		return null;
        	}
        }

        public Quantity AspirateDelayDef
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("AspirateDelayDef", out val)) return val;  
        		return null;
        	}
        }

        public Quantity DispenseMax
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("DispenseMax", out val)) return val;  
        		return null;
        	}
        }

        public Quantity DispenseDef
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("DispenseDef", out val)) return val;  
        		return null;
        	}
        }

        public Quantity DispenseAccDef
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("DispenseAccDef", out val)) return val;  
        		return null;
        	}
        }

        public Quantity DispenseDelayDef
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("DispenseDelayDef", out val)) return val;  
        		return null;
        	}
        }

        public Quantity FillStrokesAspMax
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("FillStrokesAspMax", out val)) return val;  
        		return null;
        	}
        }

        public Quantity FillStrokesAspDef
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("FillStrokesAspDef", out val)) return val;  
        		return null;
        	}
        }

        public Quantity FillStrokesDispMax
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("FillStrokesDispMax", out val)) return val;  
        		return null;
        	}
        }

        public Quantity FillStrokesDispDef
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("FillStrokesDispDef", out val)) return val;  
        		return null;
        	}
        }

        /// <summary>
        /// Unlike the Quantity properties, this result is a nullable int, so GetValueOrDefault() on
        /// it would turn a missing count into 0.
        /// </summary>
        public int? FillStrokesCountDef
        {
        	get {
        		int val; 
        		if (this.TryGetValue("FillStrokesCountDef", out val)) return val;  
        		return null;
        	}
        }

        public Quantity FillStrokesVolDef
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("FillStrokesVolDef", out val)) return val;  
        		return null;
        	}
        }

        /// <summary>
        /// This is the last key in the class, and there is no shared key table. A new property
        /// means copying this getter pattern with its own key string.
        /// </summary>
        public Quantity GasInletPos
        {
        	get {
        		Quantity val; 
        		if (this.TryGetValue("GasInletPos", out val)) return val;  
        		return null;
        	}
        }
    }
}
