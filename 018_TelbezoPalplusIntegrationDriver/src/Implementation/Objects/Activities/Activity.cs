/*
 * Abstract base for activities, holding a link to an execution session, the activity data and
 * completion state. An activity comes either from a session, which stores the session and lets it
 * initialize the activity's data, or from ActivityData, which first takes a name from a
 * DriverModelObjectAttribute and then copies names from the data. Execute and CloneForValidation
 * both need the session. Identity is the inherited ObjectId, and the parameter definition is
 * looked up among the client activity definitions by TypeName.
 */
using System;
using System.Linq;
using System.Text;
using NLog;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities
{
    /// <summary>
    /// Either create an Activity using the sessions.createActivity method or using var.getActivity method to access an activity variable. 
    /// The activity class is the base for all CASSE  activities. You can set the activities parameters and its properties. 
    /// </summary>
    abstract public class Activity : DriverObject<IActivityDefinition>, IEquatable<IActivity>, IActivity
    {
        /// <summary>
        /// Assigned by code outside this class; IsCompelete stays false while it is null.
        /// </summary>
        internal IAsyncResult SyncToken;
        internal DirectExecutionSession ExecutionSession;
        ActivityData _activityData;

        #region IActivity Members

        public IActivityResult Result { get; internal set; }

        public bool IsCompelete
        {
            get
            {
                if (SyncToken == null) return false;
                return SyncToken.IsCompleted;
            }
        }

        #endregion

       protected Activity()
       { 
            // Inherited attributes count too; only the first one found supplies the name.
            var attributes = GetType().GetCustomAttributes(typeof(DriverModelObjectAttribute), true);
            if (attributes.Length > 0)
            {
                var attribute = attributes[0] as DriverModelObjectAttribute;
                Name = attribute.Name;
            }
            
        }

        /// <summary>
        /// This path does not chain to the parameterless constructor, so no attribute name is read
        /// here.
        /// </summary>
        protected Activity(IDirectExecutionSession session)
        {
            if (session == null)
                throw new ArgumentNullException("session");
            // The cast requires the concrete DirectExecutionSession; any other
            // IDirectExecutionSession throws InvalidCastException.
            ExecutionSession = (DirectExecutionSession)session;
            ExecutionSession.InitActivityData(this);
        }

        /// <summary>
        /// The attribute name set by this() is then overwritten by the data's ActivityName in the
        /// DataObject setter.
        /// </summary>
        protected Activity(ActivityData data):this()
        {
            if (data == null)
                throw new ArgumentNullException("data");

            DataObject = data;
        }

        #region IActivity Specific Members

        public IActivityResult Execute()
        {
            // An activity built only from ActivityData has no session and always ends here.
            if (ExecutionSession == null)
                throw new DriverOperationFailedException("The Activity must be initialized using a Session. Or use session.Execute instead");
            return ExecutionSession.Execute(this);
        }

        #endregion

        #region activity Specific members

        /// <summary>
        /// The internal data object
        /// </summary>
        internal ActivityData DataObject 
        {
            get
            {
                return _activityData;
            }
            set
            {
                _activityData = value;
                // Assigning new data empties the existing parameter collection; the value must not
                // be null, because the setter reads it at once.
                parameters.Clear();

                Name = this._activityData.ActivityName;
                Description = _activityData.ActivityDescription.DescriptionName;
                // TypeName gets the description name, which is the key the definition managers
                // store definitions under, so ProvideDefinitionContainer can find this activity's
                // definition.
                TypeName =  _activityData.ActivityDescription.DescriptionName;
            }
        }


        /// <summary>
        /// Creates a copy of this activity for Validating without changing the original active state. 
        /// </summary>
        /// <returns>The new validating Clone</returns>
        internal Activity CloneForValidation()
        {
            // MemberwiseClone copies field references, so the clone keeps the same ObjectId and
            // session and compares equal to the original; only the parameter collection is
            // replaced, and the values are copied in after the session has initialized the clone.
            var clone = (Activity)MemberwiseClone();
            clone.parameters = new ParameterCollection();
            ExecutionSession.InitActivityData(clone);
            clone.parameters.SetValues(this.parameters);
            return clone;
        }

        #endregion

        #region IActivity Members
        public bool Equals(IActivity other)
        {
            if (other == null)
                return false;

            // Identity is ObjectId alone; name and data are ignored, and GetHashCode follows the
            // same rule.
            return other.ObjectId.Equals(ObjectId);
        }

        #endregion

        #region system Members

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
            var sb = new StringBuilder();
            sb.Append("[Activity: ");
            sb.Append("objectId=" + this.ObjectId);
            sb.Append(", name=" + this.Name);
            sb.Append(", TypeName=" + this.TypeName);
            sb.Append("]");
            return sb.ToString();
        }
        #endregion

        protected override IParameterDefinitionContainer  ProvideDefinitionContainer()
        {
            // Gives null when no definition has this TypeName or, with the visibility filter on,
            // when it is not visible to the driver.
            return DefinitionsManager.Activities.GetClientDefinition(this);
        }


        public object Tag { get; set; }

    }
}
