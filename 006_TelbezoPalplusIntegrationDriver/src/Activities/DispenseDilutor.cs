/*
 * Describes the activity registered as DispenseDilutor through three parameters: a dilutor module
 * reference, a Volume and a FlowRate. None has a backing field. Each getter asks the Activity base
 * for the value stored under the property name and returns null when there is none, and each
 * setter writes through the base indexer under that name. The _Definition properties pair each
 * parameter with its definition, also looked up by name.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "DispenseDilutor")]
    public class DispenseDilutor : Activity
    {
        #region Constructors

        public DispenseDilutor(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        internal DispenseDilutor(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public DispenseDilutor()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "DispenseDilutor"; } }

        /// <summary>
        /// The reflection call runs on every access; a missing attribute leaves the array empty,
        /// and reading element 0 throws IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(DispenseDilutor).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }


        /// <summary>
        /// Dilutor
        /// </summary>
        public IModuleReference Dilutor
        {
            get
            {
                IModuleReference value;
                // Returns null when no value is stored, so callers must null-check before using
                // the dilutor reference.
                return TryGetValue(nameof(Dilutor), out value) ? value : null;
            }
            set
            {
                this[nameof(Dilutor)] = value;
            }
        }

        /// <summary>
        /// Casts Definition to IParameterDefinitionContainer on each read; a Definition of another
        /// type throws InvalidCastException.
        /// </summary>
        public IParameterDefinition Dilutor_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(Dilutor));

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue(nameof(Volume), out value) ? value : null;
            }
            set
            {
                this[nameof(Volume)] = value;
            }
        }

        public IParameterDefinition Volume_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(Volume));

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue(nameof(FlowRate), out value) ? value : null;
            }
            set
            {
                this[nameof(FlowRate)] = value;
            }
        }

        public IParameterDefinition FlowRate_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(FlowRate));

        #endregion
    }
}
