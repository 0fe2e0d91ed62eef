/*
 * Describes an injection valve move as a typed view over the base activity's keyed value store.
 * Each property reads its own string key through TryGetValue and writes through the indexer, so no
 * field here holds a value. Position is stored as a nullable integer, and Position_Enum converts
 * it to and from PositionOptions. TypeName reads the name given in the class's DriverModelObject
 * attribute, which is "MoveInjectorValve".
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    /// <summary>
    /// Moves an injection valve to the specified position.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "MoveInjectorValve")]
    public class MoveInjectorValve : Activity
    {
        public MoveInjectorValve(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
                
        }
        
        internal MoveInjectorValve(ActivityData dataObject)
            : base(dataObject)
        {
                
        }
        
        public MoveInjectorValve()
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

        /// <summary>
        /// This uses reflection over the class's own DriverModelObject attribute. The [0] index
        /// relies on that attribute staying on the class, otherwise reading TypeName throws an
        /// index exception.
        /// </summary>
        private static DriverModelObjectAttribute Metadata 
        { 
            get { return typeof(MoveInjectorValve).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
        
        /// <summary>
        /// Reference to the Injection Valve to be operated on.
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference retVal;
                // An absent key yields null rather than an exception, so callers must treat a null
                // Target as not yet set.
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
        /// Gets/sets the position enum.
        /// </summary>
        public PositionOptions Position_Enum
        {
            // The value round-trips through the number's text: a stored 2 becomes "2" and parses
            // to StandbyInject. Position must hold a value before this is read.
            get { return (PositionOptions)Enum.Parse(typeof(PositionOptions), Position.ToString()); }
            // Stores the enum's underlying number, so ActiveLoad is written under the Position key
            // as 1.
            set { Position = (int)value; }
        }

        public enum PositionOptions
        {
            ActiveLoad = 1, 
            StandbyInject = 2
        };

        /// <summary>
        /// Position index.
        /// </summary>
        public Int32? Position
        {
            get
            {
                Int32 retVal;
                // The value is fetched as a plain Int32 and widened to nullable, so an unset
                // position reads as null instead of 0.
                if (TryGetValue<Int32>("Position", out retVal))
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
                this["Position"] = value;
            }
        }
        
        /// <summary>
        /// Signal immediately following start of inject
        /// </summary>
        public IModuleReference InjectedSignal1
        {
            get
            {
                IModuleReference retVal;
                // Each signal reference lives under its own key, independent of Position, and
                // reads as null until set.
                if (TryGetValue<IModuleReference>("InjectedSignal1", out retVal))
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
                this["InjectedSignal1"] = value;
            }
        }
        
        /// <summary>
        /// Signal immediately following injection end
        /// </summary>
        public IModuleReference InjectedSignal2
        {
            get
            {
                IModuleReference retVal;
                if (TryGetValue<IModuleReference>("InjectedSignal2", out retVal))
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
                this["InjectedSignal2"] = value;
            }
        }
    }
}
