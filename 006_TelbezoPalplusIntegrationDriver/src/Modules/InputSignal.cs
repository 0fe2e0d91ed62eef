namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    /// <summary>
    /// Read-only view of an input signal description: the source module, the debounce blocking time
    /// and the current state.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Description, "InputSignalDescription")]
    public class InputSignal : DynamicModule
    {
        /// <summary>
        /// Internal so that only the driver assembly creates these views.
        /// </summary>
        internal InputSignal()
        {
        }

        public static string TypeName => "InputSignalDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Throws if the attribute above is removed, because element zero is read
                // unchecked.
                return (typeof(InputSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        public IModuleReference Source
        {
            get
            {
                // Null means no source reference is stored.
                if (TryGetValue("Source", out IModuleReference result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Blocking time between each user input detection (time between two pressing of the key). Zero for no blocking.
        /// </summary>
        public Quantity BlockingTime
        {
            get
            {
                // Zero disables blocking according to the summary, while null means the setting is
                // absent; the two must not be confused.
                if (TryGetValue("BlockingTime", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Indicate the status of the input at the moment of reading. False = Input is inactive, True = Input is active.
        /// </summary>
        public bool? SignalOn
        {
            get
            {
                // The state is taken at read time, so repeated reads can differ.
                if (TryGetValue("SignalOn", out bool result))
                {
                    return new bool?(result);
                }
                return null;
            }
        }
    }
}
