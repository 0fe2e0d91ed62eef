/*
 * Wraps a solvent station capability registered as a move target through IMoveTarget. It adds one
 * value, MaxIndex, read by key from the inherited store, and TypeName reads the DriverModelObject
 * attribute back by reflection.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Capability, "LargeVolumeSolventStationDescription")]
    public class LargeVolumeSolventStation : DirectModule, IMoveTarget
    {
        /// <summary>
        /// Internal, so instances come only from this assembly.
        /// </summary>
        internal LargeVolumeSolventStation()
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
                return Attribute.GetCustomAttribute(typeof(LargeVolumeSolventStation),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }

        // Properties
        /// <summary>Gets the MaxIndex value from the driver data store.</summary>
        public int? MaxIndex
        {
            get
            {
                int __value;
                // A stored MaxIndex of 0 returns 0; only a missing key returns null, so callers
                // must check HasValue before using it.
                if (TryGetValue("MaxIndex", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
    }
}
