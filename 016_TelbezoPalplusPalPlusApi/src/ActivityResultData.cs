namespace Telbezo.Palplus.PalPlusApi
{
#region Usings
using Telbezo.Palplus.Base;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;
#endregion

/// <summary>
/// Internal implementation of <see cref="IActivityResultData"/>.
/// </summary>
[XmlSchemaProvider("GenerateSchema")]
[XmlRoot("ActivityResult", Namespace = "http://telbezo.ch/pal3/api/v1/")]
public class ActivityResultData : IActivityResultData, IParameterContainer, IXmlSerializable, IPartialSerialized
{
    /// <summary>
    /// Keyed by parameter name, so a name holds at most one parameter; enumeration order of
    /// Parameters and ToString follows this dictionary.
    /// </summary>
    private readonly Dictionary<string, IParameter> parameters = new Dictionary<string, IParameter>();

    /// <summary>
    /// Stays null after XML deserialization until CompleteDeserialization supplies it; ActivityName
    /// and the value accessors need it set first.
    /// </summary>
    private IActivityDescriptionData activityDescriptionData;
    private PalActivityRuntimeError runtimeError;
    /// <summary>
    /// Holds the activityName read from XML; ActivityName reads the description instead, not this
    /// field.
    /// </summary>
    private string deserializedName;

    /// <summary>
    /// Initializes a new instance of the <see cref="ActivityResultData"/> class.
    /// </summary>
    public ActivityResultData()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ActivityResultData"/> class.
    /// </summary>
    /// <param name="activityDescription">The activity description data.</param>
    /// <param name="runtimeError">The runtime error occured (this can be <code>null</code>).</param>
    public ActivityResultData(IActivityDescriptionData activityDescription, PalActivityRuntimeError runtimeError)
        : this(activityDescription, runtimeError, null)
    {
        // The chained constructor has already run and performed this check and assignment, so
        // these lines repeat work already done.
        if (activityDescription == null)
        {
            throw new ArgumentNullException("activityDescription");
        }

        this.activityDescriptionData = activityDescription;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ActivityResultData"/> class.
    /// </summary>
    /// <param name="activityDescription">The activity description data.</param>
    /// <param name="runtimeError">The runtime error (can be <code>null</code>).</param>
    /// <param name="parameters">The collection of parameters.</param>
    public ActivityResultData(IActivityDescriptionData activityDescription, PalActivityRuntimeError runtimeError, IEnumerable<IParameter> parameters)
    {
        if (activityDescription == null)
        {
            throw new ArgumentNullException("activityDescription");
        }

        this.activityDescriptionData = activityDescription;
        this.runtimeError = runtimeError;

        if (parameters != null)
        {
            foreach (IParameter par in parameters)
            {
                // Goes through SetValue so each value is checked against the activity description
                // rather than storing the passed parameter instance as is.
                this.SetValue(par.Name, par.Value);
            }
        }
    }

    /// <summary>
    /// Returns the name of the activity.
    /// </summary>
    /// <value>The name of the activity.</value>
    string IParameterContainer.Name
    {
        get { return this.ActivityName; }
    }

    /// <summary>
    /// Returns the name of the activity.
    /// </summary>
    /// <value>The name of the activity.</value>
    public string ActivityName
    {
        get { return this.ActivityDescription.ActivityName; }
    }

    /// <summary>
    /// Returns <code>true</code> if an error occured, otherwise <code>false</code>.
    /// </summary>
    public bool HasFailed
    {
        get
        {
            return this.runtimeError != null;
        }
    }

    /// <summary>
    /// Exception containing the error that occured during execution or <code>null</code>.
    /// </summary>
    public PalActivityRuntimeError RuntimeError
    {
        get
        {
            return this.runtimeError;
        }

        set
        {
            // Write-once: the first non-null error sticks, and a later set, even to null, throws.
            if (this.runtimeError != null)
            {
                throw new InvalidOperationException("Cannot override the runtime error of an Activity result.");
            }

            this.runtimeError = value;
        }
    }

    /// <summary>
    /// Returns the activity description data.
    /// </summary>
    public IActivityDescriptionData ActivityDescription
    {
        get
        {
            return this.activityDescriptionData;
        }
    }

    /// <summary>
    /// Returns the Parameter Description Container.
    /// </summary>
    public IParameterDescriptionContainer DescriptionContainer
    {
        get { return this.activityDescriptionData; }
    }

    /// <summary>
    /// Returns the Parameters contained in this Container.
    /// </summary>
    public IEnumerable<IParameter> Parameters
    {
        get { return this.parameters.Values; }
    }

    /// <summary>
    /// Get the parameter with the given name.
    /// Throws an Exception when not existing.
    /// </summary>
    public IParameter GetParameter(string parameterName)
    {
        return this.GetParameter(parameterName, true);
    }

    /// <summary>
    /// Get the parameter with the given name.
    /// </summary>
    public IParameter GetParameter(string parameterName, bool throwExceptionWhenNotFound)
    {
        if (String.IsNullOrEmpty(parameterName))
        {
            throw new System.ArgumentException("Invalid parameter name specified.");
        }

        IParameter parameter;
        // TryGetValue leaves parameter null on a miss, which the check below relies on.
        this.parameters.TryGetValue(parameterName, out parameter);

        if (throwExceptionWhenNotFound && parameter == null)
        {
            throw new PalInvalidResourceException("The specified parameter name does not exist.");
        }

        return parameter;
    }

    void IParameterContainer.SetParameter(IParameter parameter)
    {
        if (parameter == null)
        {
            throw new ArgumentNullException("parameter");
        }

        IParameter existing;
        // An existing entry is updated in place, so references already handed out keep seeing the
        // new value.
        this.parameters.TryGetValue(parameter.Name, out existing);

        if (existing != null)
        {
            existing.Value = parameter.Value;
        }
        else
        {
            this.parameters.Put(parameter.Name, parameter);
        }
    }

    /// <summary>
    /// Returns the parameter as typed object.
    /// Throws an exception when parameter not found or wrong type.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="parameterName"></param>
    /// <returns>The typed parameter.</returns>
    public Parameter<T> GetParameter<T>(string parameterName)
        where T : IComparable<T>, IEquatable<T>
    {
        if (String.IsNullOrEmpty(parameterName))
        {
            throw new System.ArgumentException("Invalid parameter name specified.");
        }
        
        IParameter found;
        this.parameters.TryGetValue(parameterName, out found);

        if (found == null)
        {
            throw new PalInvalidResourceException("The specified parameter name does not exist.");
        }

        // The cast only succeeds for the exact Parameter<T>; a parameter stored with another value
        // type is reported as the wrong type, not converted.
        Parameter<T> parameter = found as Parameter<T>;
        if (parameter == null)
        {
            throw new PalInvalidResourceException("The specified parameter is not of the requested type.");
        }

        return parameter;
    }

    /// <summary>
    /// Try to get a parameter value of a given type and check existance of the parameter.
    /// </summary>
    /// <typeparam name="T">Data type of the parameter.</typeparam>
    /// <param name="parameterName">The name of the parameter.</param>
    /// <param name="value">Value of the parameter.</param>
    /// <returns>false if the parameter was not given, true if given.</returns>
    public bool TryGetValue<T>(string parameterName, out T value)
        where T : IComparable<T>, IEquatable<T>
    {
        return ParameterContainerUtility.TryGetValue<T>(this.activityDescriptionData, this.parameters, parameterName, out value);
    }

    /// <summary>
    /// Returns the value of the corresponding parameter.
    /// Throws an exception when not found or yet defined.
    /// </summary>
    /// <typeparam name="T">The value to return.</typeparam>
    /// <param name="parameterName"></param>
    /// <returns></returns>
    public T GetValue<T>(string parameterName)
        where T : IComparable<T>, IEquatable<T>
    {
        return ParameterContainerUtility.GetValue<T>(this.activityDescriptionData, this.parameters, parameterName);
    }

    /// <summary>
    /// Returns the value of the corresponding parameter.
    /// </summary>
    /// <param name="parameterName"></param>
    /// <returns>the value.</returns>
    public object GetValue(string parameterName)
    {
        return ParameterContainerUtility.GetValue(this.activityDescriptionData, this.parameters, parameterName);
    }

    /// <summary>
    /// Returns the value of the corresponding parameter, or null.
    /// </summary>
    /// <param name="parameterName"></param>
    /// <param name="value"></param>
    /// <returns>true if the value was validly set.</returns>
    public bool TryGetValue(string parameterName, out object value)
    {
        return ParameterContainerUtility.TryGetValue(this.activityDescriptionData, this.parameters, parameterName, out value);
    }
    /// <summary>
    /// Returns the quantity of the corresponding parameter.
    /// </summary>
    /// <param name="parameterName"></param>
    /// <returns>the a new instance of a Quantity class with value and unit.</returns>
    public Quantity GetQuantity(string parameterName)
    {
        return ParameterContainerUtility.GetQuantity(this.activityDescriptionData, this.parameters, parameterName);
    }

    /// <summary>
    /// Returns the quantity of the corresponding parameter, or null.
    /// </summary>
    /// <param name="parameterName"></param>
    /// <param name="quantity"></param>
    /// <returns>true if the value was validly set.</returns>
    public bool TryGetQuantity(string parameterName, out Quantity quantity)
    {
        return ParameterContainerUtility.TryGetQuantity(this.activityDescriptionData, this.parameters, parameterName, out quantity);
    }

    /// <summary>
    /// Sets the value of the given parameter name.
    /// </summary>
    /// <param name="parameterName"></param>
    /// <param name="value"></param>
    public void SetValue(string parameterName, object value)
    {
        ParameterContainerUtility.SetValue(this.activityDescriptionData, this.parameters, parameterName, value);
    }

    /// <summary>
    /// Sets the quantity of the given parameter name.
    /// </summary>
    /// <param name="parameterName"></param>
    /// <param name="value"></param>
    public void SetQuantity(string parameterName, Quantity value)
    {
        ParameterContainerUtility.SetQuantity(this.activityDescriptionData, this.parameters, parameterName, value);
    }

    /// <summary>
    /// Sets the value for the parameter of the given type.
    /// </summary>
    /// <typeparam name="T">The value to set.</typeparam>
    /// <param name="parameterName"></param>
    /// <param name="value"></param>
    public void SetValue<T>(string parameterName, T value)
         where T : IComparable<T>, IEquatable<T>
    {
        ParameterContainerUtility.SetValue<T>(this.activityDescriptionData, this.parameters, parameterName, value);
    }

    /// <summary>
    /// Returns the parameters as a string.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();

        int counter = 0;
        foreach (KeyValuePair<string, IParameter> par in this.parameters)
        {
            if (counter > 0)
            {
                builder.Append(", ");
            }

            string name = par.Key;
            // Lower-cases only the first letter: "Volume" prints as "volume = 5". An empty key
            // would throw here.
            if (Char.IsUpper(name[0]))
            {
                name = Char.ToLower(name[0]) + name.Substring(1, name.Length - 1);
            }

            builder.Append(name);
            builder.Append(" = ");
            builder.Append(par.Value.Value);

            counter++;
        }

        return builder.ToString();
    }

    void IXmlSerializable.ReadXml(XmlReader reader)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException("reader");
        }

        // The reader starts on the ActivityResult element; the name is required while RuntimeError
        // and Parameters are optional children.
        if (!reader.MoveToAttribute("activityName"))
        {
            throw new System.Xml.XmlException("missing name attribute");
        }

        this.deserializedName = reader.ReadContentAsString();

        // For <ActivityResult activityName="x"/> no children are read and only the final Read
        // below advances past the element.
        reader.MoveToElement();
        if (!reader.IsEmptyElement)
        {
            // Returns from the attribute to the element and steps onto its first child.
            reader.MoveToElement();
            reader.Read();
            if (reader.IsStartElement("RuntimeError"))
            {
                string message = null;
                string key = null;
                PalError reason = PalError.Unknown;

                if (reader.MoveToAttribute("message"))
                {
                    message = reader.ReadContentAsString();
                }

                if (reader.MoveToAttribute("key"))
                {
                    key = reader.ReadContentAsString();
                }

                if (reader.MoveToAttribute("reason"))
                {
                    // An unknown reason name makes Enum.Parse throw ArgumentException, which is
                    // not turned into an XmlException here.
                    reason = (PalError)Enum.Parse(typeof(PalError), reader.ReadContentAsString());
                }

                reader.MoveToElement();

                List<Object> args = new List<Object>();

                if (!reader.IsEmptyElement)
                {
                    reader.ReadToDescendant("Args");
                    if (!reader.IsEmptyElement)
                    {
                        // Steps onto the first argument; each ReadXml call must leave the reader
                        // on the next sibling or the closing Args tag, or this loop never ends.
                        reader.Read();
                        while (reader.NodeType != XmlNodeType.EndElement)
                        {
                            args.Add(ParameterValueXmlSerializer.ReadXml(reader));
                        }
                    }

                    // Moves past the Args end tag (or the empty Args element).
                    reader.Read();
                }

                // Moves past the RuntimeError end tag so the Parameters search starts after it.
                reader.Read();
                // Inner exception is not restored; WriteXml appends its message to the message
                // attribute instead.
                this.runtimeError = new PalActivityRuntimeError(message, reason, null, key, args.ToArray());
            }

            // Parameters follows RuntimeError as a sibling, so it is checked at the current
            // position.
            if (reader.IsStartElement("Parameters"))
            {
                if (!reader.IsEmptyElement)
                {
                    ParameterXmlSerializerApi serializer = new ParameterXmlSerializerApi();

                    reader.Read();
                    while (reader.NodeType != XmlNodeType.EndElement)
                    {
                        IParameter parameter = serializer.ReadXml(reader);
                        // Add throws on a repeated parameter name in the XML, unlike SetParameter,
                        // which overwrites.
                        this.parameters.Add(parameter.Name, parameter);
                    }
                }

                reader.Read();
            }
        }

        // Leaves the reader after the ActivityResult element, as the serializer expects when
        // ReadXml returns.
        reader.Read();
    }

    void IXmlSerializable.WriteXml(XmlWriter writer)
    {
        if (writer == null)
        {
            throw new System.ArgumentNullException("writer");
        }

        // Attributes must be written before any child element, so activityName comes first.
        writer.WriteStartAttribute("activityName");
        writer.WriteValue(this.ActivityName);
        writer.WriteEndAttribute();

        if (this.runtimeError != null)
        {
            writer.WriteStartElement("RuntimeError");
            writer.WriteAttributeString("reason", this.runtimeError.Reason.ToString());

            if (this.runtimeError.Message != null)
            {
                // Inner exception text is folded into the message because only the message
                // attribute survives the round trip.
                StringBuilder builder = new StringBuilder(this.runtimeError.Message);
                if (this.runtimeError.InnerException != null)
                {
                    builder.Append(" ");
                    builder.Append(this.runtimeError.InnerException.Message);
                }

                writer.WriteAttributeString("message", builder.ToString());
            }

            if (this.runtimeError.LocalizationKey != null)
            {
                writer.WriteAttributeString("key", this.runtimeError.LocalizationKey);
            }

            // Args is written even when empty, which ReadXml handles through its IsEmptyElement
            // check.
            writer.WriteStartElement("Args");
            foreach (object arg in this.runtimeError.LocalizationArguments)
            {
                // Null arguments are rejected because the argument's runtime type drives its
                // serialization.
                if (arg == null)
                {
                    throw new System.Xml.XmlException("The null value is not allowed as a localization argument.");
                }

                ParameterValueXmlSerializer.WriteXml(writer, arg.GetType(), arg);
            }

            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        // Parameters is always written, possibly as an empty element.
        writer.WriteStartElement("Parameters");
        {
            ParameterXmlSerializerApi serializer = new ParameterXmlSerializerApi();

            foreach (IParameter parameter in this.parameters.Values)
            {
                serializer.WriteXml(writer, parameter);
            }

            writer.WriteEndElement();
        } 
    }

    /// <summary>This method is a schema generator for ActivityResult XML serialization.</summary>
    public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
    {
        schemaSet.Add(XmlSerialization.PalPlusApiSchema);
        // Adds the base schema only once so a shared set does not get duplicate definitions for
        // that namespace.
        if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
        }

        return new XmlQualifiedName("ActivityResultType", "http://telbezo.ch/pal3/api/v1/");
    }

    /// <summary>
    /// PartialSerialized method for completing this object.
    /// </summary>
    /// <param name="initializingObjects"></param>
    void IPartialSerialized.CompleteDeserialization(object[] initializingObjects)
    {
        // A non-null description means the object was built by a constructor or already completed,
        // so a second completion is refused.
        if (this.activityDescriptionData != null)
        {
            throw new InvalidOperationException("This operation can only be called once and after deserialization.");
        }

        if (initializingObjects == null)
        {
            throw new ArgumentNullException("initializingObjects");
        }

        if (initializingObjects.Length < 1)
        {
            throw new ArgumentException("ActivityDescriptionData object not specified");
        }

        // Requires the concrete ActivityDescriptionData class; another IActivityDescriptionData
        // implementation is rejected.
        ActivityDescriptionData activityDescriptionData = initializingObjects[0] as ActivityDescriptionData;
        if (activityDescriptionData == null)
        {
            throw new ArgumentException("Invalid ActivityDescriptionData object specified");
        }

        this.activityDescriptionData = activityDescriptionData;

        // complete the parameters
        foreach (IParameter par in this.Parameters)
        {
            // Only parameters still lacking a description are completed, so calling per parameter
            // is not repeated for ones already linked.
            if (par.ParameterDescription == null)
            {
                IParameterDescription pdPar = this.activityDescriptionData.GetParameterDescription(par.Name);
                if (pdPar == null)
                {
                    throw new PalResourceNotAvailableException("The specified ActivityDescription does not contain a ParameterDescription for parameter: " + par.Name);
                }

                ((IPartialSerialized)par).CompleteDeserialization(new object[] { pdPar });
            }
        }
    }

    XmlSchema IXmlSerializable.GetSchema()
    {
        return null;
    }
}
}
