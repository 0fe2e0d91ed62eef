/*
 * Declares a module type with no properties of its own, registered under the name
 * PositionDescription and marked as a teach target.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "PositionDescription")]
    public class Position : DynamicModule, ITeachTarget
    {
        internal Position() { }


        /// <summary>
        /// Repeats the name given in the class attribute, so both literals have to change together.
        /// </summary>
        public static string TypeName { get { return "PositionDescription"; } }

        /// <summary>
        /// Reads this class's attribute by reflection; indexing the first entry throws if the
        /// attribute is removed.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return (typeof(Position).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]) as DriverModelObjectAttribute; } }
    }
}
