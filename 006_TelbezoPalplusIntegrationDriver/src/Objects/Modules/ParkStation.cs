/*
 * Registers a park station capability behind IParkStation, the interface ChangeStation also
 * implements. It adds no properties, so everything it exposes comes from DirectModule, and
 * TypeName reads the DriverModelObject attribute back by reflection.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Capability, "ParkStationDescription")]
    public class ParkStation : DirectModule, IParkStation
    {
        internal ParkStation()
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
                // Runs the reflection lookup again on each call.
                return Attribute.GetCustomAttribute(typeof(ParkStation),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }
    }
}
