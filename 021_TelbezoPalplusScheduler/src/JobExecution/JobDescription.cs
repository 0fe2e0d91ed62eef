using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
  /// <summary>
  /// This class holds the description of a job.
  /// </summary>
  public class JobDescription : IXmlSerializable
  {
    #region private fields
    private static readonly Logger logger = LogManager.GetLogger( typeof( JobDescription ).FullName );

    private List<IParameter> sampleParameters = new List<IParameter>();
    private readonly List<IParameterDescription> sampleParameterDescriptions = new List<IParameterDescription>();
    #endregion

    #region constructor
    /// <summary>
    /// This constructor is used by the XML serialization (doesn't work with internal constructors)
    /// </summary>
    public JobDescription()
    {
    }
    #endregion

    #region construction
    /// <summary>
    /// Initializes a new <see cref="JobDescription"/> instance.
    /// </summary>
    public JobDescription( string jobName, string methodName, IEnumerable<IParameter> sampleParameters, IEnumerable<IParameterDescription> sampleParameterDescriptions )
    {
      if (string.IsNullOrEmpty( jobName ))
        throw new ArgumentException( "jobName" );

      if (string.IsNullOrEmpty( methodName ))
        throw new ArgumentException( "methodName" );

      if (sampleParameters == null)
        throw new ArgumentNullException( "sampleParameters" );

      if (sampleParameterDescriptions == null)
        throw new ArgumentNullException( "sampleParameterDescriptions" );

      // ToList copies the sequences, so later changes to the caller's collections do not reach
      // this description.
      this.sampleParameterDescriptions = sampleParameterDescriptions.ToList();

      JobName = jobName;
      MethodName = methodName;
      this.sampleParameters = sampleParameters.ToList();
    }
    #endregion

    #region public properties
    /// <summary>
    /// Gets the job's name.
    /// </summary>
    public string JobName { get; private set; }

    /// <summary>
    /// Gets the method's name.
    /// </summary>
    public string MethodName { get; private set; }

    /// <summary>
    /// Gets the iterator containing all sample parameters.
    /// </summary>
    public IEnumerable<IParameter> SampleParameters
    {
      // Returns the internal list itself, not a copy.
      get { return sampleParameters; }
    }

    /// <summary>
    /// Gets the iterator containing all job parameter descriptions.
    /// </summary>
    public IEnumerable<IParameterDescription> SampleParameterDescriptions
    {
      get { return sampleParameterDescriptions; }
    }
    #endregion

    #region IXmlSerializable Members

    /// <summary>
    /// Returns <see cref="System.Xml.Schema.XmlSchema"/> that describes the XML representation of the object that is produced by the ReadXml(System.Xml.XmlReader) method
    /// and consumed by the WriteXml(System.Xml.XmlWriter) method.
    /// </summary>
    /// <returns>Always NULL.</returns>
    public XmlSchema GetSchema()
    {
      return null;
    }

    /// <summary>
    /// Reads the XML representation of the object.
    /// </summary>
    /// <exception cref="ArgumentNullException"/>
    /// <exception cref="XmlException"/>
    public void ReadXml( XmlReader reader )
    {
      if (reader == null)
        throw new ArgumentNullException( "reader" );
      int depth = reader.Depth;

      //Job_Defintion/@jobName
      if (!reader.MoveToAttribute( "jobName" ))
        throw new XmlException( "Missing jobName attribute." );
      // Attributes are read first, while the reader sits on the element; each MoveToAttribute
      // leaves the reader on that attribute.
      JobName = reader.ReadContentAsString();

      //Job_Defintion/@methodName
      if (!reader.MoveToAttribute( "methodName" ))
        throw new XmlException( "Missing methodName attribute." );
      MethodName = reader.ReadContentAsString();

      //Job_Defintion/SampleParameters
      if (!reader.IsEmptyElement)
      {
        // Moves the reader from the methodName attribute back to the element, so ReadToDescendant
        // searches the element's children.
        reader.MoveToElement();
        if (reader.ReadToDescendant( "SampleParameters" ))
        {
          if (!reader.IsEmptyElement)
          {
            ParameterXmlSerializerApi parameterXmlSerializer = new ParameterXmlSerializerApi();
            // Steps past the SampleParameters start tag to its first child. The loop stops only at
            // an end tag, so each ReadXml call must consume one whole parameter.
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
              IParameter parameter = parameterXmlSerializer.ReadXml( reader );
              // Parameters are appended; any already in the list stay.
              sampleParameters.Add( parameter );
            }
          }
          // Consumes the SampleParameters end tag, or the empty element itself, so the next search
          // starts after it.
          reader.Read();
        }
        reader.MoveToElement();
      }

      //Job_Defintion/SampleParameterDescriptions
      if (!reader.IsEmptyElement)
      {
        reader.MoveToElement();
        if (reader.IsStartElement( "SampleParameterDescriptions" ) || reader.ReadToDescendant( "SampleParameterDescriptions" ))
        {
          if (!reader.IsEmptyElement)
          {
            // Same pattern as above: each description read must advance the reader, or the loop
            // never reaches the end tag.
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
              IParameterDescription pd = ParameterDescriptionXmlSerializer.ReadXml( reader );
              sampleParameterDescriptions.Add( pd );
            }
          }
          reader.Read();
        }
        reader.MoveToElement();
      }
      while (reader.Depth > depth)
        reader.Read();
      reader.Read();
    }

    /// <summary>
    /// Serializes the object to XML representation.
    /// </summary>
    public void WriteXml( XmlWriter writer )
    {
      // save the name in an attribute
      writer.WriteStartAttribute( "jobName" );
      // The attribute is left open; the next WriteStartAttribute or WriteStartElement closes it.
      // Both attributes must come before the child elements, since XmlWriter cannot add attributes
      // once content is written.
      writer.WriteValue( JobName );

      // save the method name in an attribute
      writer.WriteStartAttribute( "methodName" );
      writer.WriteValue( MethodName );

      // store the sample parameters
      writer.WriteStartElement( "SampleParameters", "http://telbezo.ch/pal3/api/v1/" );
      ParameterXmlSerializerApi parameterXmlSerializer = new ParameterXmlSerializerApi();
      foreach (IParameter param in sampleParameters)
        parameterXmlSerializer.WriteXml( writer, param );
      writer.WriteEndElement();

      // store the sample parameter descriptions
      writer.WriteStartElement( "SampleParameterDescriptions", "http://telbezo.ch/pal3/api/v1/" );
      foreach (IParameterDescription paramDesc in sampleParameterDescriptions)
        ParameterDescriptionXmlSerializer.WriteXml( writer, paramDesc );
      writer.WriteEndElement();
    }

    /// <summary>
    /// Generates a <see cref="XmlSchema"/> of the serialized <see cref="JobDescription"/> type.
    /// </summary>
    /// <param name="schemaSet">The <see cref="XmlSchemaSet"/>.</param>
    /// <returns>The <see cref="XmlQualifiedName"/> of the type.</returns>
    public static System.Xml.XmlQualifiedName GenerateSchema( XmlSchemaSet schemaSet )
    {
      schemaSet.Add( XmlSerialization.PalPlusApiSchema );
      // The base schema is added only when no schema for that namespace is already in the set.
      if (schemaSet.Schemas( "http://telbezo.ch/pal3/base/v1/" ).Count == 0)
        schemaSet.Add( XmlSerialization.PalPlusApiBaseSchema );

      // Names the complex type for this class in the api namespace, the same namespace WriteXml
      // uses for the child elements.
      return new XmlQualifiedName( "JobDescriptionType", "http://telbezo.ch/pal3/api/v1/" );
    }
    #endregion
  }
}
