/*
 * Declares the EmptySyringe activity, which has one Quantity parameter, FlowRate, kept in the base
 * parameter store. FlowRate_Definition fetches that parameter's definition under the same key.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "EmptySyringe")]
    public class EmptySyringe : Activity
    {
        public EmptySyringe(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal EmptySyringe(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public EmptySyringe()
        {
        }

        public static string TypeName
        {
            get { return "EmptySyringe"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reflection read of this class's own attribute, indexed at zero.
            get { return ((DriverModelObjectAttribute[])typeof(EmptySyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }

        public Quantity FlowRate
        {
            get
            {
                Quantity value;
                // A FlowRate that was never stored comes back as null rather than a default
                // quantity.
                if (base.TryGetValue("FlowRate", out value))
                    return value;
                return null;
            }
            set { base["FlowRate"] = value; }
        }

        public IParameterDefinition FlowRate_Definition
        {
            // Uses the FlowRate key, matching the property above.
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("FlowRate"); }
        }
    }
}
