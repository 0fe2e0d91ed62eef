/*
 * Attribute that pairs a DriverModelObjectType with a name; both are set once by the constructor
 * and can only be read from outside.
 */
using System;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    public class DriverModelObjectAttribute : Attribute
    {
        public DriverModelObjectAttribute(DriverModelObjectType objectType, string name )
        {
            ObjectType = objectType;
            Name = name;
        }

        public DriverModelObjectType ObjectType { get; private set; }
        public string Name { get; private set; }
    }
}
