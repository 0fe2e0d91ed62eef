using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
  /// <summary>
  /// This class contains a description of a method.
  /// </summary>
  public class MethodDescription : LocalScriptDescriptionContainer, IParameterContainer
  {
    #region constructor
    /// <summary>
    /// Initializes a new <see cref="MethodDescription"/> which is only partially described and should not be executed as a job.
    /// </summary>
    internal MethodDescription()
    {
    }

    /// <summary>
    /// Initializes a new <see cref="MethodDescription"/> instance.
    /// </summary>
    public MethodDescription( ScriptDescription scriptDescription, string methodName )
    {
      if (scriptDescription == null)
        throw new ArgumentNullException( "scriptDescription" );
      if (string.IsNullOrEmpty( methodName ))
        throw new ArgumentNullException( "methodName" );

      ScriptDescription = scriptDescription;
      Name = methodName;
      // Every script method parameter gets a starting value from the base class rules, so later
      // lookups find a parameter before falling back to a default.
      foreach ( var methodParameterDescription in scriptDescription.MethodParameterDescriptions )
        methodParameters.Add(CreateParameter(methodParameterDescription));
    }
    #endregion
    #region public properties
    /// <summary>
    /// Gets or sets whether this description is valid.
    /// </summary>
    public bool IsValid { get; set; }

    /// <summary>
    /// Gets or sets the method name.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Null for an instance from the internal constructor until ScriptDescription is set; the
    /// parameter checks then fail.
    /// </summary>
    public IParameterDescriptionContainer DescriptionContainer
    {
      get { return ScriptDescription; }
    }

    /// <summary>
    /// Gets the iterator containing all method parameters.
    /// </summary>
    public IEnumerable<IParameter> Parameters
    {
      get { return methodParameters; }
    }
    #endregion

    /// <summary>
    /// Loads a method description from an XML file.
    /// </summary>
    /// <param name="s">The stream holding the method XML.</param>
    /// <param name="scriptDisplayName">The script's display name.</param>
    /// <returns>The loaded method description.</returns>
    public static MethodDescription FromXmlStream( Stream s, string scriptDisplayName )
    {
      if (s == null)
        throw new ArgumentNullException( "s" );

      logger.Debug( "MethodDescription.FromXmlStream(..)" );
      MethodDescription methodDescription = null;
      try
      {
        // The root name must match the one used by ToXml.
        var serializer = new PalPlusDataContractSerializer( "PAL3Method" );

        var methodPersistance = serializer.ReadObject<MethodPersistance>( s );
        // SingleOrDefault throws InvalidOperationException for more than one Cycle element. With
        // none, scriptXml is null and the next line throws NullReferenceException, which the
        // XmlException handler below does not catch.
        var scriptXml = methodPersistance.ScriptDocument.Descendants( XName.Get( "Cycle", "http://telbezo.ch/pal3/integration/v1/" ) ).Select( cycle => cycle ).SingleOrDefault();
        // The Cycle element is reparsed into its own document, so the script description is rooted
        // at Cycle.
        var scriptDescription = ScriptDescription.FromXDocument( XDocument.Parse( scriptXml.ToString() ), scriptDisplayName );
        // The constructor fills starting values first; stored values then overwrite them by name.
        methodDescription = new MethodDescription( scriptDescription, methodPersistance.MethodName );

        // set the parameters
        foreach (var symbolAndValue in methodPersistance.MethodValues)
        {
          if (symbolAndValue.Value is Quantity)
          {
            // Quantities are set as their SI value, the form the double-valued parameters hold.
            methodDescription.SetValue( symbolAndValue.Key, ( (Quantity)symbolAndValue.Value ).ValueSI );
            continue;
          }
          var machineObjectRef = symbolAndValue.Value as Uri;
          if (machineObjectRef != null)
          {
            // Reverses GetPalPlusValuesDictionary, which saves references as their Address.
            methodDescription.SetValue( symbolAndValue.Key, MachineObjectReference.FromAddress( machineObjectRef ) );
            continue;
          }
          // SetValue checks the name only, so a stored value of another type is not rejected here.
          methodDescription.SetValue( symbolAndValue.Key, symbolAndValue.Value );
        }
      }
      catch (XmlException ex)
      {
        // Only XmlException is translated; the details go to the debug log and the caller gets a
        // generic message.
        logger.Debug( "Invalid XML. Reason: {0}  \nStack Trace: {1}", ex.Message, ex.StackTrace );
        throw new PalOperationFailedException( "Invalid method file." );
      }

      return methodDescription;
    }

    /// <summary>
    /// Writes the <see cref="MethodDescription"/> instance to a stream.
    /// </summary>
    public static void ToXml( Stream writer, MethodDescription description )
    {
      if (writer == null)
        throw new ArgumentNullException( "writer" );
      if (description == null)
        throw new ArgumentNullException( "description" );

      logger.Debug( string.Format( "MethodDescription.ToXml()" ) );
      // The whole script document is stored with the values, so FromXmlStream can rebuild the
      // method from the file alone.
      var methodPersistance = new MethodPersistance( description.Name ) { MethodValues = description.GetPalPlusValuesDictionary(), ScriptDocument = description.ScriptDescription.Document };

      var serializer = new PalPlusDataContractSerializer( "PAL3Method" );

      serializer.WriteObject( writer, methodPersistance );
    }

    #region internal methods
    /// <summary>
    /// Converts values to a storable form keyed by parameter name: unit-bearing parameters as
    /// Quantity, references as their Address, everything else as is.
    /// </summary>
    internal Dictionary<string, object> GetPalPlusValuesDictionary()
    {
      var dict = new Dictionary<string, object>();
      foreach (var param in Parameters)
      {
        if (param.ParameterDescription.HasUnit)
          dict[param.Name] = param.QuantityValue;
        else
        {
          var machineObjRef = param.Value as MachineObjectReference;
          if (machineObjRef != null)
            dict[param.Name] = machineObjRef.Address;
          else
            dict[param.Name] = param.Value;
        }
      }
      return dict;
    }
    #endregion

    /// <summary>
    /// Gets the method's script description instance.
    /// </summary>
    public ScriptDescription ScriptDescription { get; set; }

    // ReSharper disable PossibleNullReferenceException

    /// <summary>
    /// Gets a parameter by its name.
    /// </summary>
    /// <param name="parameterName">The parameter's name.</param>
    /// <returns>The parameter, or null if it has not been set.</returns>
    public IParameter GetParameter( string parameterName )
    {
      CheckParameter( parameterName );
      return methodParameters.Find( p => StringComparer.InvariantCultureIgnoreCase.Compare( p.Name, parameterName ) == 0 );
    }

    /// <summary>
    /// Gets the value of a parameter.
    /// </summary>
    public Parameter<T> GetParameter<T>( string parameterName ) where T : IComparable<T>, IEquatable<T>
    {
      CheckParameter( parameterName, typeof( T ) );
      // Returns null if the stored parameter is not a Parameter<T>.
      return methodParameters.Find( p => StringComparer.InvariantCultureIgnoreCase.Compare( p.Name, parameterName ) == 0 ) as Parameter<T>;
    }


    /// <summary>
    /// Gets the value of a parameter.
    /// </summary>
    public Quantity GetQuantity( string parameterName )
    {
      CheckParameter( parameterName, typeof( Quantity ) );

      object value;
      TryGetValueInternal( parameterName, out value );

      // Values are held as SI doubles; the cast throws if the value is null.
      return new Quantity( (double)value, ScriptDescription.GetParameterDescription( parameterName ).Unit.SIUnit );
    }

    /// <summary>
    /// Gets the value of a parameter.
    /// </summary>
    public T GetValue<T>( string parameterName ) where T : IComparable<T>, IEquatable<T>
    {
      CheckParameter( parameterName, typeof( T ) );
      object value;
      TryGetValueInternal( parameterName, out value );
      // Unboxing needs the exact runtime type; a boxed int read as long throws
      // InvalidCastException.
      return (T)value;
    }

    /// <summary>
    /// Gets the value of a parameter.
    /// </summary>
    public object GetValue( string parameterName )
    {
      CheckParameter( parameterName );
      object value;
      TryGetValueInternal( parameterName, out value );
      return value;
    }

    /// <summary>
    /// Sets the value of a parameter.
    /// </summary>
    public void SetParameter( IParameter parameter )
    {
      SetParameterInternal( parameter );
    }

    /// <summary>
    /// Sets the value of a parameter.
    /// </summary>
    public void SetQuantity( string parameterName, Quantity value )
    {
      CheckParameter( parameterName, typeof( Quantity ) );
      // Only the SI value is kept; GetQuantity later returns it in the description's SI unit.
      SetValueInternal( parameterName, value.ValueSI );
    }

    /// <summary>
    /// Sets the value of a parameter.
    /// </summary>
    public void SetValue( string parameterName, object value )
    {
      // Checks the name only; the value type is not compared with the description.
      CheckParameter( parameterName );
      SetValueInternal( parameterName, value );
    }

    /// <summary>
    /// Sets the value of a parameter.
    /// </summary>
    public void SetValue<T>( string parameterName, T value ) where T : IComparable<T>, IEquatable<T>
    {
      CheckParameter( parameterName, typeof( T ) );
      SetValueInternal( parameterName, value );
    }

    /// <summary>
    /// Tries to get the value of a parameter.
    /// </summary>
    public bool TryGetQuantity( string parameterName, out Quantity quantity )
    {
      CheckParameter( parameterName, typeof( Quantity ) );
      object value;
      // TryGetValueInternal throws rather than returning false when there is neither a value nor a
      // default.
      if (TryGetValueInternal( parameterName, out value ))
      {
        quantity = new Quantity( (double)value, ScriptDescription.GetParameterDescription( parameterName ).Unit.SIUnit );
        return true;
      }

      quantity = default(Quantity);
      return false;
    }

    /// <summary>
    /// Tries to get the value of a parameter.
    /// </summary>
    public bool TryGetValue<T>( string parameterName, out T value ) where T : IComparable<T>, IEquatable<T>
    {
      CheckParameter( parameterName, typeof( T ) );
      object result;
      if (TryGetValueInternal( parameterName, out result ))
      {
        value = (T)result;
        return true;
      }

      value = default(T);
      return false;
    }

    // ReSharper restore PossibleNullReferenceException

    #region private methods
    // checks if the passed parameter name results in a valid parameter
    private void CheckParameter( string parameterName )
    {
      if (string.IsNullOrEmpty( parameterName ))
        throw new ArgumentException( "Invalid parameter name specified." );
      if (!ScriptDescription.HasParameter( parameterName ))
        throw new PalResourceNotAvailableException( parameterName );
      
    }

    private void CheckParameter( string parameterName, Type type )
    {
      if (string.IsNullOrEmpty( parameterName ))
        throw new ArgumentException( "Invalid parameter name specified." );
      if (!ScriptDescription.HasParameter( parameterName ))
        throw new PalResourceNotAvailableException( parameterName );
      
      // Quantity is accepted for double-valued parameters, because quantities are kept as SI
      // doubles.
      if (type == typeof( Quantity ))
      {
        if (ScriptDescription.GetParameterDescription( parameterName ).ValueType != typeof( double ))
          throw new PalInvalidResourceException( "The parameter is not of type double and therefore not compatible with Quantity" );
      }
      else
      {
        if (ScriptDescription.GetParameterDescription( parameterName ).ValueType != type)
          throw new PalInvalidResourceException( "The parameter is not of the specified type" );
      }
    }

    /// <summary>
    /// Lookup order: a parameter already in the list, then the description's default. With neither,
    /// this throws PalResourceNotAvailableException; it never returns false.
    /// </summary>
    private bool TryGetValueInternal( string parameterName, out object value )
    {
      var parameter = methodParameters.Find( p => StringComparer.InvariantCultureIgnoreCase.Compare( p.Name, parameterName ) == 0 );
      if (parameter != null)
      {
        value = parameter.Value;
        return true;
      }

      var pd = ScriptDescription.GetParameterDescription( parameterName );

      if (pd.HasDefault)
      {
        value = pd.DefaultValue;
        return true;
      }
      throw new PalResourceNotAvailableException( "The parameter " + parameterName + " has not been initialized and contains no default value." );
    }

    private void SetValueInternal( string parameterName, object value )
    {
      // only machine objects should be set (no descriptions)
      var machineObjectRef = value as MachineObjectReference;
      // Description references are rejected before any parameter is changed.
      if (machineObjectRef != null && machineObjectRef.IsDescriptionReference)
        throw new PalInvalidResourceException( "Only MachineObjectReferences to MachineObjects can be set as a parameter value" );

      var existingParameter = methodParameters.FirstOrDefault( p => StringComparer.InvariantCultureIgnoreCase.Compare( p.Name, parameterName ) == 0 );
      if (existingParameter != null)
      {
        // The existing parameter object is kept; only its value is replaced.
        existingParameter.Value = value;
        return;
      }

      // assuming that the passed arguments are correct we don't do any checking here
      SetParameterInternal( ScriptDescription.GetParameterDescription( parameterName ).CreateParameterFromObject( value ) );
    }

    private void SetParameterInternal( IParameter parameter )
    {
      if (parameter == null)
        throw new ArgumentNullException( "parameter" );

      // For the public SetParameter this name check is the only validation.
      CheckParameter( parameter.Name );

      // A match by name, ignoring case, copies the value into the existing parameter; the passed
      // object itself is not stored.
      var existingParameter = methodParameters.Find( p => StringComparer.InvariantCultureIgnoreCase.Compare( p.Name, parameter.Name ) == 0 );
      if (existingParameter != null)
        existingParameter.Value = parameter.Value;
      else
        methodParameters.Add( parameter );
    }
    #endregion
    #region private fields
    private static readonly Logger logger = LogManager.GetLogger( typeof( MethodDescription ).FullName );
    private List<IParameter> methodParameters = new List<IParameter>();
    #endregion
  }
}
