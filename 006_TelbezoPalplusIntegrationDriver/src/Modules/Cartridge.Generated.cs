/*
 * Gives typed, read-only access to the named values held by a DynamicModule that the driver model
 * tags as a Module of kind "CartridgeDescription". Each property passes its own key string to the
 * base TryGetValue and turns a failed lookup into null, so callers test for null instead of
 * handling a missing value some other way. Integer values come back as int? for the same reason.
 * Only code inside this assembly can create instances, because the constructor is internal.
 */
using System.Reflection;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject( DriverModelObjectType.Module, "CartridgeDescription" )]
    public class Cartridge : DynamicModule, IVolatileObject, IAttachable, IMoveTarget, ICartridge, ITeachTarget
    {
        internal Cartridge() { }
        public static string TypeName { get { return "CartridgeDescription"; } }
        /// <summary>
        /// Reads the class's own DriverModelObject attribute by reflection on every access, without
        /// searching base classes. Index 0 is the attribute declared above the class, and the as
        /// cast gives null rather than throwing if the type differs.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof( Cartridge ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; } }
        /// <summary>
        /// An absent key gives null rather than 0, so a missing value can be told apart from a
        /// stored zero.
        /// </summary>
        public int? MaxIndex { get { int c; if ( TryGetValue<int>( "MaxIndex", out c ) ) { return c; } else { return null; } } }
        public Quantity Diameter { get { Quantity c; if ( TryGetValue<Quantity>( "Diameter", out c ) ) { return c; } else { return null; } } }
        public Quantity Height { get { Quantity c; if ( TryGetValue<Quantity>( "Height", out c ) ) { return c; } else { return null; } } }
        public Quantity Volume { get { Quantity c; if ( TryGetValue<Quantity>( "Volume", out c ) ) { return c; } else { return null; } } }
        public Quantity NeedleLength { get { Quantity c; if ( TryGetValue<Quantity>( "NeedleLength", out c ) ) { return c; } else { return null; } } }
        public Quantity ZTolerance { get { Quantity c; if ( TryGetValue<Quantity>( "ZTolerance", out c ) ) { return c; } else { return null; } } }
        public Quantity MaxNdlPenetrDepth { get { Quantity c; if ( TryGetValue<Quantity>( "MaxNdlPenetrDepth", out c ) ) { return c; } else { return null; } } }
        public Quantity DefNdlPenetrDepth { get { Quantity c; if ( TryGetValue<Quantity>( "DefNdlPenetrDepth", out c ) ) { return c; } else { return null; } } }
        public Quantity PenetrationSpeed { get { Quantity c; if ( TryGetValue<Quantity>( "PenetrationSpeed", out c ) ) { return c; } else { return null; } } }
        public Quantity DepenetrationSpeed { get { Quantity c; if ( TryGetValue<Quantity>( "DepenetrationSpeed", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// Returns a module reference rather than a CartridgeType instance, and null when the key
        /// is absent.
        /// </summary>
        public IModuleReference CartridgeType { get { IModuleReference c; if ( TryGetValue<IModuleReference>( "CartridgeType", out c ) ) { return c; } else { return null; } } }
    }
}
