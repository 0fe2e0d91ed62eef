/*
 * Reads a rectangular tray cooler's slot count and its first slot's configuration string from the
 * inherited DynamicModule store, and returns null for either one when TryGetValue reports false.
 * It implements I3SlotTrayHolder and exposes one slot configuration key, Slot1Config, whereas
 * TrayHolderRectangle and TrayPlateRectangle also read Slot2Config and Slot3Config.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Description, "TrayCoolerRectangleDescription")]
    public class TrayCoolerRectangle : DynamicModule, I3SlotTrayHolder, TrayContainer, ITeachTarget, IModule, IModuleReference, ICapability
    {
        internal TrayCoolerRectangle()
        {
        }

        public static string TypeName => "TrayCoolerRectangleDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Throws IndexOutOfRangeException if the DriverModelObject attribute is missing.
                return (typeof(TrayCoolerRectangle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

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

        public string Slot1Config
        {
            get
            {
                // The configuration is passed through as an unparsed string, and SlotCount is not
                // compared with the number of slot keys.
                if (TryGetValue("Slot1Config", out string result))
                {
                    return result;
                }
                return null;
            }
        }
    }
}
