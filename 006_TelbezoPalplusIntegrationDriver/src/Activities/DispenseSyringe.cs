/*
 * Declares the DispenseSyringe activity as a typed wrapper over the inherited parameter store,
 * with Volume and FlowRate as Quantity entries stored under their own names. Each value has a
 * _Definition property that fetches its definition using the same key. No execution logic lives
 * here.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "DispenseSyringe")]
    public class DispenseSyringe : Activity
    {
        public DispenseSyringe(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal DispenseSyringe(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public DispenseSyringe()
        {
        }

        public static string TypeName
        {
            get { return "DispenseSyringe"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reads back the DriverModelObject attribute declared on this class; element zero
            // exists only while that attribute remains.
            get { return ((DriverModelObjectAttribute[])typeof(DispenseSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }

        public Quantity Volume
        {
            get
            {
                Quantity value;
                // Returns null when no Volume has been stored, so an unset volume and a missing
                // one look the same to callers.
                if (base.TryGetValue("Volume", out value))
                    return value;
                return null;
            }
            set { base["Volume"] = value; }
        }

        public IParameterDefinition Volume_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("Volume"); }
        }

        public Quantity FlowRate
        {
            get
            {
                Quantity value;
                // Same pattern as Volume: a missing FlowRate entry yields null.
                if (base.TryGetValue("FlowRate", out value))
                    return value;
                return null;
            }
            set { base["FlowRate"] = value; }
        }

        public IParameterDefinition FlowRate_Definition
        {
            // Looks up the definition under the key FlowRate also uses; the two must change
            // together.
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("FlowRate"); }
        }
    }
}
