using System.IO;
using System.IO.Compression;

using Telbezo.Palplus.PalPlusApi.Serialization;

namespace Telbezo.Palplus.Integration.Driver.DataExchange
{
	/// <summary>
	/// Base class for all user data transfer packages.
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class ExchangeDataPackage
	{
		/// <summary>
		/// This name is passed to every serializer here, so reading and writing must use the same
		/// value.
		/// </summary>
		private const string Header = "ExchangeData";

		[System.Runtime.Serialization.DataMember()]
		protected internal ExchangeMode ExchangeStateInternal { get; set; }

		/// <summary>
		/// Gets the state of the exchange package.
		/// </summary>
		/// <value>The state of the exchange package.</value>
		public ExchangeMode ExchangeState { get { return ExchangeStateInternal; } }

		protected internal ExchangeDataPackage()
		{
			ExchangeStateInternal = ExchangeMode.None;
		}

		/// <summary>
		/// Converts the current instance to <see cref="System.Xml.XmlDocument"/>
		/// </summary>
		/// <returns></returns>
		public System.Xml.XmlDocument ToXml()
		{
			using (var memoryStream = new System.IO.MemoryStream())
			{
				this.ToXml(memoryStream);
				// The stream is rewound before loading, or the document would read from the end
				// and find nothing.
				memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

				System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
				xmlDocument.Load(memoryStream);

				return xmlDocument;
			}
		}

		/// <summary>
		/// Writes the current instance to the file as XML.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public void ToXml(string fileName)
		{
			using (Stream streamToWrite = System.IO.File.Create(fileName))
			{
				this.ToXml(streamToWrite);
			}
		}

		/// <summary>
		///  Creates a (abstract) <see cref="ExchangeDataPackage"/> from Xml stream.
		/// </summary>
		/// <param name="aStream">The stream to read from.</param>
		/// <returns></returns>
		public static ExchangeDataPackage FromXml(Stream aStream)
		{
			var serializer = new PalPlusDataContractSerializer(Header);

			return (ExchangeDataPackage)serializer.ReadObject(aStream);
		}

		/// <summary>
		/// Converts the current instance to Xml.
		/// </summary>
		/// <param name="aStream">The stream to write to.</param>
		/// <returns></returns>
		public void ToXml(Stream aStream)
		{
			var serializer = new PalPlusDataContractSerializer(Header);

			serializer.WriteObject(aStream, this);
		}

		/// <summary>
		///  Creates a (abstract) <see cref="ExchangeDataPackage"/> from Xml file.
		/// </summary>
		/// <param name="fileName">Name of the file to read from.</param>
		/// <returns></returns>
		public static ExchangeDataPackage FromXml(string fileName)
		{
			// FileMode.Open throws if the file does not exist; this method never creates one.
			using (Stream fileToRead = System.IO.File.Open(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
			{
				return ExchangeDataPackage.FromXml(fileToRead);
			}
		}

		/// <summary>
		/// Creates a (abstract) <see cref="ExchangeDataPackage"/> from a <see cref="System.Xml.XmlDocument"/>.
		/// </summary>
		/// <param name="xmlDocument">The document to convert.</param>
		/// <returns></returns>
		public static ExchangeDataPackage FromXml(System.Xml.XmlDocument xmlDocument)
		{
			using (var memoryStream = new MemoryStream())
			{
				xmlDocument.Save(memoryStream);
				// The stream is rewound so the deserializer reads from the start of the saved
				// document.
				memoryStream.Seek(0, SeekOrigin.Begin);

				return ExchangeDataPackage.FromXml(memoryStream);
			}
		}

		/// <summary>
		/// Converts the current to a compressed byte array.
		/// </summary>
		/// <returns></returns>
		public byte[] ToByteArray()
		{
			using (MemoryStream memoryStream = new MemoryStream())
			{
				// The GZip stream must be disposed before ToArray, or the compressed data is
				// incomplete.
				using (GZipStream compressionStream = new GZipStream(memoryStream, CompressionMode.Compress))
				{
					this.ToXml(compressionStream);
				}

				// ToArray still works after the inner stream is closed by GZipStream's disposal.
				return memoryStream.ToArray();
			}
		}

		/// <summary>
		/// Creates a (abstract) <see cref="ExchangeDataPackage"/> from respective byte array.
		/// </summary>
		/// <param name="byteArray">The byte array.</param>
		/// <returns></returns>
		public static ExchangeDataPackage FromByteArray(byte[] byteArray)
		{
			using (MemoryStream memoryStream = new MemoryStream(byteArray))
			{
				using (GZipStream decompressionStream = new GZipStream(memoryStream, CompressionMode.Decompress))
				{
					// The input must be GZip data as written by ToByteArray. Plain XML bytes fail
					// to decompress.
					return ExchangeDataPackage.FromXml(decompressionStream);
				}
			}
		}
	}
}
