/*
 * Declares the activity registered as GetStepperPosition with a single parameter, Target. Target
 * is a module reference kept in the Activity base's keyed store under the name "Target". The
 * getter returns null when no target is stored, and Target_Definition looks up the matching
 * definition by the same name.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "GetStepperPosition")]
    public class GetStepperPosition : Activity
    {
        #region Constructors

        public GetStepperPosition(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        internal GetStepperPosition(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public GetStepperPosition()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "GetStepperPosition"; } }

        /// <summary>
        /// Reflects on each access; removing the attribute makes element 0 throw
        /// IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(GetStepperPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }


        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                // Null means no target was set; no fallback module is supplied.
                return TryGetValue(nameof(Target), out value) ? value : null;
            }
            set
            {
                this[nameof(Target)] = value;
            }
        }

        public IParameterDefinition Target_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(Target));

        #endregion
    }
}
