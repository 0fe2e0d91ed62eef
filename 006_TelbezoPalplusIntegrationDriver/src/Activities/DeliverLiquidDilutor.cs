/*
 * Carries the parameter set of the activity registered as DeliverLiquidDilutor: a dilutor module
 * reference, a volume, separate aspirate and dispense flow rates, an aspirate pullup delay, and
 * two optional integer ports. Every value lives in the Activity base's keyed store under the
 * property's own name. Values are read back with TryGetValue and written with the indexer.
 * Reference and Quantity properties report a missing entry as null, and the port properties do the
 * same through int?. Each parameter's _Definition companion looks up the definition under that
 * same name.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// TypeName returns this same literal, so keep the two identical when renaming.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "DeliverLiquidDilutor")]
    public class DeliverLiquidDilutor : Activity
    {
        #region Constructors

        public DeliverLiquidDilutor(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        /// <summary>
        /// Wraps an existing ActivityData; it is internal, so only code in this assembly can build
        /// an activity this way.
        /// </summary>
        internal DeliverLiquidDilutor(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public DeliverLiquidDilutor()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "DeliverLiquidDilutor"; } }

        /// <summary>
        /// Fetches the attribute by reflection on each call and ignores inherited ones; indexing
        /// element 0 throws IndexOutOfRangeException if the attribute is absent.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(DeliverLiquidDilutor).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }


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

        /// <summary>
        /// The cast and the lookup both run on every access, and the cast throws
        /// InvalidCastException if Definition is not an IParameterDefinitionContainer.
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

        /// <summary>
        /// AspirateFlowRate and DispenseFlowRate use separate keys, so setting one leaves the other
        /// unset (null) rather than sharing a value.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateFlowRate
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue(nameof(AspirateFlowRate), out value) ? value : null;
            }
            set
            {
                this[nameof(AspirateFlowRate)] = value;
            }
        }

        public IParameterDefinition AspirateFlowRate_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(AspirateFlowRate));

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspiratePullupDelay
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue(nameof(AspiratePullupDelay), out value) ? value : null;
            }
            set
            {
                this[nameof(AspiratePullupDelay)] = value;
            }
        }

        public IParameterDefinition AspiratePullupDelay_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(AspiratePullupDelay));

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseFlowRate
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue(nameof(DispenseFlowRate), out value) ? value : null;
            }
            set
            {
                this[nameof(DispenseFlowRate)] = value;
            }
        }

        public IParameterDefinition DispenseFlowRate_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(DispenseFlowRate));

        public int? SolventPort
        {
            get
            {
                int value;
                // The out value is a plain int; if TryGetValue fails, the result is default(int?),
                // which is null. An unset port therefore returns null, while a stored 0 returns 0.
                return TryGetValue(nameof(SolventPort), out value) ? value : default(int?);
            }
            set
            {
                // Assigning null passes a null int? to the indexer under the same key the getter
                // reads.
                this[nameof(SolventPort)] = value;
            }
        }

        public IParameterDefinition SolventPort_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(SolventPort));

        public int? DeliveryPort
        {
            get
            {
                int value;
                return TryGetValue(nameof(DeliveryPort), out value) ? value : default(int?);
            }
            set
            {
                this[nameof(DeliveryPort)] = value;
            }
        }

        public IParameterDefinition DeliveryPort_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(DeliveryPort));

        #endregion
    }
}
