/*
 * Defines a SOAP message header that carries one client id string as a ClientId element in a fixed
 * namespace. MessageHeaderInspector adds it to outgoing client requests and reads it back with
 * ReadHeader on the service side.
 */
using System.ServiceModel.Channels;
using System.Xml;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	internal class PalPlusApiHeader : MessageHeader
	{
		internal const string ApiHeaderName = "PalPlusApi";
		internal const string ApiNamespace = "http://telbezo.ch/pal3/api/v1/";

        private readonly string clientId;

		public PalPlusApiHeader(string clientId)
		{
			this.clientId = clientId;
		}

        public string Key
        {
            get { return clientId; }
        }

        public override string Name
		{
			// This literal must equal ApiHeaderName, because the service side finds the header by
			// that constant.
			get { return "PalPlusApi"; }
		}
		
        public override string Namespace
		{
			get { return ApiNamespace; }
		}

        protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
		{
			writer.WriteElementString("ClientId", Key);
		}

		public static PalPlusApiHeader ReadHeader(XmlDictionaryReader reader)
		{
			PalPlusApiHeader header = null;
			// If no ClientId element is found, the method returns null and the inspector adds no
			// clientId property.
			if (reader.ReadToDescendant("ClientId", ApiNamespace))
			{
				string clientId = reader.ReadElementString();
				header = new PalPlusApiHeader(clientId);
			}
			return header;
		}
	}
	
}
