using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Registered as "CollisionAvoidanceSystemDescription", kept equal to TypeName. UseSharedSpace
    /// and StrictBoundries are bool? and return null when not stored. Unset is not the same as
    /// false, so callers must choose their own default. The property name StrictBoundries is also
    /// its storage key, so it has to keep that spelling to keep reading stored values.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "CollisionAvoidanceSystemDescription")]
    internal class CollisionAvoidanceSystem : DynamicModule
    {
        /// <summary>
        /// Internal, so instances come only from inside this assembly.
        /// </summary>
        internal CollisionAvoidanceSystem() { }


        /// <summary>
        /// Must match the attribute's type name string.
        /// </summary>
        public static string TypeName { get { return "CollisionAvoidanceSystemDescription"; } }

        /// <summary>
        /// The [0] index throws if the attribute is removed from this class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return (typeof(CollisionAvoidanceSystem).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]) as DriverModelObjectAttribute; } }



        /// <summary> Timeout
        /// <para> Article in user's manual: Collision Avoidance System Module </para> 
        /// </summary>
        public Quantity Timeout { get { Quantity value; if (TryGetValue("Timeout", out value)) { return value; } else { return null; } } }

        /// <summary> UseSharedSpace
        /// <para> Article in user's manual: Collision Avoidance System Module </para> 
        /// </summary>
        public bool? UseSharedSpace { get { bool value; if (TryGetValue("UseSharedSpace", out value)) { return value; } else { return null; } } }

        /// <summary> Required if UseSharedSpace is true. Left boundary within which movements are possible.. This value is optional to the Configurator.
        /// <para> Article in user's manual: Collision Avoidance System Module </para> 
        /// </summary>
        public Quantity LeftBoundary { get { Quantity value; if (TryGetValue("LeftBoundary", out value)) { return value; } else { return null; } } }

        /// <summary> Required if UseSharedSpace is true. Right boundary within which movements are possible.. This value is optional to the Configurator.
        /// <para> Article in user's manual: Collision Avoidance System Module </para> 
        /// </summary>
        public Quantity RightBoundary { get { Quantity value; if (TryGetValue("RightBoundary", out value)) { return value; } else { return null; } } }

        /// <summary> Required if UseSharedSpace is true. Required value. Default value is false.. This value is optional to the Configurator.
        /// <para> Article in user's manual: Collision Avoidance System Module </para> 
        /// </summary>
        public bool? StrictBoundries { get { bool value; if (TryGetValue("StrictBoundries", out value)) { return value; } else { return null; } } }




    }
}
