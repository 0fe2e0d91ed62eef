using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;


namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
	/// <summary>
	/// Implementation of the <see cref="ITimingInformation">ITimingInformation</see> interface.
	/// </summary>
	[XmlRoot("TimingInformation", Namespace = "http://telbezo.ch/pal3/api/v1/")]
	[XmlSchemaProvider("GenerateSchema")]
	public class TimingInformation : ITimingInformation, IXmlSerializable
	{
		#region private attributes

		/// <summary>
		/// This may be null when neither a constructor nor ReadXml has set it. WriteXml tolerates
		/// that.
		/// </summary>
		private IEnumerable<IActionBlockTimingInformation> actionblocks;

		private List<ISampleTimingInformation> sampleTimings = new List<ISampleTimingInformation>();
		
		#endregion
		
		#region ctors

		/// <summary>
		/// Initializes a new instance of the <see cref="TimingInformation">TimingInformation</see> class.
		/// This ctor is used only by the xml serialization.
		/// </summary>
		internal TimingInformation()
		{
		}
		
		/// <summary>
		/// Constructor for the <see cref="TimingInformation">TimingInformation</see> class.
		/// </summary>
		/// <param name="resources">The ordered list of all resources.</param>
		public TimingInformation(IEnumerable<IResourceDescription> resources)
		{
			this.AllocatedResources = resources;
		}

		/// <summary>
		/// Constructor for the <see cref="TimingInformation">TimingInformation</see> class.
		/// </summary>
		/// <param name="resources">The ordered list of all resources.</param>
		/// <param name="sampleTimingInformation">The list of the sample timings.</param>
		/// <param name="actionBlockTimingInformation">The list of the action block timings.</param>
		public TimingInformation(IEnumerable<IResourceDescription> resources,
			IEnumerable<ISampleTimingInformation> sampleTimingInformation,
            IEnumerable<IActionBlockTimingInformation> actionBlockTimingInformation)
		{
			this.AllocatedResources = resources;
			// A null sampleTimingInformation makes AddRange throw ArgumentNullException. The
			// action block sequence, by contrast, is stored as given, without a copy.
			this.sampleTimings.AddRange(sampleTimingInformation);
			this.actionblocks = actionBlockTimingInformation;
		}
		
		#endregion

        #region public properties

		/// <summary>
		/// Gets or sets the ordered list of the allocated resources.
		/// </summary>
		public IEnumerable<IResourceDescription> AllocatedResources { get; set; }

	    /// <summary>
        /// Gets or sets the individual timings for the samples.
        /// </summary>
        public IEnumerable<ISampleTimingInformation> SampleTimings 
        {
            // This returns the live internal list, not a copy.
            get { return this.sampleTimings; }
            // The value is copied, so later adds and clears never touch the caller's collection. A
            // null value makes the List constructor throw ArgumentNullException.
            set { this.sampleTimings = new List<ISampleTimingInformation>(value); }
        }

		/// <summary>
		/// Gets or sets the individual timings for the action blocks.
		/// </summary>
		public IEnumerable<IActionBlockTimingInformation> ActionBlockTimings
		{
			get { return this.actionblocks; }
			set { this.actionblocks = value; }
		}

		#endregion

        #region Scheduling operations

        /// <summary>
        /// Adds a sample timing info to the list of the such (in order).
        /// </summary>
        /// <param name="sampleTimingInformation"></param>
        public void AddSampleTimingInfo(ISampleTimingInformation sampleTimingInformation)
        {
            lock (syncObject)
            {
                this.sampleTimings.Add(sampleTimingInformation);
            }
        }

		/// <summary>
		/// Deletes all sample timing information from the list.
		/// </summary>
		public void DeleteTimingInfo()
		{
			lock (syncObject)
			{
				this.sampleTimings.Clear();
			}
		}
        
        /// <summary>
        /// Called when the schema is generated.
        /// </summary>
        /// <param name="schemaSet">The schema set.</param>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            // ensure the current xml schema is in the schema set
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            // ensure the base xml schema is in the schema set
            if( schemaSet.Schemas( "http://telbezo.ch/pal3/base/v1/" ).Count == 0 )
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }

            // return the qualified name of the schema type
            return new XmlQualifiedName("TimingInformationDataType", "http://telbezo.ch/pal3/api/v1/");
        }

        #endregion

		#region IXmlSerializable implemenation

        /// <summary>
        /// Reads the timing information from XML reader
        /// </summary>
        /// <param name="reader">XmlReader to read from</param>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            if (!reader.IsEmptyElement)
            {
				reader.MoveToElement();
				if (reader.ReadToDescendant("AllocatedResources"))
				{
					List<IResourceDescription> res = new List<IResourceDescription>();
					if (!reader.IsEmptyElement)
					{
						reader.Read();
						// Each FromXml call must consume exactly one child element. If it doesn't,
						// this loop never reaches the parent's end tag.
						while (reader.NodeType != XmlNodeType.EndElement)
						{
							IResourceDescription resource = ResourceDescription.FromXml(reader);
							res.Add(resource);
						}
					}
					this.AllocatedResources = res;
					// This consumes the AllocatedResources end tag, or the element itself when it
					// is empty, so the next search starts after it.
					reader.Read();
				}


				reader.MoveToElement();
				// A fresh list is created so that calling ReadXml again on an instance replaces
				// earlier sample timings instead of appending to them.
				this.sampleTimings = new List<ISampleTimingInformation>();
				List<IActionBlockTimingInformation> actionBlocksList = new List<IActionBlockTimingInformation>();
                if (reader.IsStartElement("SampleTimings") || reader.ReadToDescendant("SampleTimings"))
				{
					// ActionBlocks is nested as the first child of SampleTimings, and the sample
					// entries follow it. WriteXml emits it in that position, so the two methods
					// must change together.
					bool sampleTimingsEmpty = reader.IsEmptyElement;
					if (reader.ReadToDescendant("ActionBlocks"))
					{
						if (!reader.IsEmptyElement)
						{
							reader.Read();
							while (reader.NodeType != XmlNodeType.EndElement)
							{
								IActionBlockTimingInformation actionBlockInfo = ActionBlockTimingInformation.FromXml(reader);
								actionBlocksList.Add(actionBlockInfo);
								reader.Read();
							}
						}
						// actionblocks is only replaced when an ActionBlocks element is found.
						// Otherwise it keeps whatever value it had before the read.
						this.actionblocks = actionBlocksList;
						reader.Read();
					}
					if (!sampleTimingsEmpty)
					{
                        reader.MoveToContent();
                        while (reader.NodeType != XmlNodeType.EndElement)
                        {
                            ISampleTimingInformation sampleInfo = SampleTimingInformation.FromXml(reader);
                            this.sampleTimings.Add(sampleInfo);
                        }
                    }
                    // This steps past the SampleTimings end tag, or past the element itself when
                    // it is empty.
                    reader.Read();
                }
            }
            // This moves past the root's end tag, or past the root when it is empty, which leaves
            // the reader on the next sibling as IXmlSerializable requires.
            reader.Read();
        }
        
        /// <summary>
        /// Writes the timing information to XmlWriter
        /// </summary>
        /// <param name="writer">XmlWriter to write to</param>
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

			// With null resources the element is omitted entirely. ReadXml then leaves
			// AllocatedResources unchanged.
			if (this.AllocatedResources != null)
			{
				writer.WriteStartElement("AllocatedResources");
				foreach (IResourceDescription resource in this.AllocatedResources)
				{
					// Items are serialized as the concrete ResourceDescription type, and each one
					// is written as a child of AllocatedResources.
					XmlSerializer ser = new XmlSerializer(typeof(ResourceDescription));
					ser.Serialize(writer, resource);
				}
				writer.WriteEndElement();
			}


            // write timing infos
            writer.WriteStartElement("SampleTimings");

			// ActionBlocks is written even when there are no action blocks, so the reader always
			// finds it ahead of the sample entries.
			writer.WriteStartElement("ActionBlocks");
			if(this.actionblocks != null)
			{
				foreach (IActionBlockTimingInformation actionBlockInfo in this.actionblocks)
				{
					XmlSerializer ser = new XmlSerializer(typeof(ActionBlockTimingInformation));
					ser.Serialize(writer, actionBlockInfo);
				}
			}
			writer.WriteEndElement();

            foreach (ISampleTimingInformation sampleInfo in this.SampleTimings)
            {
                XmlSerializer ser = new XmlSerializer(typeof(SampleTimingInformation));
                ser.Serialize(writer, sampleInfo);
            }

            writer.WriteEndElement();
        }

		/// <summary>
		/// Deserializes an instance of the <see cref="ResourceDescription"/> from an <see cref="XmlReader"/>.
		/// </summary>
		/// <param name="reader">Xml Reader from which the object should be deserialized.</param>
		/// <returns>
		/// The instance of the <see cref="ResourceDescription"/> if the operation was successful, else it returns null.
		/// </returns>
		public static ResourceDescription FromXml(XmlReader reader)
		{
			XmlSerializer ser = new XmlSerializer(typeof(ResourceDescription));
			// The "as" cast yields null when the deserialized object is not a ResourceDescription.
			return ser.Deserialize(reader) as ResourceDescription;
		}

        /// <summary>
        /// This method is reserved and should not be used when implementing the IXmlSerializable interface.
        /// </summary>
        /// <returns>
        /// Always null; the schema is provided by <see cref="GenerateSchema"/>.
        /// </returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

		#endregion

		#region private fields

		/// <summary>
		/// This lock is static, so AddSampleTimingInfo and DeleteTimingInfo serialize against each
		/// other across every TimingInformation instance, not just this one.
		/// </summary>
		private static object syncObject = new object();

	    #endregion
	}
}
