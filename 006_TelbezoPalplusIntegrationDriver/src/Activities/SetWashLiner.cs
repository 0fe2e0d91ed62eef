using System;
using System.Resources;
using System.Reflection;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>Defines the SetWashLiner activity.</summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetWashLiner")]
    public class SetWashLiner : Activity
    {

        /// <summary>Initializes a new instance of the SetWashLiner class.</summary>
        /// <param name="directExecutionSession">Direct execution session.</param>
        public SetWashLiner(Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the SetWashLiner class with the specified
        ///     parameter values.
        /// </summary>
        /// <param name="dataObject">Parameters of the activity.</param>
        internal SetWashLiner(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>Initializes a new instance of the SetWashLiner class.</summary>
        public SetWashLiner()
        {
        }

        /// <summary>Gets the type name of the activity.</summary>
        public static string TypeName
        {
            get
            {
                // This string must match the name in the DriverModelObject attribute, or lookups
                // by type name and by metadata would disagree.
                return "SetWashLiner";
            }
        }

        /// <summary>Gets the driver model object metadata.</summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // The [0] index assumes the attribute on this class is always present; it is, so
                // the lookup cannot run past the end of the array.
                return typeof(SetWashLiner).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>Gets or sets the Target parameter value.</summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                // A Target that was never set reads as null rather than throwing, so callers must
                // check for null before use.
                return TryGetValue<IModuleReference>("Target", out value) ? value : null;
            }
            set
            {
                this["Target"] = value;
            }
        }

        /// <summary>Gets the definition of the Target parameter.</summary>
        public IParameterDefinition Target_Definition
        {
            get
            {
                // The cast assumes Definition implements IParameterDefinitionContainer; if it does
                // not, this throws InvalidCastException.
                return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("Target");
            }
        }

        /// <summary>Gets or sets the FlowRate parameter value.</summary>
        public Quantity FlowRate
        {
            get
            {
                Quantity value;
                // FlowRate is null until assigned, so an unset rate and a cleared rate look the
                // same to a caller.
                return TryGetValue<Quantity>("FlowRate", out value) ? value : null;
            }
            set
            {
                this["FlowRate"] = value;
            }
        }

        /// <summary>Gets the definition of the FlowRate parameter.</summary>
        public IParameterDefinition FlowRate_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("FlowRate");
            }
        }

        /// <summary>Gets or sets the State parameter value.</summary>
        public Boolean? State
        {
            get
            {
                Boolean value;
                // The stored value is a plain Boolean, and null here only means the parameter was
                // never set, not that the liner is off.
                return TryGetValue<Boolean>("State", out value) ? (Boolean?)value : null;
            }
            set
            {
                // Assigning null stores null under the key, and the getter then returns null if
                // TryGetValue fails on it.
                this["State"] = value;
            }
        }

        /// <summary>Gets the definition of the State parameter.</summary>
        public IParameterDefinition State_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)Definition).GetParameterDefinition("State");
            }
        }
    }
}
