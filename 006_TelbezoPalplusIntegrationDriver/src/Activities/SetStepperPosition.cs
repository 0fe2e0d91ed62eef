/*
 * Declares the activity registered as SetStepperPosition with two parameters, a Target module
 * reference and a Position number. Both are kept in the Activity base's keyed store under their
 * property names. Getters return null when nothing is stored, setters write through the indexer,
 * and each _Definition property finds the parameter definition by the same name.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "SetStepperPosition")]
    public class SetStepperPosition : Activity
    {
        #region Constructors

        public SetStepperPosition(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        internal SetStepperPosition(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public SetStepperPosition()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "SetStepperPosition"; } }

        /// <summary>
        /// Reflects every time; index 0 throws IndexOutOfRangeException if the attribute is
        /// missing.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(SetStepperPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }


        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                return TryGetValue(nameof(Target), out value) ? value : null;
            }
            set
            {
                this[nameof(Target)] = value;
            }
        }
        public IParameterDefinition Target_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(Target));
        public double? Position
        {
            get
            {
                double value;
                // The nullable result separates an unset position from zero: no entry gives null,
                // while a stored 0.0 gives 0.0.
                return TryGetValue(nameof(Position), out value) ? value : default(double?);
            }
            set
            {
                // Null is passed to the indexer as a null double? under the Position key.
                this[nameof(Position)] = value;
            }
        }

        public IParameterDefinition Position_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(Position));

        #endregion
    }
}
