using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using Telbezo.Palplus.Integration.Driver.DataExchange;

namespace Telbezo.Palplus.Integration.Driver.Controls
{
	/// <summary>
	/// Data contract package carrying a ControlConfiguration to the specialized integration
	/// UserControls.
	/// </summary>
	[DataContractAttribute]
	public class UserControlDataPacket : ExchangeDataPackage
	{
		private const string Header = "UserControlExchangeData";

		#region Constructor

		/// <summary>
		/// Message data packet container for data exchanges with internal 
		/// specialized integration framework UserControls.
		/// </summary>
		protected internal UserControlDataPacket()
		{
			// A new packet starts with no exchange mode; callers set the mode before sending.
			ExchangeStateInternal = ExchangeMode.None;
		}

		/// <summary>
		/// Message data packet container for data exchanges with internal
		/// specialized integration framework UserControls.
		/// </summary>
		protected internal UserControlDataPacket(ControlConfiguration configuration) : this()
		{
			Configuration = configuration;
		}

		#endregion

		#region Methods

		/// <summary>
		/// creates a new instance of the current <code>ControlConfiguration</code>
		/// subclass
		/// </summary>
		/// <returns>the created instance</returns>
		public T CreateConfiguration<T>() where T : ControlConfiguration
		{
			// The configuration is created with this packet as its source, so the result is tied
			// to this packet's data.
			return ControlConfiguration.Create<T>(this);
		}
		#endregion

		#region serializable members

		/// <summary>
		/// Serialized with the packet, so the configuration travels with it even though the
		/// property is internal.
		/// </summary>
		[DataMember]
		internal ControlConfiguration Configuration { get; set; }

		#endregion

		#region "Static helper methods"

		public static UserControlDataPacket FromXml(Stream aStream)
		{
			// The cast throws InvalidCastException if the stream holds a different
			// ExchangeDataPackage subtype.
			return (UserControlDataPacket)ExchangeDataPackage.FromXml(aStream);
		}

		public static UserControlDataPacket FromXml(string fileName)
		{
			return (UserControlDataPacket)ExchangeDataPackage.FromXml(fileName);
		}

		public static UserControlDataPacket FromXml(XmlDocument xmlDocument)
		{
			return (UserControlDataPacket)ExchangeDataPackage.FromXml(xmlDocument);
		}

		public static UserControlDataPacket FromByteArray(byte[] byteArray)
		{
			return (UserControlDataPacket)ExchangeDataPackage.FromByteArray(byteArray);
		}

		#endregion

	}
}
