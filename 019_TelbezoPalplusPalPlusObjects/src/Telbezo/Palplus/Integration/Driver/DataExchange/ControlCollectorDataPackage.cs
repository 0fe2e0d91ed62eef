/*
 * Carries a copy of the rows gathered by a control data collector. It also restores such packages
 * from compressed bytes or XML by calling the base readers and casting the result.
 */
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Integration.Driver.Controls;

namespace Telbezo.Palplus.Integration.Driver.DataExchange
{
	[System.Runtime.Serialization.DataContract()]
	public class ControlCollectorDataPackage : ExchangeDataPackage
	{
		/// <summary>
		/// Only this parameterless path marks the package as an update; the row constructor keeps
		/// the base state None.
		/// </summary>
		private ControlCollectorDataPackage() {
			this.ExchangeStateInternal = ExchangeMode.Update;
		}

		internal ControlCollectorDataPackage(IEnumerable<ControlDataCollectorRow> dataRows)
		{
			// Copying the rows keeps the package filled when PackAndClear clears the collector's
			// list right after.
			DataRows = dataRows.ToList<ControlDataCollectorRow>();
		}

		[System.Runtime.Serialization.DataMember()]
		internal List<ControlDataCollectorRow> DataRows { get; set; }

		/// <summary>
		/// Creates a (Control-) <see cref="ControlCollectorDataPackage"/> from byte array.
		/// </summary>
		/// <param name="byteArray">The byte array.</param>
		/// <returns></returns>
		public new static ControlCollectorDataPackage FromByteArray(byte[] byteArray)
		{
			// The cast throws InvalidCastException when the data holds another package type.
			return (ControlCollectorDataPackage)ExchangeDataPackage.FromByteArray(byteArray);
		}

		public new static ControlCollectorDataPackage FromXml(System.IO.Stream aStream)
		{
			return (ControlCollectorDataPackage)ExchangeDataPackage.FromXml(aStream);
		}

		public new static ControlCollectorDataPackage FromXml(string fileName)
		{
			return (ControlCollectorDataPackage)ExchangeDataPackage.FromXml(fileName);
		}

		public new static ControlCollectorDataPackage FromXml(System.Xml.XmlDocument xmlDocument)
		{
			return (ControlCollectorDataPackage)ExchangeDataPackage.FromXml(xmlDocument);
		}
	}
}
