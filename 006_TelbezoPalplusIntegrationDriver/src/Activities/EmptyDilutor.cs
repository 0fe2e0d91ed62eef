/*
 * Holds the two parameters of the activity registered as EmptyDilutor: a dilutor module reference
 * and a FlowRate quantity, with no volume parameter. Both live in the Activity base's keyed store
 * under their property names. Getters return null when nothing is stored, setters write through
 * the indexer, and each _Definition property finds the matching parameter definition by the same
 * name.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "EmptyDilutor")]
    public class EmptyDilutor : Activity
    {
        #region Constructors

        public EmptyDilutor(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        internal EmptyDilutor(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public EmptyDilutor()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "EmptyDilutor"; } }

        /// <summary>
        /// Reads the attribute fresh each time; without it, index 0 of the empty array throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(EmptyDilutor).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }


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

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // Null means no FlowRate has been stored for this activity.
                return TryGetValue(nameof(FlowRate), out value) ? value : null;
            }
            set
            {
                this[nameof(FlowRate)] = value;
            }
        }

        /// <summary>
        /// Throws InvalidCastException if Definition does not implement
        /// IParameterDefinitionContainer.
        /// </summary>
        public IParameterDefinition FlowRate_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(FlowRate));

        #endregion
    }
}
