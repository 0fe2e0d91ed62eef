/*
 * Describes a selector valve move as a typed view over the base activity's keyed value store. It
 * holds a target module reference and a destination port number under the keys "Target" and
 * "DestinationPort". Both getters return null when their key has not been set, and both setters
 * write straight through the base indexer.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    /// <summary>
    /// Moves a Selector Valve to the specified port.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "MoveSelectorValve")]
    public class MoveSelectorValve : Activity
    {
        public MoveSelectorValve(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
                
        }
        
        internal MoveSelectorValve(ActivityData dataObject)
            : base(dataObject)
        {
                
        }
        
        public MoveSelectorValve()
            : base()
        {
        }
        
        /// <summary>
        /// Actual activity type name (as defined in ADA).
        /// </summary>
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static DriverModelObjectAttribute Metadata 
        { 
            // Reads the DriverModelObject attribute declared on this class, so TypeName returns
            // "MoveSelectorValve".
            get { return typeof(MoveSelectorValve).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
        
        /// <summary>
        /// Gets or sets Target
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference retVal;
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
                // The setter writes through the indexer and makes no check here, so the value
                // passed in goes to the store unexamined.
                this["Target"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets DestinationPort
        /// </summary>
        public Int32? DestinationPort
        {
            get
            {
                Int32 retVal;
                // The port is a raw integer with no enum wrapper. An unset port reads as null
                // rather than 0, so a stored 0 stays distinguishable from no value.
                if (TryGetValue<Int32>("DestinationPort", out retVal))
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
                this["DestinationPort"] = value;
            }
        }
    }
}
