/*
 * Holds the parameters of the activity registered as AspirateDilutor: a dilutor module reference
 * and four Quantity values (Volume, FlowRate, OverfillRate, PullupDelay). There are no fields.
 * Each property reads the Activity base's keyed store with TryGetValue and writes through its
 * indexer, keyed by nameof of the property. Each parameter has a matching _Definition property
 * that fetches its parameter definition by the same key, so renaming a property changes the key
 * for both storage and definition lookup.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// TypeName repeats this attribute's name as a literal, and Metadata reads the attribute back
    /// by reflection, so a rename must change both places.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "AspirateDilutor")]
    public class AspirateDilutor : Activity
    {
        #region Constructors

        /// <summary>
        /// None of the constructors adds setup; each only selects which base constructor runs.
        /// </summary>
        public AspirateDilutor(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        /// <summary>
        /// Internal, so only this assembly can wrap an existing ActivityData.
        /// </summary>
        internal AspirateDilutor(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public AspirateDilutor()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "AspirateDilutor"; } }

        /// <summary>
        /// Reflects on every access, skips inherited attributes and takes element 0; if the
        /// attribute were removed, the array would be empty and indexing would throw
        /// IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(AspirateDilutor).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }


        /// <summary>
        /// Dilutor
        /// </summary>
        public IModuleReference Dilutor
        {
            get
            {
                IModuleReference value;
                // A missing entry yields null, so null here means the parameter was never set.
                return TryGetValue(nameof(Dilutor), out value) ? value : null;
            }
            set
            {
                this[nameof(Dilutor)] = value;
            }
        }

        /// <summary>
        /// Re-evaluated on each access; the explicit cast throws InvalidCastException when
        /// Definition does not implement IParameterDefinitionContainer.
        /// </summary>
        public IParameterDefinition Dilutor_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(Dilutor));

        /// <summary>
        /// Volume, FlowRate, OverfillRate and PullupDelay follow the Dilutor pattern with Quantity
        /// values: null when absent, and stored under their own property names.
        /// </summary>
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

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity OverfillRate
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue(nameof(OverfillRate), out value) ? value : null;
            }
            set
            {
                this[nameof(OverfillRate)] = value;
            }
        }

        public IParameterDefinition OverfillRate_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(OverfillRate));

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity PullupDelay
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue(nameof(PullupDelay), out value) ? value : null;
            }
            set
            {
                this[nameof(PullupDelay)] = value;
            }
        }

        public IParameterDefinition PullupDelay_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(PullupDelay));

        #endregion
    }
}
