/*
 * Supplies Id and Offset for the needle guide type registered as
 * "NeedleGuideTypeNotSpecifiedDescription", reading each through the inherited TryGetValue by a
 * key equal to the property name. Both getters return null when that lookup fails, and neither
 * writes back.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using System.Security.Permissions;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
    /// <summary>
    /// Definition of NeedleGuideTypeNotSpecified resource type.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Table, "NeedleGuideTypeNotSpecifiedDescription")]
    public class NeedleGuideTypeNotSpecified : DynamicModule
    {
        #pragma warning disable 1591 // Disables missing XML comment warnings for members in NeedleGuideTypeNotSpecified

        /// <summary>
        /// Internal: instances are made only within this assembly.
        /// </summary>
        internal NeedleGuideTypeNotSpecified()
        {
        }

        #region Static

        public static string TypeName
        {
            get
            {
                // Identical to the attribute's name argument; if the two differ, TypeName and the
                // attribute name different tables.
                return "NeedleGuideTypeNotSpecifiedDescription";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return (DriverModelObjectAttribute)typeof(NeedleGuideTypeNotSpecified).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        #endregion

        #region Instance properties


        public Int32? Id
        {
            get
            {
                Int32 value;
                // Nullable so a failed lookup shows as null instead of 0.
                return TryGetValue("Id", out value) ? (Int32?)value : null;
            }
        }

        public EuclideanVector Offset
        {
            get
            {
                EuclideanVector value;
                // No default offset is substituted; null comes back on a failed lookup.
                return TryGetValue("Offset", out value) ? value : null;
            }
        }





        #endregion

        #pragma warning restore 1591 // Restores missing XML comment warnings for members in NeedleGuideTypeNotSpecified
    }
}
