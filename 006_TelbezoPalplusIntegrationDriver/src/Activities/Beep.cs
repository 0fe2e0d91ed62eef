/*
 * Declares the Beep activity, whose two Quantity parameters, Duration and Frequency, are kept in
 * the base Activity parameter store under their own names. A matching _Definition property fetches
 * each parameter's definition under the same key. The class carries no execution code of its own.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "Beep")]
    public class Beep : Activity
    {
        public Beep(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal Beep(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public Beep()
        {
        }

        public static string TypeName
        {
            get { return "Beep"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Finds this class's own DriverModelObject attribute by reflection and takes the first
            // match, which relies on the attribute above staying in place.
            get { return ((DriverModelObjectAttribute[])typeof(Beep).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }

        public Quantity Duration
        {
            get
            {
                Quantity value;
                // An absent Duration entry comes back as null, not as a zero quantity.
                if (base.TryGetValue("Duration", out value))
                    return value;
                return null;
            }
            set { base["Duration"] = value; }
        }

        public IParameterDefinition Duration_Definition
        {
            // The key must stay identical to the one Duration reads and writes.
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("Duration"); }
        }

        public Quantity Frequency
        {
            get
            {
                Quantity value;
                if (base.TryGetValue("Frequency", out value))
                    return value;
                return null;
            }
            set { base["Frequency"] = value; }
        }

        public IParameterDefinition Frequency_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("Frequency"); }
        }
    }
}
