/*
 * Carries the parameters of the activity registered as PrimeDilutor: two module references,
 * Dilutor and WastePosition, an optional SolventPort number, and Volume and FlowRate quantities.
 * All values live in the Activity base's keyed store under their property names. Getters report a
 * missing entry as null, including the int? port, and setters write through the indexer under the
 * same name. Each parameter has a _Definition companion that finds its parameter definition by
 * that name.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "PrimeDilutor")]
    public class PrimeDilutor : Activity
    {
        #region Constructors

        public PrimeDilutor(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        internal PrimeDilutor(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public PrimeDilutor()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "PrimeDilutor"; } }

        /// <summary>
        /// Re-read by reflection on every access; index 0 throws IndexOutOfRangeException if the
        /// attribute is gone.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(PrimeDilutor).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }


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

        /// <summary>
        /// A second module reference alongside Dilutor, stored under its own key, so the two can
        /// point at different modules or be left unset independently.
        /// </summary>
        public IModuleReference WastePosition
        {
            get
            {
                IModuleReference value;
                return TryGetValue(nameof(WastePosition), out value) ? value : null;
            }
            set
            {
                this[nameof(WastePosition)] = value;
            }
        }

        public IParameterDefinition WastePosition_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(WastePosition));

        public int? SolventPort
        {
            get
            {
                int value;
                // An unset port comes back as null rather than 0: a stored 2 returns 2, a stored 0
                // returns 0, and no entry returns default(int?).
                return TryGetValue(nameof(SolventPort), out value) ? value : default(int?);
            }
            set
            {
                this[nameof(SolventPort)] = value;
            }
        }

        /// <summary>
        /// The cast runs on each access and throws InvalidCastException if Definition is not an
        /// IParameterDefinitionContainer.
        /// </summary>
        public IParameterDefinition SolventPort_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(SolventPort));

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
