namespace Telbezo.Palplus.Integration.Driver.Direct
{
	using System;
	using System.Collections.Generic;
	using Telbezo.Palplus.Integration.Driver.Exceptions;

	/// <summary>
	/// The activity batch action
	/// </summary>
	[Obsolete("Not supported, use ActivityBatch")]
	public abstract class ActivityBatchAction : IActivityBatch
	{
		/// <summary>
		/// The ok
		/// </summary>
		protected const int OK = 0;

		/// <summary>
		/// The error
		/// </summary>
		protected const int ERROR = 1;

		/// <summary>
		/// Gets the activities.
		/// </summary>
		/// <value>The activities.</value>
		internal ActivityBatch Activities { get; private set; }

		/// <summary>
		/// Gets the session.
		/// </summary>
		/// <value>The session.</value>
		internal IDirectExecutionSession Session { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ActivityBatchAction"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		protected ActivityBatchAction(string name)
		{
			// The batch exists from construction, so Name and IsCompelete work before Prepare; the
			// other members require a session first.
			Activities = new ActivityBatch(name);
		}

		/// <summary>
		/// Creates the activity.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>IActivity.</returns>
		protected IActivity CreateActivity(string name)
		{
			// Session is set only by Prepare, so calling this from outside Prepare before the
			// first Prepare throws a NullReferenceException.
			return Session.CreateActivity(name);
		}

		/// <summary>
		/// Creates the activity.
		/// </summary>
		/// <typeparam name="TActivity">The type of the t activity.</typeparam>
		/// <returns>TActivity.</returns>
		protected TActivity CreateActivity<TActivity>() where TActivity : IActivity, new()
		{
			// The generic overload has the same precondition: Session must already be set by
			// Prepare.
			return Session.CreateActivity<TActivity>();
		}

		/// <summary>
		/// Adds the specified activity.
		/// </summary>
		/// <param name="activity">The activity.</param>
		protected void Add(IActivity activity)
		{
			Activities.Add(activity);
		}

		/// <summary>
		/// Adds the specified activity batch.
		/// </summary>
		/// <param name="theActivityBatch">The activity batch.</param>
		/// <exception cref="System.ArgumentNullException">theActivityBatch</exception>
		/// <exception cref="System.ArgumentException">Circular batch execution. Cannot execute [{0}] in itself</exception>
		/// <exception cref="DriverOperationFailedException">The given Activity Batch cannot be added!</exception>
		protected void Add(IActivityBatch theActivityBatch)
		{
			// A null batch is rejected before any type check, so the caller gets
			// ArgumentNullException rather than a null dereference.
			if (theActivityBatch == null)
			{
				throw new ArgumentNullException("theActivityBatch");
			}
			// Only an exact runtime type match counts as circular; a different subclass that adds
			// this one indirectly is not detected here.
			if (this.GetType().Equals(theActivityBatch.GetType()))
			{
				throw new ArgumentException(string.Format("Circular batch execution. Cannot execute [{0}] in itself", theActivityBatch.GetType()));
			}
			// A plain ActivityBatch is copied in as it stands, with no session needed.
			ActivityBatch batch = theActivityBatch as ActivityBatch;
			if (batch != null)
			{
				Activities.AddRange(batch);
			}
			else
			{
				ActivityBatchAction batchAction = theActivityBatch as ActivityBatchAction;
				if (batchAction != null)
				{
					// A nested action needs this action's session to prepare itself, so it can
					// only be added while this action is inside its own Prepare.
					if (Session == null)
					{
						throw new DriverException("Activity Action must be prepared first");
					}
					// Preparing the nested action clears and rebuilds its own batch, and then its
					// activities are copied into this one.
					batch = batchAction.Prepare(Session);
					Activities.AddRange(batch);
				}
				else
				{
					// Any other IActivityBatch implementation cannot be merged, because its
					// contents cannot be obtained here.
					throw new DriverOperationFailedException("The given Activity Batch cannot be added!");
				}
			}
		}

		/// <summary>
		/// Invokes the prepare phase of the activity batch
		/// </summary>
		/// <param name="directSession">The direct session.</param>
		/// <returns>Execution state of prepare phase</returns>
		public ActivityBatch Prepare(IDirectExecutionSession directSession)
		{
			// The session is stored before Prepare runs so that CreateActivity and nested Add
			// calls inside Prepare can use it.
			Session = directSession;
			// The list is cleared so that calling Prepare again rebuilds the batch instead of
			// adding duplicates.
			Activities.Clear();
			// The int returned by the subclass is ignored; only the filled Activities batch is
			// returned.
			this.Prepare();
			return Activities;
		}

		/// <summary>
		/// This method is being invoked when the activity batch should be prepared.
		/// </summary>
		/// <returns>For future use!</returns>
		protected abstract int Prepare();

		/// <summary>
		/// Gets the name of the <see cref="IActivityBatch"/>
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return Activities.Name; }
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="ActivityBatchAction"/> is compelete.
		/// </summary>
		/// <value><c>true</c> if compelete; otherwise, <c>false</c>.</value>
		public bool IsCompelete
		{
			get { return Activities.IsCompelete; }
		}

		/// <summary>
		/// Gets the execution results of the <see cref="IActivityBatch"/>
		/// If the batch was not executed yet, all results are empty strings
		/// </summary>
		/// <value>The results.</value>
		/// <exception cref="DriverException">Activity Action must be prepared first</exception>
		public IEnumerable<IActivityResult> Results
		{
			get
			{
				// Results, Contains and both enumerators throw until Prepare has been called at
				// least once.
				if (Session == null)
				{
					throw new DriverException("Activity Action must be prepared first");
				}
				return Activities.Results;
			}
		}

		/// <summary>
		/// Determines whether the batch contains the given <see cref="IActivity"/>
		/// </summary>
		/// <param name="activity">The Activity</param>
		/// <returns>
		/// <c>true</c> if the batch contains the activity; otherwise, <c>false</c>.
		/// </returns>
		/// <exception cref="DriverException">Activity Action must be prepared first</exception>
		public bool Contains(IActivity activity)
		{
			if (Session == null)
			{
				throw new DriverException("Activity Action must be prepared first");
			}
			return Activities.Contains(activity);
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.</returns>
		/// <exception cref="DriverException">Activity Action must be prepared first</exception>
		public IEnumerator<IActivity> GetEnumerator()
		{
			if (Session == null)
			{
				throw new DriverException("Activity Action must be prepared first");
			}
			return Activities.GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>An <see cref="T:System.Collections.IEnumerator"></see> object that can be used to iterate through the collection.</returns>
		/// <exception cref="DriverException">Activity Action must be prepared first</exception>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			if (Session == null)
			{
				throw new DriverException("Activity Action must be prepared first");
			}
			return Activities.GetEnumerator();
		}
	}
}
