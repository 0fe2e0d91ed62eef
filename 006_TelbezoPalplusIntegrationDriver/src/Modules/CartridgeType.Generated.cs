/*
 * Maps the stored values of a DynamicModule tagged as Module kind "CartridgeTypeDescription" onto
 * typed read-only properties. Several keys here, such as Diameter, Height, Volume, NeedleLength,
 * ZTolerance and the penetration depths and speeds, also appear on Cartridge, but each class reads
 * them from its own instance. Each getter is a single TryGetValue call with its key string, and a
 * failed lookup becomes null.
 */
using System.Reflection;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject( DriverModelObjectType.Module, "CartridgeTypeDescription" )]
    public class CartridgeType : DynamicModule
    {
        internal CartridgeType() { }
        /// <summary>
        /// Returns the same string as the attribute argument above, so both must be edited together
        /// to keep the name consistent.
        /// </summary>
        public static string TypeName { get { return "CartridgeTypeDescription"; } }
        private static DriverModelObjectAttribute Metadata { get { return typeof( CartridgeType ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; } }
        /// <summary>
        /// bool? keeps three states: true, false, and null when the key is not present.
        /// </summary>
        public bool? IsImmutable { get { bool c; if ( TryGetValue<bool>( "IsImmutable", out c ) ) { return c; } else { return null; } } }
        public bool? IsEmbeddedResource { get { bool c; if ( TryGetValue<bool>( "IsEmbeddedResource", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// Quantity can be null here, so a missing value needs a null check before use.
        /// </summary>
        public Quantity Diameter { get { Quantity c; if ( TryGetValue<Quantity>( "Diameter", out c ) ) { return c; } else { return null; } } }
        public Quantity Height { get { Quantity c; if ( TryGetValue<Quantity>( "Height", out c ) ) { return c; } else { return null; } } }
        public Quantity Volume { get { Quantity c; if ( TryGetValue<Quantity>( "Volume", out c ) ) { return c; } else { return null; } } }
        public Quantity NeedleLength { get { Quantity c; if ( TryGetValue<Quantity>( "NeedleLength", out c ) ) { return c; } else { return null; } } }
        public Quantity ZTolerance { get { Quantity c; if ( TryGetValue<Quantity>( "ZTolerance", out c ) ) { return c; } else { return null; } } }
        public Quantity AnchorOffset { get { Quantity c; if ( TryGetValue<Quantity>( "AnchorOffset", out c ) ) { return c; } else { return null; } } }
        public bool? DisposeInWasteContainer { get { bool c; if ( TryGetValue<bool>( "DisposeInWasteContainer", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// An int? rather than an int, so a missing specifier reads as null instead of 0.
        /// </summary>
        public int? AttachmentSpecifier { get { int c; if ( TryGetValue<int>( "AttachmentSpecifier", out c ) ) { return c; } else { return null; } } }
        public Quantity DefNdlPenetrDepth { get { Quantity c; if ( TryGetValue<Quantity>( "DefNdlPenetrDepth", out c ) ) { return c; } else { return null; } } }
        public Quantity MaxNdlPenetrDepth { get { Quantity c; if ( TryGetValue<Quantity>( "MaxNdlPenetrDepth", out c ) ) { return c; } else { return null; } } }
        public Quantity PenetrationSpeed { get { Quantity c; if ( TryGetValue<Quantity>( "PenetrationSpeed", out c ) ) { return c; } else { return null; } } }
        public Quantity DepenetrationSpeed { get { Quantity c; if ( TryGetValue<Quantity>( "DepenetrationSpeed", out c ) ) { return c; } else { return null; } } }
    }
}
