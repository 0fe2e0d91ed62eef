/*
 * Abstract scheduled unit of work that runs on a resource inside a job. StartTime and Duration
 * combine a stored base value with an extension, and both are relative to the job's start. Setting
 * either raises a typed old/new event and PropertyChanged, while State raises PropertyChanged on
 * every set. Execute marks the block Running, locks its resource and records the start time.
 * OnActionBlockFinished unlocks the resource, marks the block Finished and records the stop time,
 * unless the block is already Done. AllocateResource and DeallocateResource convert the block into
 * an absolute time slice using the job's start.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using NLog;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	public abstract class ActionBlock : INotifyPropertyChanged, IActionBlockTimingInformation
	{
		protected static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.TimingInformation");

		private PropertyChangedEventHandler propertyChanged;
		private IntegerPropertyChangedEventHandler durationPropertyChanged;
		private IntegerPropertyChangedEventHandler startTimePropertyChanged;

		/// <summary>
		/// Base values without extensions; the getters add StartTimeExtension and
		/// DurationExtension.
		/// </summary>
		protected volatile int starttime;
		protected volatile int duration;
		private string name;
		private int jitterTime;
		private ActionBlockState state;

		protected DateTime executionStartTime;
		protected DateTime executionStopTime;

		protected ActionBlock()
		{
			State = ActionBlockState.Pending;
		}

		#region Properties

		public int Id { get; set; }

		public ActionBlockType Type { get; set; }

		/// <summary>
		/// Unknown when no resource is assigned.
		/// </summary>
		public ResourceType AssignedResourceType
		{
			get
			{
				var type = ResourceType.Unknown;
				if (AssignedResource != null)
				{
					type = AssignedResource.ResourceType;
				}
				return type;
			}
		}

		/// <summary>
		/// The setter discards its value; the id is always read from the resource, and is empty
		/// when none is assigned.
		/// </summary>
		public string AssignedResourceId
		{
			get
			{
				string resourceId = string.Empty;
				if (AssignedResource != null)
				{
					resourceId = AssignedResource.Identifier;
				}
				return resourceId;
			}
			set{}
		}

		public int TypeId { get; set; }

		/// <summary>
		/// Falls back to the Type name only when the name equals string.Empty; a name that was
		/// never assigned stays null.
		/// </summary>
		public string Name
		{
			get
			{
				if (name == string.Empty)
				{
					name = Type.ToString();
				}
				return name;
			}
			set { name = value; }
		}

		public Resource AssignedResource { get; set; }

		public int AssignedResourceIndex { get; set; }

		/// <summary>
		/// The getter adds the extension, but the setter stores the base value. With base 10 and
		/// extension 5, StartTime reads 15; setting it to 15 stores 15, so it then reads 20. Events
		/// fire only when the base value changes.
		/// </summary>
		public virtual int StartTime
		{
			get { return starttime + StartTimeExtension; }
			set
			{
				if (starttime != value)
				{
					int oldValue = starttime;
					starttime = value;
					if (startTimePropertyChanged != null)
					{
						var eventArgs = new IntegerPropertyChangedEventArgs
						{
							PropertyName = "StartTime",
							OldValue = oldValue,
							NewValue = value
						};
						startTimePropertyChanged(this, eventArgs);
					}
					NotifyPropertyChanged("StartTime");
				}
			}
		}

		/// <summary>
		/// Both terms include their extensions and are relative to the job start. For example,
		/// StartTime 15 and Duration 30 give an EndTime of 45.
		/// </summary>
		public int EndTime { get { return StartTime + Duration;} }

		public int StartTimeExtension { get; set; }

		/// <summary>
		/// Follows the same base-plus-extension rule and change-only events as StartTime.
		/// </summary>
		public virtual int Duration
		{
			get {return duration + DurationExtension;}
			set
			{
				if (duration != value)
				{
					int oldValue = duration;
					duration = value;
					if (durationPropertyChanged != null)
					{
						var eventArgs = new IntegerPropertyChangedEventArgs
						                	{
						                		PropertyName = "Duration",
						                		OldValue = oldValue,
						                		NewValue = value
						                	};
						durationPropertyChanged(this, eventArgs);
					}
					NotifyPropertyChanged("Duration");
				}
			}
		}

		public int DurationExtension { get; set; }

		public Job AssociatedJob { get; set; }

		/// <summary>
		/// Raises PropertyChanged on every set, even when the value is unchanged.
		/// </summary>
		public ActionBlockState State
		{
			get { return state; }
			set
			{
				state = value;
				NotifyPropertyChanged("State");
			}
		}

		public int JitterTime
		{
			get {return jitterTime;}
			set
			{
				if (jitterTime != value)
				{
					jitterTime = value;
					NotifyPropertyChanged("JitterTime");
				}
			}
		}
		#endregion

		public bool IsFinished
		{
			// Both Finished and Done count as finished.
			get {return ((State == ActionBlockState.Finished) || (State == ActionBlockState.Done));}
		}
		public bool IsRunning { get { return State == ActionBlockState.Running; } }

		public virtual bool CanExecute()
		{
			// Requires an assigned resource; the block can run only while that resource is
			// unlocked.
			return !AssignedResource.IsLocked;
		}

		/// <summary>
		/// Requires the job to have a sample, otherwise InvalidProgramException is thrown before
		/// any state changes. It then sets Running, locks the resource and timestamps the start.
		/// </summary>
		public virtual void Execute(int ticks)
		{
			ISample sample = AssociatedJob.AssociatedSample;
			if (sample == null)
			{
				throw new InvalidProgramException("No sample associated to this Job");
			}
			State = ActionBlockState.Running;
			AssignedResource.Lock(this);
			executionStartTime = DateTime.Now;
		}
		public DateTime ExecutionStartTime
		{
			get { return executionStartTime; }
		}

		public DateTime ExecutionStopTime
		{
			get { return executionStopTime; }
		}
		/// <summary>
		/// The absolute slice starts at the job start plus StartTime (100 + 15 = 115) and lasts
		/// Duration. The resource may adjust the slice through ref, and the returned index is
		/// stored for later deallocation.
		/// </summary>
		public void AllocateResource()
		{
			var slice = new TimeSlice(AssociatedJob.StartTime + StartTime, Duration);
			AssignedResourceIndex = AssignedResource.AllocateResource(ref slice);
		}
		/// <summary>
		/// Must see the same StartTime, Duration and index as at allocation for the slice to match.
		/// </summary>
		public void DeallocateResource()
		{
			var slice = new TimeSlice(AssociatedJob.StartTime + StartTime, Duration);
			AssignedResource.DeallocateResource(slice, AssignedResourceIndex);
		}

		/// <summary>
		/// An analysis-module resource always yields a RobotActionBlock; otherwise Type chooses the
		/// subclass. Base values and extensions are copied separately, so the copy reads the same
		/// totals. The resource and job are shared by reference, and AssignedResource must not be
		/// null.
		/// </summary>
		public ActionBlock GetDeepCopy()
		{
			ActionBlock copy;
			if (AssignedResource.ResourceType == ResourceType.AnalysisModule)
			{
				copy = new RobotActionBlock();
			}
			else if (Type == ActionBlockType.WaitOverlapped)
			{
				copy = new WaitOverlapActionBlock();
			}
			else if (Type == ActionBlockType.SetBusy)
			{
				copy = new SetBusyActionBlock();
			}
			else
			{
				copy = new NonRobotActionBlock();
			}
			copy.Id = Id;
			copy.Name = Name;
			copy.StartTime = starttime;
			copy.StartTimeExtension = StartTimeExtension;
			copy.Duration = duration;
			copy.DurationExtension = DurationExtension;
			copy.State = State;
			copy.Type = Type;
			copy.TypeId = TypeId;
			copy.JitterTime = JitterTime;
			copy.AssignedResourceIndex = AssignedResourceIndex;
			copy.executionStartTime = ExecutionStartTime;
			copy.executionStopTime = ExecutionStopTime;
			copy.AssignedResource = AssignedResource;
			copy.AssociatedJob = AssociatedJob;
			return copy;
		}

		/// <summary>
		/// A block already Done only logs and keeps its resource locked. Otherwise it unlocks the
		/// resource, sets Finished and records the stop time.
		/// </summary>
		protected virtual void OnActionBlockFinished(IAsyncResult asyncResult)
		{
			if(State == ActionBlockState.Done)
			{
				logger.Trace(string.Format("OnActionBlockFinished: Done already!?: {0}", ToLogString()));
				return;
			}
			AssignedResource.UnLock();
			State = ActionBlockState.Finished;
			executionStopTime = DateTime.Now;
			logger.Trace(string.Format("OnActionBlockFinished: {0}", ToLogString()));
		}

		public virtual void Finish()
		{
			OnActionBlockFinished(null);
		}


		#region INotifyPropertyChanged Members

		/// <summary>
		/// Synchronized accessors lock on the instance, so handlers can be added or removed from
		/// several threads.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { propertyChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { propertyChanged -= value; }
		}

		public event IntegerPropertyChangedEventHandler DurationPropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { durationPropertyChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { durationPropertyChanged -= value; }
		}

		public event IntegerPropertyChangedEventHandler StartTimePropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { startTimePropertyChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { startTimePropertyChanged -= value; }
		}
		#endregion

		protected void NotifyPropertyChanged(String propertyName)
		{
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}


		#region Methods
		/// <summary>
		/// Requires an AssociatedJob. Times are absolute seconds, shown with days folded into
		/// hours.
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append(AssociatedJob.Id).Append(" - ").Append(Id);
			sb.Append(" ").Append(Type);
			sb.Append(": ").Append(State);
			sb.Append(" \nStart: ").Append(GetTimeFromSeconds(AssociatedJob.StartTime + StartTime));
			sb.Append(" \nEnd: ").Append(GetTimeFromSeconds(AssociatedJob.StartTime + StartTime + Duration));
			sb.Append(" \nDuration: ").Append(FormatSeconds(Duration));
			return sb.ToString();
		}

		/// <summary>
		/// Tolerates a missing job by printing "[?]" and relative times, for example
		/// "J1.SetBusy.3.Running [115 - 145 = 30s.]".
		/// </summary>
		public string ToLogString()
		{
			string jobId = (AssociatedJob == null) ? "[?]" : AssociatedJob.Id;
			int startTime = (AssociatedJob == null) ? StartTime : AssociatedJob.StartTime + StartTime;
			int endTime = (AssociatedJob == null) ? EndTime : AssociatedJob.StartTime + EndTime;
			return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3} [{4} - {5} = {6}s.]", jobId, Type, Id, State, startTime, endTime, Duration);
		}

		/// <summary>
		/// Any exception while formatting is logged as a warning instead of propagating.
		/// </summary>
		public void Dump()
		{
			try
			{
				logger.Info(ToLogString());
			}
			catch (Exception e)
			{
				logger.WarnException("Unhandled exception occured.", e);
			}
		}

		#endregion

		#region PrivateMethodsOnlyUsedInThisClass
		/// <summary>
		/// Days are folded into hours: 90061 seconds is 1 day, 1 hour, 1 minute and 1 second, which
		/// gives "25:01:01".
		/// </summary>
		private static string GetTimeFromSeconds(int seconds)
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds(seconds);
			return string.Format(CultureInfo.InvariantCulture, "{0:D2}:{1:D2}:{2:D2}",
															timeSpan.Hours + timeSpan.Days * 24,
															timeSpan.Minutes, timeSpan.Seconds);
		}
		/// <summary>
		/// Uses the largest non-zero unit: 3725 gives "01 hour(s) 02 min. 05 s.", 125 gives "02
		/// min. 05 s." and 45 gives "45s.".
		/// </summary>
		private static string FormatSeconds(int seconds)
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds(seconds);
			if (timeSpan.Hours + timeSpan.Days * 24 > 0)
			{
				return string.Format(CultureInfo.InvariantCulture, "{0:D2} hour(s) {1:D2} min. {2:D2} s.",
															timeSpan.Hours + timeSpan.Days * 24,
															timeSpan.Minutes, timeSpan.Seconds);
			}
			if (timeSpan.Minutes > 0)
			{
				return string.Format(CultureInfo.InvariantCulture, "{0:D2} min. {1:D2} s.", timeSpan.Minutes, timeSpan.Seconds);
			}
			return string.Format(CultureInfo.InvariantCulture, "{0}s.", timeSpan.Seconds);

		}

		#endregion
	}
}
