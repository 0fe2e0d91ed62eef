/*
 * Reads a user-defined tray container: a reference to its container type module and its slot
 * count. Both are looked up by literal key through the inherited TryGetValue and come back as null
 * when the lookup fails. Besides the common module interfaces, it implements TrayContainer and
 * ITeachTarget.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Description, "TrayContainerCustomDescription")]
    public class TrayContainerCustom : DynamicModule, TrayContainer, ITeachTarget, IModule, IModuleReference, ICapability
    {
        internal TrayContainerCustom()
        {
        }

        public static string TypeName => "TrayContainerCustomDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(TrayContainerCustom).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        /// <summary>
        /// Returned as IModuleReference, with no check of which module type it points to.
        /// </summary>
        public IModuleReference TrayContainerType
        {
            get
            {
                if (TryGetValue("TrayContainerType", out IModuleReference result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Number of slots
        /// </summary>
        public int? SlotCount
        {
            get
            {
                // Not checked for zero or negative values, so 0 is returned as 0 and a missing
                // value as null.
                if (TryGetValue("SlotCount", out int result))
                {
                    return new int?(result);
                }
                return null;
            }
        }
    }
}
