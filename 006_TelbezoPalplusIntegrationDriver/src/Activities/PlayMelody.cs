/*
 * Declares the PlayMelody activity, with a text MelodyName parameter and a numeric BeatFactor
 * parameter kept in the inherited parameter store. Each has a _Definition property fetched under
 * the same key. The class has no execution code of its own.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "PlayMelody")]
    public class PlayMelody : Activity
    {
        public PlayMelody(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal PlayMelody(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public PlayMelody()
        {
        }

        public static string TypeName
        {
            get { return "PlayMelody"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reads this class's own DriverModelObject attribute and indexes its first element.
            get { return ((DriverModelObjectAttribute[])typeof(PlayMelody).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }

        public string MelodyName
        {
            get
            {
                string value;
                // Yields null when no MelodyName entry has been stored.
                if (base.TryGetValue("MelodyName", out value))
                    return value;
                return null;
            }
            set { base["MelodyName"] = value; }
        }

        public IParameterDefinition MelodyName_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("MelodyName"); }
        }

        public double? BeatFactor
        {
            get
            {
                double value;
                // BeatFactor is nullable so that absence is reported as null instead of zero.
                if (base.TryGetValue("BeatFactor", out value))
                    return value;
                return null;
            }
            set { base["BeatFactor"] = value; }
        }

        public IParameterDefinition BeatFactor_Definition
        {
            // Shares the BeatFactor key with the property above.
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("BeatFactor"); }
        }
    }
}
