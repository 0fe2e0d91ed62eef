/*
 * Registers a drawer capability as an internal class, so it is usable only inside this assembly.
 * It adds no properties of its own, and TypeName reads the DriverModelObject attribute by
 * reflection.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    /// <summary>
    /// TrayContainer must be an interface, since the class already derives from DirectModule.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Capability, "StackDrawerDescription")]
    internal class StackDrawer : DirectModule, IDrawer, TrayContainer
    {
        internal StackDrawer()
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
                return Attribute.GetCustomAttribute(typeof(StackDrawer),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }
    }
}
