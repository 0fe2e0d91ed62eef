/*
 * Base for activities that a direct execution session runs. An activity carries ActivityData,
 * takes its name, description and type name from it, and holds a sync token whose completion marks
 * the activity done. An activity built with a session lets that session initialize its data, and
 * it can later run itself through Execute, which hands it back to the same session. One built from
 * ActivityData alone has no session, so its Execute throws. Identity rests on ObjectId alone, so
 * equality and hash code ignore the parameters and the data.
 */
using System;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    public abstract class Activity : DriverObject, IEquatable<IActivity>, IActivity
    {
        private ActivityData _activityData;
        internal IAsyncResult SyncToken;
        internal DirectExecutionSession ExecutionSession;

        /// <summary>
        /// The result of the activity, available when IsCompleted is true.
        /// </summary>
        public IActivityResult Result { get; internal set; }

        /// <summary>
        /// Indication if this activity has completed.
        /// </summary>
        public bool IsCompelete
        {
            get
            {
                // With no token there is nothing to ask, so the activity counts as not complete.
                if (this.SyncToken == null)
                    return false;
                return this.SyncToken.IsCompleted;
            }
        }

        protected Activity()
            : base()
        {
        }

        protected Activity(IDirectExecutionSession session):this()
        {
            if (session == null)
                throw new ArgumentNullException("session");
            // The cast needs the concrete DirectExecutionSession; any other
            // IDirectExecutionSession implementation raises InvalidCastException here.
            this.ExecutionSession = (DirectExecutionSession)session;
            // The session receives the activity before the constructor returns, so the activity is
            // already set up for that session by the time the caller holds it.
            ExecutionSession.InitActivityData(this);
        }

        protected Activity(ActivityData data)
            : this()
        {
            if (data == null)
                throw new ArgumentNullException("data");
            this.DataObject = data;
        }

        /// <summary>
        /// Executes this activity within the current session.
        /// </summary>
        /// <exception cref="DriverOperationFailedException">The activity was no initialitize with a session instance, use execute on ISession instead.</exception>
        /// <returns></returns>
        public IActivityResult Execute()
        {
            if (this.ExecutionSession == null)
            {
                throw new DriverOperationFailedException("The Activity must be initialized using a Session. Or use session.Execute instead");
            }
            return this.ExecutionSession.Execute(this);
        }

        internal ActivityData DataObject
        {
            get
            {
                return this._activityData;
            }
            set
            {
                this._activityData = value;
                // Clearing drops values set against earlier data, so the parameters always belong
                // to the current data.
                this.parameters.Clear();
                Name = this._activityData.ActivityName;
                // Description and TypeName both take the activity description's name.
                Description = this._activityData.ActivityDescription.DescriptionName;
                TypeName = this._activityData.ActivityDescription.DescriptionName;
            }
        }

        public bool Equals(IActivity other)
        {
            if (other == null)
                return false;

            // Only ObjectId is compared, and DriverObject gives each instance a new Guid, so two
            // activities over the same data stay unequal unless ObjectId is reassigned.
            return other.ObjectId.Equals(this.ObjectId);   
        }

        public override int GetHashCode()
        {
            return this.ObjectId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is IActivity))
                return false;
            return Equals((IActivity)obj);
        }


        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[Activity: ");
            builder.Append("objectId=" + this.ObjectId);
            builder.Append(", name=" + this.Name);
            builder.Append(", TypeName=" + this.TypeName);
            builder.Append("]");
            return builder.ToString();
        }

        protected override IParameterDefinitionContainer ProvideDefinitionContainer()
        {
            // The container comes from the definitions manager's activity definitions;
            // DriverObject.Definition caches it after the first call.
            return this.DefinitionsManager.Activities.GetClientDefinition(this);
        }
    }
}
