/*
 * Reads a rectangular tray plate's slot count and three slot configuration strings from the
 * inherited DynamicModule store. Every getter hands a literal key and its own type to TryGetValue,
 * and falls back to null when that call returns false, so each slot is independently optional. Its
 * properties and interfaces mirror TrayHolderRectangle, and only the description type name
 * differs.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Description, "TrayPlateRectangleDescription")]
    public class TrayPlateRectangle : DynamicModule, I3SlotTrayHolder, TrayContainer, ITeachTarget, IModule, IModuleReference, ICapability
    {
        internal TrayPlateRectangle()
        {
        }

        public static string TypeName => "TrayPlateRectangleDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] throws IndexOutOfRangeException if the class's DriverModelObject
                // attribute is removed.
                return (typeof(TrayPlateRectangle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        /// <summary>
        /// SlotCount is not used to limit which slot keys are read, so all three are looked up
        /// whatever the count.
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
        /// Returned as an opaque string, or null on a failed lookup.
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

        /// <summary>
        /// Each slot key is looked up on its own, so this can be set while Slot1Config or
        /// Slot2Config is null.
        /// </summary>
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
