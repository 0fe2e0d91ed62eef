/*
 * Declares a module type that adds no stored values to its base DynamicModule. Its
 * DriverModelObject attribute gives it a description name, and TypeName returns the same name.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Module, "AdapterControlDescription")]
    public class AdapterControl : DynamicModule
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        internal AdapterControl() { }

        /// <summary>
        /// Static property Name
        /// </summary>
        public static string TypeName
        {
            // This string is kept equal to the attribute's name by hand. Neither value is read
            // from the other, so they must be edited together.
            get { return "AdapterControlDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // With inherit false, only attributes declared on this exact class are searched. The
            // [0] index therefore holds only while the attribute above stays in place.
            get { return typeof(AdapterControl).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

    }
}
