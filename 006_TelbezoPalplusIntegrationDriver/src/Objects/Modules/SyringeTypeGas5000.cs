/*
 * Presents a second syringe tool description with exactly the same keys, value types and
 * null-on-failure getters as SyringeTypeGas2500; only the class and the description name in its
 * attribute differ. Every getter calls TryGetValue afresh with its literal key, and the type name
 * is pulled from the class attribute by reflection. Because the two classes share no code, a
 * change to one key or getter has to be repeated in the other by hand.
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
    [DriverModelObject(DriverModelObjectType.Type, "SyringeTypeGas5000Description")]
    public class SyringeTypeGas5000 : DirectModule
    {
        /// <summary>
        /// Instances can be created only from within this assembly, and every member below is
        /// read-only.
        /// </summary>
        internal SyringeTypeGas5000() { }

    	#region static accessors

        /// <summary>
        /// device specific type name of SyringeTypeGas5000
        /// </summary>
        public static string TypeName { get { return Metadata.Name; } }

        /// <summary>
        /// Looks only at attributes declared on SyringeTypeGas5000 itself. An empty result makes
        /// [0] throw, and a different attribute type at that index would make the as cast yield
        /// null.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(SyringeTypeGas5000).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        #endregion

        
        /// <summary>
        /// The getter returns null whenever TryGetValue reports false, so callers must null-check
        /// SyringeVolume before using it.
        /// </summary>
        public Quantity SyringeVolume
        {
        	get {
        		Quantity val; 
        		// The key text must match the module's stored name exactly. Editing the property
        		// name alone leaves this lookup unchanged.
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
        /// A string result cannot tell an absent key apart from any other failed lookup, because
        /// both give null.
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
        /// Nullable bool: a caller that reads BottomSense.Value without checking HasValue throws
        /// when the lookup failed.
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
        /// Default and maximum values come from independent lookups, and no ordering between them
        /// is enforced in this class.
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
        /// The int? result lets callers tell a missing count (null) from a stored count of 0.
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
        /// This is the final lookup. Each property is a standalone copy of the same getter, so a
        /// new key needs its own property.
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
