using System;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Base;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation {
  /// <summary>
  /// Encapsulates the result of a job execution.
  /// </summary>
  internal class JobInfo : IPalPlusJobInfo {

    /// <summary>
    /// The job id.
    /// </summary>
    private readonly string jobId;

    /// <summary>
    /// Represents the state of this job.
    /// </summary>
    private PalPlusSampleState state;

    /// <summary>
    /// Holds the error if a validation error occurred.
    /// </summary>
    private string validationError = string.Empty;

    /// <summary>
    /// Holds the error if a processing error occurred.
    /// </summary>
    private string processingError = string.Empty;

    /// <summary>
    /// Holds the log data after an execution.
    /// </summary>
    private IExecutionLogData logData;

    /// <summary>
    /// The returned result of the job.
    /// </summary>
    private object resultData;

    /// <summary>
    /// The object held by this job.
    /// </summary>
    private readonly object jobObject;

    /// <summary>
    /// The sample location of the object of this job.
    /// </summary>
    private readonly ISamplePosition sampleLocation;

    /// <summary>
    /// The logger of this class.
    /// </summary>
    private static readonly Logger logger = LogManager.GetLogger(typeof(JobInfo).FullName);

    /// <summary>
    /// Initializes a new instance of the <see cref="JobInfo"/> class with no job object and no location.
    /// </summary>
    /// <param name="jobId">The job id.</param>
    internal JobInfo(string jobId) :
      this(jobId, null, null) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JobInfo"/> class.
    /// </summary>
    /// <param name="jobId">The job id.</param>
    /// <param name="jobObject">The object executed in this job.</param>
    /// <param name="location">The sample position of the job object.</param>
    internal JobInfo(string jobId, object jobObject, ISamplePosition location) {
      // A null id is rejected, but an empty id is accepted.
      if (jobId == null) {
        throw new ArgumentNullException("jobId");
      }
      this.jobId = jobId;
      this.logData = null;
      this.jobObject = jobObject;
      // A new job starts as Unknown, so HasCompleted is false and JobResult is Unknown until
      // JobState is set.
      this.state = PalPlusSampleState.Unknown;
      this.sampleLocation = location;
    }

    /// <summary>
    /// Gets the job id associated with this execution result.
    /// </summary>
    public string JobId {
      get {
        return jobId;
      }
    }

    /// <summary>
    /// Gets the job name to use in reports and such.
    /// </summary>
    public string DisplayName {
      get {
        ISample sample = jobObject as ISample;
        // Only ISample job objects have a display name. Anything else, including null, gives an
        // empty string.
        return sample != null ? sample.DisplayName : string.Empty;
      }
    }

    /// <summary>
    /// Retrieves the resulting object from executing the script, if the script sets the returned result.
    /// </summary>
    /// <returns>The object graph that was returned from the script executed.</returns>
    public object RetrieveResult() {
      return resultData;
    }

    /// <summary>
    /// Gets the log of the execution.
    /// </summary>
    /// <returns>Returns a <see cref="System.String"/> object with the log or null if no log exists.</returns>
    public string GetExecutionLog() {
      // The log is null until SetExecutionLog receives a non-null value.
      if (logData == null) {
        return null;
      }
      return logData.ExecutionLog;
    }

    /// <summary>
    /// Sets the execution log on this object.
    /// </summary>
    /// <param name="executionLogData">The execution log data added to this JobInfo.</param>
    internal void SetExecutionLog(IExecutionLogData executionLogData) {
      // A null argument is ignored and keeps the earlier log and result. A non-null one replaces
      // both, even when its ReturnValue is null.
      if (executionLogData != null) {
        resultData = executionLogData.ReturnValue;
        logData = executionLogData;
      }
    }

    /// <summary>
    /// Gets a non empty error message if errors have occured.
    /// </summary>
    /// <remarks>
    /// Returns any error thrown in AssayScript, or any exception caused by internal driver code. 
    /// All errors thrown from driver code in order to cancel the script, that the driver regards as normal system behaviour from a script, must use a <see cref="Base.LocalizableException"/>. 
    /// </remarks>
    public string ErrorMessage {
      get {
        // Only one message is reported, in the order runtime, then validation, then processing.
        // For example, with a validation error and a processing error set, only the validation
        // error is returned.
        if (!string.IsNullOrEmpty(RuntimeError)) {
          return RuntimeError;
        }
        if (!string.IsNullOrEmpty(ValidationError)) {
          return ValidationError;
        }
        if (!String.IsNullOrEmpty(ProcessingError)) {
          return ProcessingError;
        }
        return string.Empty;
      }
    }

    public string ProcessingError {
      get {
        return processingError;
      }
      internal set {
        // Null or empty values are ignored, so once an error is set it can be replaced but never
        // cleared.
        if (!string.IsNullOrEmpty(value)) {
          processingError = value;
        }
      }
    }

    public string ValidationError {
      get {
        return validationError;
      }
      internal set {
        // Null or empty values are ignored, so once an error is set it can be replaced but never
        // cleared.
        if (!string.IsNullOrEmpty(value)) {
          validationError = value;
        }
      }
    }

    public string RuntimeError {
      get {
        // Only the first logged error is shown. If formatting gives null, the raw localization key
        // is returned instead.
        ILocalizableError firstError = (logData != null && logData.Errors != null) ? logData.Errors.FirstOrDefault() : null;
        if (firstError != null) {
          return ModelTranslations.FormatMessage(firstError.LocalizationKey, firstError.LocalizationArguments) ?? firstError.LocalizationKey;
        }
        return string.Empty;
      }
    }

    public bool HasCompleted {
      get {
        // Done, Aborted and Refused are the only final states. Every other state counts as still
        // running.
        bool completed = state == PalPlusSampleState.Done || state == PalPlusSampleState.Aborted || state == PalPlusSampleState.Refused;
        return completed;
      }
    }

    /// <summary>
    /// Gets true if an error has been thrown by AssayScript or internal driver code.
    /// </summary>
    /// <remarks>
    /// If only a warning is returned from AssayScript by using the warn command, this property returns false.
    /// <para/>
    /// Any error thrown in AssayScript or any exception caused by internal driver code. 
    /// All errors thrown from driver code in order to cancel the script, that the driver regards as normal system behaviour, must use a <see cref="Base.LocalizableException"/>.
    /// </remarks>
    public bool HasError {
      get {
        // A Refused job counts as an error even when no error message exists.
        return !String.IsNullOrEmpty(ErrorMessage) ||
               (HasCompleted && state == PalPlusSampleState.Refused);
      }
    }

    /// <summary>
    /// Gets or sets the current <see cref="PalPlusSampleState"/> for this job instance.
    /// </summary>
    /// <value>The job state of this execution job.</value>
    public PalPlusSampleState JobState {
      get {
        return state;
      }
      set {
        state = value;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the sample skipped was set for this object.
    /// </summary>
    public bool SkippedSample { get; internal set; }

    /// <summary>
    /// Gets a value indicating whether the sequence has been aborted.
    /// </summary>
    public bool SequenceAborted { get; internal set; }

    /// <summary>
    /// Gets if termination has been requested.
    /// </summary>
    public bool SequenceTerminated { get; internal set; }

    /// <summary>
    /// Gets the <see cref="PalPlusSampleResult"/> rich result of a <see cref="JobState"/>.
    /// </summary>
    /// <remarks>
    /// The <see cref="JobState"/> defines individual states of an <see cref="IPalPlusJobInfo"/> job:
    /// <list type="table">
    /// <item><term>PalPlusSampleState.Unknown</term>status is not set or a <see cref="Exception"/> occurred before execution</item>
    /// <item><term>PalPlusSampleState.Enqueued</term>job is enqueued and not started</item>
    /// <item><term>PalPlusSampleState.Processing</term>job is processing</item>
    /// <item><term>PalPlusSampleState.Done</term>job is done</item>
    /// </list>
    /// <para>
    /// <see cref="PalPlusSampleResult"/> provides significance when a job has completed.
    /// </para>
    /// <list type="table">
    /// <item><term>PalPlusSampleResult.Success</term>job executed successfully</item>
    /// <item><term>PalPlusSampleResult.Failed</term>job completed due to an error</item>
    /// <item><term>PalPlusSampleResult.FakeInjected</term>job was completed with fake injection</item>
    /// </list>
    /// </remarks>
    /// <value>A <see cref="PalPlusSampleResult"/> of the job, Unknown while the job has not completed.</value>
    public PalPlusSampleResult JobResult {
      get {
        // Results are reported only for final states. While the job is running, the result stays
        // Unknown even if a log with errors is already set.
        if (!HasCompleted) {
          return PalPlusSampleResult.Unknown;
        }
        // Fake injection is checked before errors, so a fake-injected job that also has errors
        // reports FakeInjected, not Failed.
        if (logData != null && logData.FakeInjectionPerformed) {
          return PalPlusSampleResult.FakeInjected;
        }
        if (this.HasError) {
          return PalPlusSampleResult.Failed;
        }
        return PalPlusSampleResult.Success;
      }

    }

    /// <summary>
    /// Gets the object execute in this job.
    /// </summary>
    internal object JobObject {
      get {
        return jobObject;
      }
    }

    /// <summary>
    /// Gets the location of the sample position of the job object.
    /// </summary>
    public ISamplePosition SampleLocation {
      get {
        return this.sampleLocation;
      }
    }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("[JobInfo: ");
      sb.Append("jobId=");
      sb.Append(jobId);
      sb.Append(", state=");
      sb.Append(JobState);
      sb.Append(", error=");
      sb.Append(ErrorMessage);
      sb.Append(", hasResult=");
      sb.Append(resultData != null);
      sb.Append(", result=");
      // The full execution log is included in the output, so the string can be long.
      sb.Append(resultData ?? string.Empty);
      sb.Append(", sampleResultState=");
      sb.Append(JobResult);
      sb.Append(", hasLog=");
      sb.Append(logData != null);
      sb.Append(", log=");
      sb.Append(logData != null ? logData.ExecutionLog : string.Empty);
      sb.Append(']');

      return sb.ToString();
    }
  }
}
