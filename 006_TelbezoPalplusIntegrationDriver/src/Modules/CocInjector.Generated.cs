/*
 * Exposes the keyed values of a DynamicModule tagged as Module kind "CocInjectorDescription" as
 * typed read-only properties. These are a type string, an index limit, speeds, tolerances, and
 * minimum, default and maximum penetration depths. Each getter asks the base TryGetValue for its
 * key and returns null when that lookup fails.
 */
using System;
using System.Reflection;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject( DriverModelObjectType.Module, "CocInjectorDescription" )]
    public class CocInjector : DynamicModule, ITeachTarget, IInjector, IConditioningStation, IMoveTarget, IMinPenetrationDepthTarget
    {
        internal CocInjector() { }
        public static string TypeName { get { return "CocInjectorDescription"; } }
        private static DriverModelObjectAttribute Metadata { get { return typeof( CocInjector ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[0] as DriverModelObjectAttribute; } }
        /// <summary>
        /// String values pass straight through. A stored null string and a missing key both come
        /// back as null, so the two cannot be told apart here.
        /// </summary>
        public string Type { get { string c; if ( TryGetValue<string>( "Type", out c ) ) { return c; } else { return null; } } }
        public int? MaxIndex { get { int c; if ( TryGetValue<int>( "MaxIndex", out c ) ) { return c; } else { return null; } } }
        public Quantity PenetrationSpeed { get { Quantity c; if ( TryGetValue<Quantity>( "PenetrationSpeed", out c ) ) { return c; } else { return null; } } }
        public Quantity DepenetrationSpeed { get { Quantity c; if ( TryGetValue<Quantity>( "DepenetrationSpeed", out c ) ) { return c; } else { return null; } } }
        public Quantity ZTolerance { get { Quantity c; if ( TryGetValue<Quantity>( "ZTolerance", out c ) ) { return c; } else { return null; } } }
        public Quantity PositionTolerance { get { Quantity c; if ( TryGetValue<Quantity>( "PositionTolerance", out c ) ) { return c; } else { return null; } } }
        /// <summary>
        /// Each of the three depths is a separate lookup, so any ordering between min, default and
        /// max depends on the stored values, not on this class.
        /// </summary>
        public Quantity DefNdlPenetrDepth { get { Quantity c; if ( TryGetValue<Quantity>( "DefNdlPenetrDepth", out c ) ) { return c; } else { return null; } } }
        public Quantity MaxNdlPenetrDepth { get { Quantity c; if ( TryGetValue<Quantity>( "MaxNdlPenetrDepth", out c ) ) { return c; } else { return null; } } }
        public Quantity MinNdlPenetrDepth { get { Quantity c; if ( TryGetValue<Quantity>( "MinNdlPenetrDepth", out c ) ) { return c; } else { return null; } } }
    }
}
