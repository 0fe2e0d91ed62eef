/*
 * A start and duration pair that raises PropertyChanged only when a value actually changes. It
 * orders by start time and compares equal when both values match. Its overlap tests look only at
 * where the other slice starts relative to this one.
 */
using System;
using System.ComponentModel;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
  public class TimeSlice : INotifyPropertyChanged, IComparable, IEquatable<TimeSlice>, ICloneable
	{
	  private int starttime;
		private int duration;

		public TimeSlice(int startTime, int duration)
		{
      starttime = startTime;
			this.duration = duration;
		}

		public TimeSlice(TimeSlice timeSlice)
		{
      starttime = timeSlice.StartTime;
			duration = timeSlice.Duration;
		}

		public int StartTime
		{
			get
			{
        return starttime;
			}
			set
			{
				if (starttime == value)
				{
					return;
				}

				starttime = value;
        NotifyPropertyChanged("StartTime");

			}
		}

		public int EndTime
		{
			get
			{
				return StartTime + Duration;
			}
		}

		public int Duration
		{
			get
			{
				return duration;
			}
			set
			{
				if (duration == value)
				{
					return;
				}

				duration = value;

				NotifyPropertyChanged("Duration");

			}
		}

		/// <summary>
		/// Inclusive at both ends, so a slice starting exactly at EndTime counts. A slice starting
		/// earlier never counts, even one that spans this slice.
		/// </summary>
		public bool IsOverlapping(TimeSlice other)
		{
			return (other.StartTime >=  StartTime && other.StartTime <= (StartTime + Duration));
		}

		public bool Contains(TimeSlice other)
		{
			return (other.StartTime >= StartTime &&
				(other.StartTime + other.Duration) <= (StartTime + Duration));
		}

		public int CompareTo(object obj)
		{
			if (obj is TimeSlice)
			{
				TimeSlice other = obj as TimeSlice;
				return StartTime.CompareTo(other.StartTime);
			}

			// Null is not a TimeSlice, so CompareTo(null) throws as well.
			throw new ArgumentException("Object is not a TimeSlice");
		}

		public bool Equals(TimeSlice other)
		{
			return StartTime == other.StartTime && Duration == other.Duration;
		}

		/// <summary>
		/// Returns how much of this slice remains after other starts. Example: this slice covers 10
		/// to 30 and other starts at 25, giving 5. Touching at 30, or not overlapping, gives 0.
		/// </summary>
		public int GetOverlapping(TimeSlice other)
		{
			int overlapValue = 0;
			if (IsOverlapping(other))
			{
				overlapValue = EndTime - other.StartTime;
			}

			return overlapValue;
		}

		/// <summary>
		/// Copies only the values; PropertyChanged subscribers stay with the original.
		/// </summary>
		public object Clone()
		{
			return new TimeSlice(StartTime, Duration);
		}

		#region Notify methods

    public event PropertyChangedEventHandler PropertyChanged;


    private void NotifyPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
		#endregion

	}
}
