using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.Resources;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
  /// <summary>
  /// An intermediary job class used for saving to disk.
  /// </summary>
  [DataContract]
  internal class JobPersistance
  {
    #region constructor
    /// <summary>
    /// Initializes a new instance of <see cref="JobPersistance"/> class.
    /// </summary>
    public JobPersistance()
    {
      // Required for serialization
    }

    internal JobPersistance( string jobName )
    {
        // JobValues and MethodName stay null until set.
        if( string.IsNullOrEmpty( jobName ) )
        throw new ArgumentException( "jobName" );
      
      JobName = jobName;
    }
    #endregion

    #region public methods

    /// <summary>
    /// Stored under the property names; renaming a member keeps existing files from loading into
    /// it.
    /// </summary>
    [DataMember]
    public string JobName { get; internal set; }

    /// <summary>
    /// Values are typed object, so each runtime type stored here must be known to the serializer.
    /// </summary>
    [DataMember]
    public IDictionary<string, object> JobValues { get; internal set; }

    [DataMember]
    public string MethodName { get; internal set; }

    #endregion
  }
}
