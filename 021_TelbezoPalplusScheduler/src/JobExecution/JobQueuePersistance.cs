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
  /// An intermediary job queue class used for saving to disk.
  /// </summary>
  [DataContract]
  internal class JobQueuePersistance
  {
    #region constructor
    /// <summary>
    /// Initializes a new instance of <see cref="JobQueuePersistance"/> class.
    /// </summary>
    public JobQueuePersistance()
    {
      // Required for serialization
    }
    #endregion

    #region public methods

    /// <summary>
    /// The list order is kept through save and load. Renaming the property changes the stored
    /// element name, so existing files no longer fill it.
    /// </summary>
    [DataMember]
    public List<string> JobQueue { get; internal set; }

    #endregion
  }
}
