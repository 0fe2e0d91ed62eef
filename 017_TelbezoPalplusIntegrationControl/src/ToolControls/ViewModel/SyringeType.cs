/*
 * Wraps machine object data as view models for a syringe, a needle or a generic tool. The abstract
 * base gives defaults: false for every type flag, NaN for the volume in SI and empty strings for
 * all text details, and each subclass overrides only what its kind has. Each subclass stores its
 * machine object in its constructor and reads named values and quantities from it on every get, so
 * nothing is cached. Syringe catches PalException and falls back to the base defaults, while
 * Needle and GenericTool let such exceptions reach the caller.
 */
using System;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    public abstract class SyringeType : ViewModelBase
    {
        // Fields
        #region Fields
        private IMachineObjectData machineObject;
        #endregion

        #region Construction and Finalization
        /// <summary>
        /// Protected, so only subclasses build instances; nothing is assigned here, and each
        /// subclass sets MachineObject in its own constructor before Name or any detail can be
        /// read.
        /// </summary>
        protected SyringeType()
        {

        }
        #endregion 

        // Internal Properties
        #region Internal Properties
        internal IMachineObjectData MachineObject
        {
            set { machineObject = value; }
            get { return machineObject; }
        }
        #endregion

        // Public Properties
        #region Public Properties
		public virtual bool IsFiber
        {
            get
			{
				return false;
            }
			// The base setter throws NotSupportedException; only Syringe replaces it with a
			// settable property, so setting IsFiber on a Needle or GenericTool fails.
			set
			{
				throw new NotSupportedException();
			}
        }
		
        public virtual bool IsSyringe
        {
            get
            {
                return false;
            }
        }
		
		public virtual bool IsNeedle
		{
			get
			{
				return false;
			}
		}

        public virtual bool IsGenericTool
        {
            get
            {
                return false;
            }
        }

        public virtual string Name
        {
            get
            {
                // Reads the stored machine object directly, so an instance whose MachineObject was
                // never set throws NullReferenceException here.
                return machineObject.Name;
            }
        }
		
		public virtual double SyringeVolumeSI
		{
			get
            {
                
                // NaN marks an unknown volume; since NaN compares unequal even to itself, callers
                // have to test it with double.IsNaN rather than with ==.
                return double.NaN;
            }
		}

        public virtual string SyringeVolume
        {
            get
            {
				// An empty string is the shared "not available" result for every text detail, in
				// this base and in the Syringe fallbacks.
				return string.Empty;
            }
        }
		
		
		public virtual string NeedleLength
        {
            get
            {
				return string.Empty;
            }
        }

		public virtual string ScaleLength
        {
            get
            {
				return string.Empty;
            }
        }

        public virtual string PointStyle
        {
            get
            {
				return string.Empty;
            }
        }

        public virtual string Gauge
        {
            get
            {
				return string.Empty;
            }
        }
		
		public virtual string FiberType
        {
            get
            {
				return string.Empty;
            }
        }
        #endregion 
    }

    public class Syringe : SyringeType
    {
        

        public Syringe(IMachineObjectData machineObject)
        {
            this.MachineObject = machineObject;
            // Starts false; the owner sets it later to flag the active item.
            IsCurrent = false;
        }
       
        public override bool IsSyringe
        {
            get
            {
                // Derived from IsFiber, so a Syringe is exactly one of syringe or fiber; IsFiber
                // starts false, so a new Syringe reports IsSyringe as true.
                return !IsFiber;
            }
        }
		
		public override bool IsFiber
        {
            get;set;
        }

        public bool IsCurrent
        {
            get;set;
        }
        
        public string SyringeType
        {
            get
            {
                // Only PalException is caught; any other exception from the machine object still
                // reaches the caller.
                try
                {
                    return MachineObject.GetValue<string>("Name");
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }

		public override string SyringeVolume
		{
			get
            {
                try
                {
                    var quantity = MachineObject.GetQuantity("SyringeVolume");
                    // The SI value is converted to microlitres and formatted with the current
                    // culture, so if the conversion gives 10.5 the text is "10.5 µL" or "10,5 µL"
                    // depending on that culture.
                    return string.Format("{0} µL", UnitPool.GetUnit("µL").ConvertFromSI(quantity.ValueSI)) ;
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
		}
		
        public override double SyringeVolumeSI
		{
			get
            {
                try
                {
                    var quantity = MachineObject.GetQuantity("SyringeVolume");
                    // Returns the raw SI value without conversion; on PalException it gives NaN,
                    // the same as the base default.
                    return quantity.ValueSI ;
                }
                catch (PalException)
                {
                    return double.NaN;
                }
            }
		}

        public override string NeedleLength
        {
            get
            {
                try
                {
                    
                    var quantity = MachineObject.GetQuantity("NeedleLength");
                    // Converted to millimetres, so a converted value of 51 gives the text "51 mm";
                    // ScaleLength below is formatted the same way.
                    return string.Format("{0} mm", UnitPool.GetUnit("mm").ConvertFromSI(quantity.ValueSI)) ;
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }

		public override string ScaleLength
        {
            get
            {
                try
                {
                    
                    var quantity = MachineObject.GetQuantity("ScaleLength");
                    return string.Format("{0} mm", UnitPool.GetUnit("mm").ConvertFromSI(quantity.ValueSI));
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }

        public override string PointStyle
        {
            get
            {
                try
                {
                    return MachineObject.GetValue<string>("PointStyle");;
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }

        public override string Gauge
        {
            get
            {
                try
                {
                    return MachineObject.GetValue<string>("Gauge");
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }
		
		public override string FiberType
        {
            get
            {
                try
                {
                    return MachineObject.GetValue<string>("FiberType");
                }
                catch (PalException)
                {
                    return string.Empty;
                }
            }
        }

        public override string ToString()
        {
            return string.Format("Syringe:{0}", Name);
        }
		
		public bool IsSelected{get;set;}

    }

    public class Needle : SyringeType
    {
        /// <summary>
        /// Unlike Syringe, the getters of this class catch nothing, so a PalException from a
        /// missing value reaches whoever reads the property.
        /// </summary>
        public Needle(IMachineObjectData machineObject)
        {
            this.MachineObject = machineObject;
            IsCurrent = false;
        }

		public override bool IsNeedle
        {
            get
            {
                // A Needle never reports IsSyringe, IsFiber or IsGenericTool as true, since the
                // base defaults stay in place for those flags.
                return true;
            }
        }
        
        public bool IsCurrent
        {
            get;
            set;
        }
        
        public string NeedleType
        {
            get
            {
                return MachineObject.GetValue<string>("Name");
            }
        }
        
        public override string NeedleLength
        {
            get
            {
                var quantity = MachineObject.GetQuantity("NeedleLength");
                // Same millimetre conversion and format as in Syringe, but without the
                // empty-string fallback.
                return string.Format("{0} mm", UnitPool.GetUnit("mm").ConvertFromSI(quantity.ValueSI));
            }
        }
        
        public override string PointStyle
        {
            get
            {
                return MachineObject.GetValue<string>("PointStyle");
            }
        }

        public override string Gauge
        {
            get
            {
                return MachineObject.GetValue<string>("Gauge");
            }
        }

        
        
        public override string ToString()
        {
            return string.Format("Needle:{0}", this.Name);
        }
    }

    public class GenericTool : SyringeType
    {
        /// <summary>
        /// Overrides none of the text details, so volume, lengths, point style, gauge and fiber
        /// type keep the base defaults of NaN and empty strings.
        /// </summary>
        public GenericTool(IMachineObjectData machineObject)
        {
            this.MachineObject = machineObject;
            IsCurrent = false;
        }

        public override bool IsGenericTool
        {
            get
            {
                return true;
            }
        }

        public bool IsCurrent
        {
            get;
            set;
        }
        
        public string PlungerPresent
        {
            get
            {
                // Looks up the parameter on each read and turns its current value into the name of
                // the matching enum option.
                var parameter = MachineObject.GetParameter("PlungerPresent");
                return GetEnumOptionName(parameter);
            }
        }

        public string DriveWHomingDirection
        {
            get
            {
                var parameter = MachineObject.GetParameter("DriveWHomingDirection");
                return GetEnumOptionName(parameter);
            }
        }      

        public string GenericToolType
        {
            get
            {
                return MachineObject.GetValue<string>("Name");
            }
        }

        public override string ToString()
        {
            return string.Format("GenericTool:{0}", this.Name);
        }

        /// <summary>
        /// Finds the position of the current value in the description's list of enum values, then
        /// asks that same list for the option name at that position; for example, a value that is
        /// the second entry gives index 1 and the name of option 1.
        /// </summary>
        private string GetEnumOptionName(IParameter parameter)
        {
            var index = parameter.ParameterDescription.EnumValues.IndexOf(parameter.Value);
            return parameter.ParameterDescription.EnumValues.GetEnumOptionName(index);
        }
    }
    
    
}
