/*
 * Holds one timestamped vial state entry with an identifier and optional info, error and log text,
 * and marks every stored value as a data contract member so it can be serialized. Setters and
 * constructors are private, so code outside the type builds entries only through the two Create
 * factories, which stamp the entry with local time.
 */
using System;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	[DataContract]
	public class SamplePositionHistory
	{
		private SamplePositionHistory() { }

		private SamplePositionHistory(DateTime timeStamp, VialStates state, string ID)
		{
			TimeStamp = timeStamp;
			State = state;
			this.ID = ID;
		}

		[DataMember]
		public DateTime TimeStamp { get; private set; }

		[DataMember]
		public VialStates State { get; private set; }

		[DataMember]
		public string ID { get; private set; }

		[DataMember]
		public string Info { get; private set; }

		[DataMember]
		public string Error { get; private set; }

		[DataMember]
		public string Log { get; private set; }

		public static SamplePositionHistory Create(VialStates state, string id, string info, string error, string log)
		{
			// The object initializer runs after the constructor, so Info, Error and Log are filled
			// last; the shorter overload below leaves all three null.
			return new SamplePositionHistory(DateTime.Now, state, id) { Info = info, Error = error, Log = log };
		}

		public static SamplePositionHistory Create(VialStates state, string id)
		{
			return new SamplePositionHistory(DateTime.Now, state, id);
		}
	}
}
