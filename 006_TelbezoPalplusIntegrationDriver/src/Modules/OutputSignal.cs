/*
 * Reads an output signal's parameters from the inherited DynamicModule store: two module
 * references (Destination and DestinationAux), a PulseDuration Quantity and a SignalOn flag. Each
 * getter looks up its literal key through TryGetValue and returns null on failure, so the
 * reference and Quantity properties can be null just like the bool?. Like AnalogInputSignal, it
 * implements IChangeableParamSet, IModule, IModuleReference and ICapability.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Description, "OutputSignalDescription")]
    public class OutputSignal : DynamicModule, IChangeableParamSet, IModule, IModuleReference, ICapability
    {
        internal OutputSignal()
        {
        }

        public static string TypeName => "OutputSignalDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Looks only at attributes declared on OutputSignal itself, and [0] throws if none
                // is present.
                return (typeof(OutputSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        public IModuleReference Destination
        {
            get
            {
                if (TryGetValue("Destination", out IModuleReference result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Uses a separate key from Destination, so the two are read independently and either may
        /// be null while the other is set.
        /// </summary>
        public IModuleReference DestinationAux
        {
            get
            {
                if (TryGetValue("DestinationAux", out IModuleReference result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity PulseDuration
        {
            get
            {
                // The Quantity is returned as the store holds it, with no range or zero check
                // here.
                if (TryGetValue("PulseDuration", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        public bool? SignalOn
        {
            get
            {
                if (TryGetValue("SignalOn", out bool result))
                {
                    return new bool?(result);
                }
                return null;
            }
        }
    }
}
