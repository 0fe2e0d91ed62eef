using System;
using System.Xml;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Refers to machine objects by address: one object (description and name, optionally its id), all objects of a
	/// description, or all objects whose description has a capability. The address has the forms
	/// <c>pal://localhost/machineObject/type/{description}?name={name}#{id}</c>,
	/// <c>pal://localhost/machineObject/type/{description}</c> and
	/// <c>pal://localhost/machineObject/capability/{capability}</c>.
	/// </summary>
	public sealed class MachineObjectReference : IComparable, IComparable<MachineObjectReference>, IEquatable<MachineObjectReference>
	{
		private const string AddressRoot = "pal://localhost/machineObject/";
		private const string TypeSegment = "type";
		private const string CapabilitySegment = "capability";
		private const string DescriptionSuffix = "Description";

		private readonly string descriptionName;
		private readonly string capabilityName;
		private readonly string objectName;
		private readonly Guid objectId;
		private readonly Uri address;

		private MachineObjectReference(string descriptionName, string capabilityName, string objectName, Guid objectId)
		{
			this.descriptionName = descriptionName;
			this.capabilityName = capabilityName;
			this.objectName = objectName;
			this.objectId = objectId;

			string addressText;
			if (capabilityName != null) {
				addressText = AddressRoot + CapabilitySegment + "/" + Uri.EscapeDataString(capabilityName);
			} else {
				addressText = AddressRoot + TypeSegment + "/" + Uri.EscapeDataString(descriptionName);
				if (objectName != null) {
					addressText += "?name=" + Uri.EscapeDataString(objectName);
					if (objectId != Guid.Empty) {
						addressText += "#" + objectId.ToString("D");
					}
				}
			}
			this.address = new Uri(addressText);
		}

		#region Factories

		public static MachineObjectReference FromObject(string descriptionName, string objectName)
		{
			return FromObject(descriptionName, objectName, Guid.Empty);
		}

		public static MachineObjectReference FromObject(string descriptionName, string objectName, Guid objectId)
		{
			if (descriptionName == null) {
				throw new ArgumentNullException("descriptionName");
			}
			if (objectName == null) {
				throw new ArgumentNullException("objectName");
			}
			return new MachineObjectReference(descriptionName, null, objectName, objectId);
		}

		public static MachineObjectReference FromDescription(string descriptionName)
		{
			if (descriptionName == null) {
				throw new ArgumentNullException("descriptionName");
			}
			return new MachineObjectReference(descriptionName, null, null, Guid.Empty);
		}

		public static MachineObjectReference FromCapability(string capabilityName)
		{
			if (capabilityName == null) {
				throw new ArgumentNullException("capabilityName");
			}
			return new MachineObjectReference(null, capabilityName, null, Guid.Empty);
		}

		/// <summary>
		/// Reads a reference from its address; a null address gives null.
		/// </summary>
		/// <exception cref="ArgumentException">The address is not a machine object address.</exception>
		public static MachineObjectReference FromAddress(Uri address)
		{
			if (address == null) {
				return null;
			}
			if (!address.IsAbsoluteUri || address.Scheme != "pal") {
				throw new ArgumentException("Not a machine object address: " + address.OriginalString, "address");
			}

			var segments = address.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (segments.Length != 3 || segments[0] != "machineObject" || segments[2].Length == 0) {
				throw new ArgumentException("Not a machine object address: " + address.OriginalString, "address");
			}
			var name = Uri.UnescapeDataString(segments[2]);

			if (segments[1] == CapabilitySegment) {
				return FromCapability(name);
			}
			if (segments[1] != TypeSegment) {
				throw new ArgumentException("Not a machine object address: " + address.OriginalString, "address");
			}

			var query = address.Query.TrimStart('?');
			if (query.Length == 0) {
				return FromDescription(name);
			}
			if (!query.StartsWith("name=", StringComparison.Ordinal)) {
				throw new ArgumentException("Not a machine object address: " + address.OriginalString, "address");
			}
			var objectName = Uri.UnescapeDataString(query.Substring(5));

			var fragment = address.Fragment.TrimStart('#');
			var id = fragment.Length == 0 ? Guid.Empty : new Guid(fragment);
			return FromObject(name, objectName, id);
		}

		#endregion

		#region Properties

		public Uri Address
		{
			get { return address; }
		}

		/// <summary>
		/// The object's id, <see cref="Guid.Empty"/> where the reference carries none.
		/// </summary>
		public Guid ObjectId
		{
			get { return objectId; }
		}

		public string ObjectName
		{
			get { return objectName; }
		}

		public string DescriptionName
		{
			get { return descriptionName; }
		}

		public string CapabilityName
		{
			get { return capabilityName; }
		}

		/// <summary>
		/// Refers to one named machine object.
		/// </summary>
		public bool IsObjectReference
		{
			get { return objectName != null; }
		}

		/// <summary>
		/// Refers to all objects of a description, or of all descriptions with a capability.
		/// </summary>
		public bool IsDescriptionReference
		{
			get { return objectName == null; }
		}

		public bool IsCapabilityReference
		{
			get { return capabilityName != null; }
		}

		/// <summary>
		/// Refers to exactly one machine object by its id.
		/// </summary>
		public bool IsUniqueReference
		{
			get { return objectId != Guid.Empty; }
		}

		#endregion

		#region XML

		/// <summary>
		/// Writes the reference as a <c>Reference</c> element in namespace <paramref name="ns"/>.
		/// </summary>
		public static void ToXml(MachineObjectReference value, XmlWriter writer, string ns)
		{
			if (value == null) {
				throw new ArgumentNullException("value");
			}
			if (writer == null) {
				throw new ArgumentNullException("writer");
			}
			writer.WriteStartElement("Reference", ns);
			value.WriteXml(writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads the <c>Reference</c> element the reader is positioned on and moves past it.
		/// </summary>
		public static MachineObjectReference FromXml(XmlReader reader)
		{
			if (reader == null) {
				throw new ArgumentNullException("reader");
			}
			if (!reader.MoveToAttribute("address")) {
				throw new XmlException("missing attribute 'address'");
			}
			var result = FromAddress(new Uri(reader.ReadContentAsString()));
			reader.MoveToElement();
			reader.Skip();
			return result;
		}

		/// <summary>
		/// Writes the address attribute into the current element.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			if (writer == null) {
				throw new ArgumentNullException("writer");
			}
			writer.WriteAttributeString("address", address.OriginalString);
		}

		/// <summary>
		/// The type name of a description: "RackDescription" gives "Rack".
		/// </summary>
		public static string ToTypeName(string descriptionName)
		{
			if (descriptionName == null) {
				throw new ArgumentNullException("descriptionName");
			}
			return descriptionName.EndsWith(DescriptionSuffix, StringComparison.Ordinal) && descriptionName.Length > DescriptionSuffix.Length
				? descriptionName.Substring(0, descriptionName.Length - DescriptionSuffix.Length)
				: descriptionName;
		}

		#endregion

		#region Comparison

		public int CompareTo(MachineObjectReference other)
		{
			if (ReferenceEquals(other, null)) {
				return 1;
			}
			return string.CompareOrdinal(address.OriginalString, other.address.OriginalString);
		}

		int IComparable.CompareTo(object obj)
		{
			if (obj != null && !(obj is MachineObjectReference)) {
				throw new ArgumentException("Object is not a MachineObjectReference", "obj");
			}
			return CompareTo((MachineObjectReference)obj);
		}

		/// <summary>
		/// Two references with ids are equal when their ids are; otherwise their addresses must be.
		/// </summary>
		public bool Equals(MachineObjectReference other)
		{
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (objectId != Guid.Empty && other.objectId != Guid.Empty) {
				return objectId == other.objectId;
			}
			return string.Equals(address.OriginalString, other.address.OriginalString, StringComparison.Ordinal);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as MachineObjectReference);
		}

		public override int GetHashCode()
		{
			return objectId != Guid.Empty ? objectId.GetHashCode() : address.OriginalString.GetHashCode();
		}

		#endregion

		public override string ToString()
		{
			return address.OriginalString;
		}
	}
}
