using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi.Serialization;

namespace Telbezo.Palplus.Integration.Driver.Controls
{
	/// <summary>
	/// Abstract class to collect data from user controls.
	/// </summary>
	public abstract class ControlDataCollector
	{
		/// <summary>
		/// Rows stay in the order they were added. Add is the only place that appends.
		/// </summary>
		List<ControlDataCollectorRow> dataRows = new List<ControlDataCollectorRow>();

		/// <summary>
		/// Gets the collected data.
		/// </summary>
		/// <value>The collected data.</value>
		public IEnumerable<ControlDataCollectorRow> CollectedData { get { return dataRows; } }

		/// <summary>
		/// Gets the count of data collected rows.
		/// </summary>
		/// <value>The count.</value>
		public int Count { get { return dataRows.Count; } }

		/// <summary>
		/// Occurs when new data is collected.
		/// </summary>
		public event EventHandler NewDataCollected;

		/// <summary>
		/// Adds the specified data to the collecion.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="data">The data.</param>
		protected void Add(object key, object data)
		{
			// Each row gets its time stamp here, at collection time, not at packing time.
			dataRows.Add(new ControlDataCollectorRow(key, data));
			// Subscribers are called after the row is in the list, so Count already includes it.
			if (NewDataCollected != null) { NewDataCollected(this, EventArgs.Empty); }
		}

		/// <summary>
		/// Clears the collected rows.
		/// </summary>
		public virtual void Clear()
		{
			dataRows.Clear();
		}

		/// <summary>
		/// Creates a <see cref="Driver.DataExchange.ControlCollectorDataPackage"/> from the collected rows and clears them.
		/// </summary>
		/// <returns></returns>
		public Driver.DataExchange.ControlCollectorDataPackage PackAndClear()
		{
			// The package copies the rows into its own list, so clearing here leaves the package's
			// rows intact.
			var package = new DataExchange.ControlCollectorDataPackage(dataRows);
			dataRows.Clear();

			return package;
		}
	}

	/// <summary>
	/// Class to hold collected data.
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class ControlDataCollectorRow
	{
		/// <summary>
		/// Used only by the data contract serializer when reading rows back.
		/// </summary>
		private ControlDataCollectorRow() { }

		/// <summary>
		/// Initializes an instance of the <see cref="ControlDataCollectorRow"/> class.
		/// </summary>
		protected internal ControlDataCollectorRow(object key, object data)
		{
			// This is local time, not UTC, so time stamps from different time zones cannot be
			// compared directly.
			this.TimeStamp = DateTime.Now;
			this.Key = key;
			this.Data = data;
		}

		/// <summary>
		/// Gets the time stamp.
		/// </summary>
		/// <value>The time stamp.</value>
		[System.Runtime.Serialization.DataMember()]
		public DateTime TimeStamp { get; private set; }

		/// <summary>
		/// Gets the key.
		/// </summary>
		/// <value>The key.</value>
		[System.Runtime.Serialization.DataMember()]
		public object Key { get; private set; }

		/// <summary>
		/// Gets the data.
		/// </summary>
		/// <value>The data.</value>
		[System.Runtime.Serialization.DataMember()]
		public object Data { get; private set; }
	}
}
