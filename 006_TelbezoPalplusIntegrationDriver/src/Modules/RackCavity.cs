/*
 * Exposes a module registered under the model name RackCavityDescription as typed, read-only
 * properties. Each property passes a fixed key to the inherited TryGetValue and turns a failed
 * lookup into null, so a caller can tell an unset value apart from false or zero. Nothing is
 * cached or written here, and every read calls the base lookup again.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "RackCavityDescription")]
    class RackCavity : DynamicModule
    {
        #region "Fields"

        /// <summary>
        /// Must match the name passed to the attribute above; both are literals and nothing keeps
        /// them in step.
        /// </summary>
        public static string TypeName { get { return "RackCavityDescription"; } }
        /// <summary>
        /// Reflects over this class only (inherit is false) and takes the first
        /// DriverModelObjectAttribute, the one on the declaration above; indexing [0] would throw
        /// if that attribute were removed.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(RackCavity).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
        #endregion
        #region "Methods"

        #region "Constructors"

        internal RackCavity()
        {
        }

        #endregion

        #endregion

        public bool? IsImmutable
        {
            get
            {
                bool value;
                return TryGetValue("IsImmutable", out value) ? (bool?)value : null;
            }
        }

        public bool? IsEmbeddedResource
        {
            get
            {
                bool value;
                return TryGetValue("IsEmbeddedResource", out value) ? (bool?)value : null;
            }
        }

        public int? Index
        {
            get
            {
                int value;
                return TryGetValue("Index", out value) ? (int?)value : null;
            }
        }

        public EuclideanVector Offset
        {
            get
            {
                EuclideanVector value;
                return TryGetValue("Offset", out value) ? value : null;
            }
        }
    }
}
