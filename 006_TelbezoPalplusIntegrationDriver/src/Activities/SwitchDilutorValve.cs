/*
 * Declares the activity registered as SwitchDilutorValve with a Dilutor module reference and an
 * integer ValvePosition. Both are kept in the Activity base's keyed store under their property
 * names. Getters return null when nothing is stored, setters write through the indexer, and the
 * _Definition properties look up each parameter's definition by the same name.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "SwitchDilutorValve")]
    public class SwitchDilutorValve : Activity
    {
        #region Constructors

        public SwitchDilutorValve(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        internal SwitchDilutorValve(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public SwitchDilutorValve()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "SwitchDilutorValve"; } }

        /// <summary>
        /// Reflects on each access; a missing attribute leaves an empty array, and index 0 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(SwitchDilutorValve).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }


        /// <summary>
        /// Dilutor
        /// </summary>
        public IModuleReference Dilutor
        {
            get
            {
                IModuleReference value;
                return TryGetValue(nameof(Dilutor), out value) ? value : null;
            }
            set
            {
                this[nameof(Dilutor)] = value;
            }
        }

        public IParameterDefinition Dilutor_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(Dilutor));

        public int? ValvePosition
        {
            get
            {
                int value;
                // An unset valve position returns null, not 0; a stored 3 returns 3 and a stored 0
                // returns 0.
                return TryGetValue(nameof(ValvePosition), out value) ? value : default(int?);
            }
            set
            {
                this[nameof(ValvePosition)] = value;
            }
        }

        /// <summary>
        /// Throws InvalidCastException on each access if Definition does not implement
        /// IParameterDefinitionContainer.
        /// </summary>
        public IParameterDefinition ValvePosition_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(ValvePosition));

        #endregion
    }
}
