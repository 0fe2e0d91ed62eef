/*
 * Declares the activity registered as SetToolState with an Attachable module reference and an
 * AttachmentState flag. Each is stored in the Activity base's keyed store under its property name.
 * Getters return null when no value is stored, setters write through the indexer, and each
 * _Definition property looks up the parameter definition by that name.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "SetToolState")]
    public class SetToolState : Activity
    {
        #region Constructors

        public SetToolState(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        internal SetToolState(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public SetToolState()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "SetToolState"; } }

        /// <summary>
        /// Reflection runs on each access; without the attribute, element 0 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(SetToolState).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }


        public IModuleReference Attachable
        {
            get
            {
                IModuleReference value;
                return TryGetValue(nameof(Attachable), out value) ? value : null;
            }
            set
            {
                this[nameof(Attachable)] = value;
            }
        }

        public IParameterDefinition Attachable_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(Attachable));

        public bool? AttachmentState
        {
            get
            {
                bool value;
                // Three outcomes: a stored true or false comes back unchanged, and no entry gives
                // default(bool?), which is null, so unset is distinct from false.
                return TryGetValue(nameof(AttachmentState), out value) ? value : default(bool?);
            }
            set
            {
                this[nameof(AttachmentState)] = value;
            }
        }

        public IParameterDefinition AttachmentState_Definition => ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition(nameof(AttachmentState));

        #endregion
    }
}
