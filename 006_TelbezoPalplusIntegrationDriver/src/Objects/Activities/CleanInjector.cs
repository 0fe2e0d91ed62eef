using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    /// <summary>
    /// Cleans an Injector by using the wash station.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "CleanInjector")]
    public class CleanInjector : Activity
    {
        /// <summary>
        /// Binds the activity to a direct execution session, as opposed to wrapping existing
        /// activity data.
        /// </summary>
        public CleanInjector(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
                
        }
        
        /// <summary>
        /// Wraps an existing ActivityData so its stored values are read through the typed
        /// properties below.
        /// </summary>
        internal CleanInjector(ActivityData dataObject)
            : base(dataObject)
        {
                
        }
        
        public CleanInjector()
            : base()
        {
        }
        
        /// <summary>
        /// Actual activity type name (as defined in ADA).
        /// </summary>
        public static string TypeName
        {
            // Reads the name from the class attribute, so renaming the class leaves TypeName
            // unchanged; only the attribute string counts.
            get { return Metadata.Name; }
        }

        private static DriverModelObjectAttribute Metadata 
        { 
            // Index 0 throws if the DriverModelObject attribute is removed; the attribute is
            // looked up again on every call.
            get { return typeof(CleanInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
        
        /// <summary>
        /// Reference to the apparatus itself to be operated on (ex. pump, syringe, AtomSampler, ...).
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference retVal;
                // An absent "Target" key yields null rather than an exception, so every parameter
                // stays optional.
                if (TryGetValue<IModuleReference>("Target", out retVal))
                {
                    return retVal;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["Target"] = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the washVolume.
        /// Volume dispensed into wash reservoir during syringe clean.
        /// </summary>
        public Quantity WashVolume
        {
            get
            {
                Quantity retVal;
                // Quantity is read back as a whole object; no unit or sign is checked here, so
                // zero or negative volumes pass through.
                if (TryGetValue<Quantity>("WashVolume", out retVal))
                {
                    return retVal;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["WashVolume"] = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the needleGap.
        /// Pull the needle up this far while cleaning.
        /// </summary>
        public Quantity NeedleGap
        {
            get
            {
                Quantity retVal;
                // Like every parameter here, a missing key reads as null, never as a zero
                // quantity.
                if (TryGetValue<Quantity>("NeedleGap", out retVal))
                {
                    return retVal;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["NeedleGap"] = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the dispenseFlowRate.
        /// Rate to dispense the fluid with.
        /// </summary>
        public Quantity DispenseFlowRate
        {
            get
            {
                Quantity retVal;
                // Key strings must match the property names exactly; a typo in either accessor
                // silently splits one parameter into two keys.
                if (TryGetValue<Quantity>("DispenseFlowRate", out retVal))
                {
                    return retVal;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["DispenseFlowRate"] = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the dispensePullupDelay.
        /// Wait this long after finishing a dispense before moving
        /// the syringe up.
        /// </summary>
        public Quantity DispensePullupDelay
        {
            get
            {
                Quantity retVal;
                // The delay is a Quantity, so its time unit travels with the value rather than
                // being fixed here.
                if (TryGetValue<Quantity>("DispensePullupDelay", out retVal))
                {
                    return retVal;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["DispensePullupDelay"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets WashSource
        /// </summary>
        public IModuleReference WashSource
        {
            get
            {
                IModuleReference retVal;
                // Names a wash source module separately from Target, the apparatus being cleaned.
                if (TryGetValue<IModuleReference>("WashSource", out retVal))
                {
                    return retVal;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["WashSource"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets WashIndex
        /// </summary>
        public Int32? WashIndex
        {
            get
            {
                Int32 retVal;
                // Nullable so that an unset index stays distinct from index 0; no range is checked
                // here.
                if (TryGetValue<Int32>("WashIndex", out retVal))
                {
                    return retVal;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["WashIndex"] = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the washPenetrationDepth.
        /// How far the needle penetrates into the wash reservoir fluid.
        /// </summary>
        public Quantity WashPenetrationDepth
        {
            get
            {
                Quantity retVal;
                // Stored as given; no check against NeedleGap or reservoir depth is made here.
                if (TryGetValue<Quantity>("WashPenetrationDepth", out retVal))
                {
                    return retVal;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["WashPenetrationDepth"] = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the aspirateFlowRate.
        /// Rate to aspirate the fluid with to wash the needle.
        /// </summary>
        public Quantity AspirateFlowRate
        {
            get
            {
                Quantity retVal;
                // Kept apart from DispenseFlowRate, so aspirate and dispense may run at different
                // rates.
                if (TryGetValue<Quantity>("AspirateFlowRate", out retVal))
                {
                    return retVal;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["AspirateFlowRate"] = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the aspiratePullupDelay.
        /// Wait this long after finishing an aspirate to wash
        /// before moving the syringe up.
        /// </summary>
        public Quantity AspiratePullupDelay
        {
            get
            {
                Quantity retVal;
                // Counterpart of DispensePullupDelay for the aspirate stroke; the two are stored
                // under separate keys.
                if (TryGetValue<Quantity>("AspiratePullupDelay", out retVal))
                {
                    return retVal;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["AspiratePullupDelay"] = value;
            }
        }
    }
}
