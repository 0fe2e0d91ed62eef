/*
 * Reads a rectangular tray holder's slot count and three per-slot configuration strings from the
 * inherited DynamicModule store. Each getter calls TryGetValue with its own literal key and
 * returns null when the call reports false, so any slot can be missing independently.
 * TrayPlateRectangle has the same four properties and interfaces and differs only in its
 * description type name.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Description, "TrayHolderRectangleDescription")]
    public class TrayHolderRectangle : DynamicModule, I3SlotTrayHolder, TrayContainer, ITeachTarget, IModule, IModuleReference, ICapability
    {
        internal TrayHolderRectangle()
        {
        }

        public static string TypeName => "TrayHolderRectangleDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reads only attributes declared on this class, and [0] throws if none is present.
                return (typeof(TrayHolderRectangle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        /// <summary>
        /// Read separately from the fixed Slot1 to Slot3 keys, so a count of 2 does not stop
        /// Slot3Config from being looked up.
        /// </summary>
        public int? SlotCount
        {
            get
            {
                if (TryGetValue("SlotCount", out int result))
                {
                    return new int?(result);
                }
                return null;
            }
        }

        /// <summary>
        /// Slot strings are returned as stored, without parsing.
        /// </summary>
        public string Slot1Config
        {
            get
            {
                if (TryGetValue("Slot1Config", out string result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Uses its own key, so Slot2Config can be null while Slot1Config and Slot3Config hold
        /// values.
        /// </summary>
        public string Slot2Config
        {
            get
            {
                if (TryGetValue("Slot2Config", out string result))
                {
                    return result;
                }
                return null;
            }
        }

        public string Slot3Config
        {
            get
            {
                if (TryGetValue("Slot3Config", out string result))
                {
                    return result;
                }
                return null;
            }
        }
    }
}
