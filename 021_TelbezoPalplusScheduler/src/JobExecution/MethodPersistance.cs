using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
  /// <summary>
  /// An intermediary method class used for saving to disk.
  /// </summary>
  [DataContract]
  internal class MethodPersistance
  {
    #region constructor
    /// <summary>
    /// Initializes a new instance of <see cref="MethodPersistance"/> class.
    /// </summary>
    public MethodPersistance()
    {
      // Required for serialization
    }

    internal MethodPersistance( string methodName )
    {
      // MethodValues and ScriptDocument stay null until set.
      if (string.IsNullOrEmpty( methodName ))
        throw new ArgumentException( "methodName" );

      MethodName = methodName;
    }
    #endregion

    #region public methods

    [DataMember]
    public string MethodName { get; internal set; }

    /// <summary>
    /// Holds values in the form GetPalPlusValuesDictionary produces; typed object, so each runtime
    /// type must be known to the serializer.
    /// </summary>
    [DataMember]
    public IDictionary<string, object> MethodValues { get; internal set; }

    /// <summary>
    /// Holds the full script XML so a method file can be loaded without other files.
    /// </summary>
    [DataMember]
    public XDocument ScriptDocument
    {
      get { return scriptDocument; }
      set { scriptDocument = value; }
    }

    #endregion

    #region private members
    private XDocument scriptDocument; 
    #endregion
  }
}
