using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Registers this class as the module for the "ObstacleDescription" type name, kept equal to
    /// TypeName. It also implements ITeachTarget. Each extension returns null when not stored, not
    /// zero.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "ObstacleDescription")]
    internal class Obstacle : DynamicModule, ITeachTarget
    {
        /// <summary>
        /// Internal constructor, so only this assembly creates obstacles.
        /// </summary>
        internal Obstacle() { }


        /// <summary>
        /// Must match the attribute's type name string exactly.
        /// </summary>
        public static string TypeName { get { return "ObstacleDescription"; } }

        /// <summary>
        /// Throws on [0] if the DriverModelObjectAttribute is taken off this class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return (typeof(Obstacle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]) as DriverModelObjectAttribute; } }



        /// <summary> Used to expand the obstacle size in x direction around the obstacle origin.
        /// <para> Article in user's manual: Obstacle Module </para> 
        /// </summary>
        public Quantity ExtensionX { get { Quantity value; if (TryGetValue("ExtensionX", out value)) { return value; } else { return null; } } }

        /// <summary> Used to expand the obstacle size in y direction around the obstacle origin.
        /// <para> Article in user's manual: Obstacle Module </para> 
        /// </summary>
        public Quantity ExtensionY { get { Quantity value; if (TryGetValue("ExtensionY", out value)) { return value; } else { return null; } } }

        /// <summary> Used to expand the obstacle size in z direction above the obstacle origin.
        /// <para> Article in user's manual: Obstacle Module </para> 
        /// </summary>
        public Quantity ExtensionZ { get { Quantity value; if (TryGetValue("ExtensionZ", out value)) { return value; } else { return null; } } }
    }
}
