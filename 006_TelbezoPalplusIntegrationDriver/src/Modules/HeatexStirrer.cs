/*
 * Describes a heated stirrer that also implements the move-target, teach-target, object-container
 * and rotator interfaces. Its settings are read as typed values from the DynamicModule base's
 * named store. Each getter asks TryGetValue for one fixed key and returns null when that lookup
 * fails. Temperatures here are read directly, with no device error or state codes and no enum
 * conversion.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// This name string must stay equal to the literal TypeName returns, since the two are written
    /// out separately.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Type, "HeatexStirrerDescription")]
    public class HeatexStirrer : DynamicModule, ICapability, IModule, IModuleReference, IMoveTarget, IObjectContainer, IRotator, IStirrer, ITeachTarget
    {
        #region constructors

        internal HeatexStirrer()
        {
        }

        #endregion
        #region static properties

        /// <summary>
        /// Type name of the driver module.
        /// </summary>
        public static string TypeName
        {
            get { return "HeatexStirrerDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reads the DriverModelObject attribute declared on this class only (inherit is
                // false) and takes the first entry. That entry exists because the attribute is
                // applied once above.
                return typeof(HeatexStirrer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        #endregion
        #region properties
        /// <summary>
        /// Gets 'MaxIndex'.
        /// </summary>
        public int? MaxIndex
        {
            get
            {
                int var;
                // MaxIndex is int?, so a failed lookup yields null rather than 0, and 0 can be a
                // real stored index.
                if (this.TryGetValue("MaxIndex", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'VialType'.
        /// </summary>
        public IModuleReference VialType
        {
            get
            {
                IModuleReference var;
                // VialType is read as an IModuleReference rather than a plain value, and it is
                // null when the key is absent.
                if (this.TryGetValue("VialType", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'StandbyTemperature'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity StandbyTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                if (this.TryGetValue("StandbyTemperature", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'ActualTemperature'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                if (this.TryGetValue("ActualTemperature", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'TemperatureSetpoint'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity TemperatureSetpoint
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                if (this.TryGetValue("TemperatureSetpoint", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'StandbyTempControl'.
        /// </summary>
        public bool? StandbyTempControl
        {
            get
            {
                bool var;
                // bool? gives three states: true, false, or null when the lookup fails.
                if (this.TryGetValue("StandbyTempControl", out var))
                {
                    return var;
                }
                return null;
            }
        }

        #endregion
    }
}
