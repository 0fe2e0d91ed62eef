/*
 * Declares the Depenetrate activity, which has a single boolean parameter, WipeOff, held in the
 * inherited parameter store. WipeOff_Definition gives access to that parameter's definition.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "Depenetrate")]
    public class Depenetrate : Activity
    {
        public Depenetrate(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal Depenetrate(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public Depenetrate()
        {
        }

        public static string TypeName
        {
            get { return "Depenetrate"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reflection lookup of the class's own attribute; indexing zero assumes the attribute
            // above is present.
            get { return ((DriverModelObjectAttribute[])typeof(Depenetrate).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }

        public bool? WipeOff
        {
            get
            {
                bool value;
                // The nullable result gives three states: the stored true or false, or null when
                // the store has no WipeOff entry.
                if (base.TryGetValue("WipeOff", out value))
                    return value;
                return null;
            }
            set { base["WipeOff"] = value; }
        }

        public IParameterDefinition WipeOff_Definition
        {
            // Shares the WipeOff key with the property above.
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("WipeOff"); }
        }
    }
}
