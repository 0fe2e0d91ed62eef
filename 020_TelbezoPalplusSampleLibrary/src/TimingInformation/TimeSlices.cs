/*
 * A list wrapper over TimeSlice objects with add, insert, remove, lookup, read-only indexing and
 * sorting. Sort relies on TimeSlice.CompareTo, which orders slices by start time. Clone fills a
 * new collection with clones of each slice, so the copies carry no shared instances.
 */
using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	public class TimeSlices : IEnumerable<TimeSlice>, ICloneable
	{
		private List<TimeSlice> timeslices;

		/// <summary>
		/// Called only by Clone.
		/// </summary>
		private TimeSlices()
		{		
			timeslices = new List<TimeSlice>();
		}

		public TimeSlices(IEnumerable<TimeSlice> collection)
		{		
			timeslices = new List<TimeSlice>(collection);
		}

		public void Add(TimeSlice timeSlice)
		{
			timeslices.Add(timeSlice);
		}

		public void Insert(int index, TimeSlice timeSlice)
		{
			timeslices.Insert(index, timeSlice);
		}

		/// <summary>
		/// Remove and IndexOf compare through TimeSlice.Equals(TimeSlice), so they match by start
		/// and duration, not by reference. Remove drops the first such match.
		/// </summary>
		public void Remove(TimeSlice timeSlice)
		{
			timeslices.Remove(timeSlice);
		}

		public int IndexOf(TimeSlice timeSlice)
		{
			return timeslices.IndexOf(timeSlice);
		}

		public int Count
		{
			get
			{
				return timeslices.Count;
			}
		}

		public void Sort()
		{
      timeslices.Sort();
		}

		public TimeSlice this[int index]
		{
			get
			{
				return timeslices[index];
			}
		}

		public object Clone()
		{
			TimeSlices newTimeSlices = new TimeSlices();
			
			foreach (TimeSlice timeslice in timeslices)
			{
        newTimeSlices.Add((TimeSlice)timeslice.Clone());
			}

			return newTimeSlices;
		}

    public IEnumerator<TimeSlice> GetEnumerator()
    {
      return timeslices.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

  }
}
