/*
 * Registers this class as a Capability entry in the driver model with no properties of its own.
 * Everything it exposes comes from DirectModule, and TypeName reads back the name in its
 * DriverModelObject attribute by reflection.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Capability, "ChangeStationDescription")]
    public class ChangeStation : DirectModule, IParkStation
    {
        internal ChangeStation()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on every access; the result is not cached.
                return Attribute.GetCustomAttribute(typeof(ChangeStation),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }
    }
}
