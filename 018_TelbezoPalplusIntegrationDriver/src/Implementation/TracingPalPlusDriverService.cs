/*
 * Wraps a scheduler service, a configuration service and a remote service behind one object that
 * implements all three interfaces, forwarding each member to one of the inner services and writing
 * NLog trace lines around it. Most members follow one pattern: Call logs the member name and
 * arguments, the inner call runs, Return logs the result, and any exception is passed to Throw for
 * logging and then rethrown unchanged. A few reads (driver status, job info, status message,
 * connection state, system information) keep the last value seen in a field and log only when it
 * changes or on first use. Events are not raised here: their add and remove accessors attach
 * handlers directly to the inner services, and the constructor attaches handlers of its own that
 * only log each raise.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.SampleLibrary;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
  {
  /// <summary>
  /// Each member is routed to one of the three injected services by member, not by interface: for
  /// example ValidateVial, although grouped with the scheduler members, goes to the configuration
  /// service, while GetStatusMessage, grouped with the configuration members, goes to the scheduler
  /// service.
  /// </summary>
  internal class TracingPalPlusDriverService : Telbezo.Palplus.Integration.Driver.Scheduled.IPalPlusSchedulerService, IPalPlusConfigurationService, IRemoteService
    {
    /// <summary>
    /// Shared by every instance; all tracing is written at Trace level, except exceptions other
    /// than DriverException, which Throw writes at Error level.
    /// </summary>
    private static readonly Logger logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Last job state seen by GetJobInfo for each sample id, so repeated polls of an unchanged job
    /// produce no trace output.
    /// </summary>
    private readonly Dictionary<string, PalPlusSampleState> currentSampleStates = new Dictionary<string, PalPlusSampleState>();
    private volatile int callPair;
    /// <summary>
    /// Inner scheduler service; it receives the driver, job, method-script, run and lock calls and
    /// supplies four of the seven events.
    /// </summary>
    private readonly Scheduled.IPalPlusSchedulerService driverService;
    /// <summary>
    /// Inner configuration service; it receives module, vial, tray and park-station queries and
    /// supplies the module-data and both tool-change events.
    /// </summary>
    private readonly IPalPlusConfigurationService configurationService;
    /// <summary>
    /// Inner remote service; only the connection members use it.
    /// </summary>
    private readonly IRemoteService remoteService;

    /// <summary>
    /// All three services are required; a null argument fails here with ArgumentNullException
    /// instead of on the first forwarded call or event subscription.
    /// </summary>
    public TracingPalPlusDriverService(IRemoteService remoteService, Scheduled.IPalPlusSchedulerService driverService, IPalPlusConfigurationService configurationService)
      {
      if(remoteService == null)
        throw new ArgumentNullException("remoteService");
      if(driverService == null)
        throw new ArgumentNullException("driverService");
      if(configurationService == null)
        throw new ArgumentNullException("configurationService");

      // The fields must be assigned before the subscriptions below, because the event add
      // accessors dereference driverService and configurationService.
      this.remoteService = remoteService;
      this.driverService = driverService;
      this.configurationService = configurationService;

      // These subscriptions go through this class's own event accessors, so each logging handler
      // ends up attached to an inner service; the two tool-change events get no logging handler.
      DriverStatusChanged += HandleDriverStatusChanged;
      ModuleDataUpdated += HandleModuleUpdated;
      StatusMessageUpdated += HandleStatusMessageUpdated;
      JobUpdated += HandleJobUpdated;
      NotificationReceived += HandleNotificationReceived;
      }

    #region Logging

    /// <summary>
    /// Last state returned by DriverStatus; it starts at the enum's default value, so a first
    /// reading equal to that default is not logged.
    /// </summary>
    private PalPlusDriverState currentDriverState;
    
    /// <summary>
    /// Set after the first successful GetSystemInformation call; it stays false if that call
    /// throws, so the next call is traced again.
    /// </summary>
    private bool systemInformationReceived;

    /// <summary>
    /// Last message returned by GetStatusMessage; it starts null, so a null first message is not
    /// logged and any non-null one is.
    /// </summary>
    private string currentStatusMessage;

    /// <summary>
    /// Returns the bare method name without declaring type or parameters, so overloads share one
    /// name in the log and property getters appear under their compiled names, such as
    /// get_DriverStatus.
    /// </summary>
    private static string GetCallName(MethodBase method)
      {
      return method.Name;
      }

    /// <summary>
    /// Logs a raised event; frame 1 of the new stack trace is the handler that called this, so a
    /// sender whose ToString gives S and args giving A produce "Event HandleJobUpdated(S, A)
    /// called", with null arguments written as null.
    /// </summary>
    private void Event(params object[] arguments)
    {
      this.callPair++;
      // This depends on being called directly from the member being traced; calling it through
      // another helper would log the helper's name instead.
      var methodName = GetCallName(new StackTrace().GetFrame(1).GetMethod());
      var convertedArguments = new List<string>();
      if (arguments != null)
      {
        foreach (var argument in arguments)
          convertedArguments.Add((argument != null) ? argument.ToString() : "null");
      }
      var argumentString = string.Join(", ", convertedArguments.ToArray());
      logger.Trace("Event " + methodName + "(" + argumentString + ") called");
    } // Event()

    /// <summary>
    /// Same formatting as Event without the prefix: RemoveMethodScript called with M1 is logged as
    /// "RemoveMethodScript(M1) called", and Call() with no arguments gives empty parentheses.
    /// </summary>
    private void Call(params object[] arguments)
    {
      this.callPair++;
      var methodName = GetCallName(new StackTrace().GetFrame(1).GetMethod());
      var convertedArguments = new List<string>();
      if (arguments != null)
      {
        foreach (var argument in arguments)
          convertedArguments.Add((argument != null) ? argument.ToString() : "null");
      }
      var argumentString = string.Join(", ", convertedArguments.ToArray());
      logger.Trace(methodName + "(" + argumentString + ") called");
    } // Call()

    /// <summary>
    /// Logs the exception under the name of the member whose catch block called it; DriverException
    /// goes to Trace level, any other exception to Error level. Arguments are not repeated and show
    /// as (..).
    /// </summary>
    private void Throw(Exception exception)
      {
      callPair++;

      string methodName = GetCallName(new StackTrace().GetFrame(1).GetMethod());
      if (exception is DriverException)
        logger.TraceException(methodName + "(..) throws: " + exception.GetType().Name, exception);
      else
        logger.ErrorException(methodName + "(..) throws: " + exception.GetType().Name, exception);
      } // Throw()

    /// <summary>
    /// Chosen by the compiler when the argument is statically an IEnumerable&lt;string&gt;, such as
    /// selected validation messages, and joins the items with commas. A string argument does not
    /// match it, since string is a sequence of char, and goes to the params overload instead.
    /// </summary>
    private static void Return(IEnumerable<string> returnValue)
      {
      // ToArray enumerates the sequence here, so a lazily built sequence from an inner service is
      // enumerated once for the log and again by whoever uses the returned value.
      string valueString = string.Join(", ", returnValue.ToArray());
      string methodName = GetCallName(new StackTrace().GetFrame(1).GetMethod());
      logger.Trace(methodName + "(..) returns: " + valueString);
      } // Return()

    /// <summary>
    /// Formats each value like Call, so ValidateVial's two values R and P give "ValidateVial(..)
    /// returns: R, P". A sequence that is not IEnumerable&lt;string&gt; lands here as one object
    /// and is written with its own ToString, not item by item.
    /// </summary>
    private static void Return(params object[] returnValue)
      {
      // Convert each argument to string
      List<string> convertedValues = new List<string>();
      if(returnValue != null)
        {
        foreach(var value in returnValue)
          convertedValues.Add((value != null) ? value.ToString() : "null");
        }

      string valueString = string.Join(", ", convertedValues.ToArray());
      string methodName = GetCallName(new StackTrace().GetFrame(1).GetMethod());
      logger.Trace(methodName + "(..) returns: " + valueString);
      } // Return()
    #endregion

    #region Events

    /// <summary>
    /// Attached in the constructor to the inner service's event and only logs the raise; an
    /// exception from the logging is logged by Throw and rethrown to whatever raised the event.
    /// </summary>
    private void HandleNotificationReceived(object sender, NotificationEventArgs args)
      {
      try
        {
        Event(sender, args);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    private void HandleJobUpdated(object sender, JobEventArgs args)
      {
      try
        {
        Event(sender, args);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    private void HandleStatusMessageUpdated(object sender, StatusMessageEventArgs args)
      {
      try
        {
        Event(sender, args);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    private void HandleModuleUpdated(object sender, ModuleDataUpdateEventArgs args)
      {
      try
        {
        Event(sender, args);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }
    
    private void HandleDriverStatusChanged(object sender, DriverStatusEventArgs args)
      {
      try
        {
        Event(sender, args);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }
    #endregion

    #region Scheduler

    /// <summary>
    /// The custom accessors store no delegate in this class: subscribers are attached straight to
    /// the scheduler service, so unsubscribing must go through the same accessor to reach the same
    /// inner event.
    /// </summary>
    public event EventHandler<DriverStatusEventArgs> DriverStatusChanged
      {
      add
        {
        driverService.DriverStatusChanged += value;
        }
      remove
        {
        driverService.DriverStatusChanged -= value;
        }
      }

    /// <summary>
    /// Forwarded to the configuration service rather than the scheduler service.
    /// </summary>
    public event EventHandler<ModuleDataUpdateEventArgs> ModuleDataUpdated
      {
      add
        {
        configurationService.ModuleDataUpdated += value;
        }
      remove
        {
        configurationService.ModuleDataUpdated -= value;
        }
      }

    /// <summary>
    /// No logging handler is attached to this event in the constructor, so its raises leave no
    /// trace line.
    /// </summary>
    public event EventHandler<HeadToolChangeEventArgs> ToolOnHeadChanged
      {
      add
        {
        configurationService.ToolOnHeadChanged += value;
        }
      remove
        {
        configurationService.ToolOnHeadChanged -= value;
        }
      }

    /// <summary>
    /// Like ToolOnHeadChanged, only callers subscribe to this event; this class logs nothing for
    /// it.
    /// </summary>
    public event EventHandler<ParkStationToolChangeEventArgs> ToolOnParkStationChanged
      {
      add
        {
        configurationService.ToolOnParkStationChanged += value;
        }
      remove
        {
        configurationService.ToolOnParkStationChanged -= value;
        }
      }

    public event EventHandler<StatusMessageEventArgs> StatusMessageUpdated
      {
      add
        {
        driverService.StatusMessageUpdated += value;
        }
      remove
        {
        driverService.StatusMessageUpdated -= value;
        }
      }

    /// <summary>
    /// Reads the DriverStatus property, so it shares its change-only tracing, and the log lines
    /// carry the getter's name get_DriverStatus, not GetDriverStatus.
    /// </summary>
    public PalPlusDriverState GetDriverStatus()
      {
      return DriverStatus;
      }

    public event EventHandler<JobEventArgs> JobUpdated
      {
      add
        {
        driverService.JobUpdated += value;
        }
      remove
        {
        driverService.JobUpdated -= value;
        }
      }

    public event EventHandler<NotificationEventArgs> NotificationReceived
      {
      add
        {
        driverService.NotificationReceived += value;
        }
      remove
        {
        driverService.NotificationReceived -= value;
        }
      }

    /// <summary>
    /// Logs only when the state differs from the last one seen: if the inner service returns A, A,
    /// B, the first A is logged (unless A is the enum default), the second is silent and B is
    /// logged. The inner value is returned on every read.
    /// </summary>
    public PalPlusDriverState DriverStatus
      {
      get
        {
        try
          {
          var state = driverService.DriverStatus;
          if(currentDriverState != state)
            {
            currentDriverState = state;
            // Call and Return run inside the getter, so both lines are attributed to
            // get_DriverStatus.
            Call();
            Return(state);
            }
          return state;
          }
        catch(Exception exception)
          {
          Throw(exception);
          throw;
          }
        }
      }

    /// <summary>
    /// Traces a job only on the first poll for its sample id or when its state changes; a null job
    /// info counts as NotStarted, so an unknown sample is logged once and then stays silent until
    /// another state appears.
    /// </summary>
    public IPalPlusJobInfo GetJobInfo(string sampleId)
      {
      try
        {
        var jobInfo = driverService.GetJobInfo(sampleId);

        var currentState = (jobInfo != null) ? jobInfo.JobState : PalPlusSampleState.NotStarted;
        PalPlusSampleState updatedState;
        // TryGetValue failing means this sample id has not been polled yet, which is always
        // logged.
        if(!currentSampleStates.TryGetValue(sampleId, out updatedState) || (updatedState != currentState))
          {
          Call(sampleId);
          Return(jobInfo);
          // For a job with an error the sample's script is logged too; this requires the job info
          // to be a JobInfo and its JobObject, when present, an ISample, and any other type makes
          // the cast throw into the catch below.
          if(jobInfo != null && jobInfo.HasError)
            {
            var jobObject = ((JobInfo)jobInfo).JobObject;
            logger.Trace((jobObject != null) ? ((ISample)jobObject).GetScript() : "Script unavailable");
            }
          }
        // Runs on every poll, changed or not, after the comparison above, so the next poll
        // compares against this state.
        currentSampleStates.Put(sampleId, currentState);

        return jobInfo;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    /// <summary>
    /// Plain traced pass-through, the pattern most members below follow: log the call, forward it,
    /// log the result and return it unchanged.
    /// </summary>
    public ParameterCollection GetConfiguration()
      {
      try
        {
        Call();
        var returnValue = driverService.GetConfiguration();
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public void SetConfiguration(ParameterCollection configuration)
      {
      try
        {
        Call(configuration);
        driverService.SetConfiguration(configuration);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public void AddMethodScript(string methodName, string script)
      {
      try
        {
        // The whole script text is passed to Call and so appears in full in the trace line.
        Call(methodName, script);
        driverService.AddMethodScript(methodName, script);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public void RemoveMethodScript(string methodName)
      {
      try
        {
        Call(methodName);
        driverService.RemoveMethodScript(methodName);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public void SetMethodParameters(string methodName, ParameterCollection methodParameters)
      {
      try
        {
        Call(methodName, methodParameters);
        driverService.SetMethodParameters(methodName, methodParameters);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<IValidationMessage> ValidateMethod(string methodName)
      {
      try
        {
        Call(methodName);
        var returnValue = driverService.ValidateMethod(methodName);
        // Return enumerates returnValue to log the messages and the same sequence is then
        // returned, so a lazily produced sequence is enumerated again by the caller;
        // ValidateConfiguration avoids this by materializing first.
        Return(returnValue.Select(message => message.Message));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<IValidationMessage> ValidateMethodParameters(string methodName, ParameterCollection validationParameters)
      {
      try
        {
        Call(methodName, validationParameters);
        var returnValue = driverService.ValidateMethodParameters(methodName, validationParameters);
        Return(returnValue.Select(message => message.Message));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public ParameterCollection GetMethodParameters(string methodName)
      {
      try
        {
        Call(methodName);
        var returnValue = driverService.GetMethodParameters(methodName);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<string> GetMethodNames()
      {
      try
        {
        Call();
        var returnValue = driverService.GetMethodNames();
        // The names are joined here into one string, which is not an IEnumerable<string>, so the
        // params overload logs it as a single value.
        Return(string.Join(", ", returnValue.ToArray()));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IMethodDefinition GetMethodDefinition(string methodName)
      {
      try
        {
        Call(methodName);
        var returnValue = driverService.GetMethodDefinition(methodName);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IMethodDefinition GetMethodDefinition(string methodName, string script)
      {
      try
        {
        Call(methodName, script);
        var returnValue = driverService.GetMethodDefinition(methodName, script);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public string QueueForRun(string methodName, string vialDisplayName, ParameterCollection jobParameters)
      {
      try
        {
        Call(methodName, vialDisplayName, jobParameters);
        var returnValue = driverService.QueueForRun(methodName, vialDisplayName, jobParameters);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<string> StartRun()
      {
      try
        {
        Call();
        var returnValue = driverService.StartRun();
        Return(string.Join(", ", returnValue.ToArray()));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public void AbortRun()
      {
      try
        {
        Call();
        driverService.AbortRun();
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    /// <summary>
    /// The out parameter is assigned by the inner call before Return runs, so the returned string
    /// and the position are logged together on one line.
    /// </summary>
    public string ValidateVial(string vial, out ISamplePosition position)
      {
      try
        {
        Call(vial);
        var returnValue = configurationService.ValidateVial(vial, out position);
        Return(returnValue, position);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public ISamplePosition GetNextVial(ISamplePosition currentVial)
      {
      try
        {
        Call(currentVial);
        var returnValue = configurationService.GetNextVial(currentVial);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<ISamplePosition> GetVialRange()
      {
      try
        {
        Call();
        var returnValue = configurationService.GetVialRange();
        // Only each position's Location is logged, joined with commas, not the position objects
        // themselves.
        Return(string.Join(", ", returnValue.Select(position => position.Location).ToArray()));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<ISamplePosition> GetVialRange(ISamplePosition firstVial, ISamplePosition lastVial)
      {
      try
        {
        Call(firstVial, lastVial);
        var returnValue = configurationService.GetVialRange(firstVial, lastVial);
        Return(string.Join(", ", returnValue.Select(position => position.Location).ToArray()));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<ISamplePosition> GetVialRange(IModule tray)
      {
      try
        {
        Call(tray);
        var returnValue = configurationService.GetVialRange(tray);
        Return(string.Join(", ", returnValue.Select(position => position.Location).ToArray()));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public ISamplePosition GetVial(string positionString)
      {
      try
        {
        Call(positionString);
        var returnValue = configurationService.GetVial(positionString);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public bool Lock(PalPlusLockType lockType)
      {
      try
        {
        Call(lockType);
        var returnValue = driverService.Lock(lockType);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public bool Unlock()
      {
      try
        {
        Call();
        var returnValue = driverService.Unlock();
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public bool CanLock(PalPlusLockType lockType)
      {
      try
        {
        Call(lockType);
        var returnValue = driverService.CanLock(lockType);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    /// <summary>
    /// Unlike DriverStatus and IsConnected, every read of this property is traced, not only
    /// changes.
    /// </summary>
    public bool IsLocked
      {
      get
        {
        try
          {
          Call();
          var returnValue = driverService.IsLocked;
          Return(returnValue);
          return returnValue;
          }
        catch(Exception exception)
          {
          Throw(exception);
          throw;
          }
        }
      }

    public bool SetAccessMode(PalPlusAccessMode accessMode)
      {
      try
        {
        Call(accessMode);
        var returnValue = driverService.SetAccessMode(accessMode);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    #endregion

    #region Configuration

    /// <summary>
    /// Logs only the first successful call; later calls still reach the configuration service but
    /// leave no trace line.
    /// </summary>
    public ISystemInformation GetSystemInformation()
      {
      try
        {
        if(!systemInformationReceived)
          {
          Call();
          var result = configurationService.GetSystemInformation();
          Return(result);
          // Set after Return, so a first call that throws leaves the flag false and the next call
          // is traced.
          systemInformationReceived = true;
          return result;
          }
        // Nothing is cached: the inner service is asked again on each call.
        return configurationService.GetSystemInformation();
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<IValidationMessage> ValidateConfiguration()
      {
      try
        {
        Call();
        // ToArray materializes the messages once, so the logged messages and the returned array
        // are the same items and the inner sequence is not enumerated twice.
        var returnValues = configurationService.ValidateConfiguration().ToArray();
        Return(returnValues.Select(message => message.Message));
        return returnValues;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    /// <summary>
    /// Change-only tracing like DriverStatus, comparing strings by value with !=; the scheduler
    /// service supplies the message.
    /// </summary>
    public string GetStatusMessage()
      {
      try
        {
        var returnValue = driverService.GetStatusMessage();
        if(currentStatusMessage != returnValue)
          {
          currentStatusMessage = returnValue;
          Call();
          Return(returnValue);
          }
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<IModule> QueryModules()
      {
      try
        {
        Call();
        var returnValue = configurationService.QueryModules();
        // Each module is logged by its ToString; the sequence is returned without ToArray, so it
        // is enumerated for the log and again by the caller.
        Return(returnValue.Select(module => module.ToString()));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<IModule> QueryModules(string moduleType)
      {
      try
        {
        Call(moduleType);
        var returnValue = configurationService.QueryModules(moduleType);
        Return(returnValue.Select(module => module.ToString()));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<T> QueryModules<T>() where T : IModule
      {
      try
        {
        Call();
        // The result is materialized with ToArray before logging, so the caller receives an array
        // and the inner query is enumerated once.
        var returnValue = configurationService.QueryModules<T>().ToArray();
        Return(returnValue.Select(module => module.ToString()));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<IModule> QueryModules(bool prefetchParameters)
      {
      try
        {
        // prefetchParameters is not passed to Call, so the trace line shows empty parentheses and
        // the flag appears nowhere in the log.
        Call();
        var returnValue = configurationService.QueryModules(prefetchParameters).ToArray();
        Return(returnValue.Select(module => module.ToString()));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<IModule> QueryModules(string moduleType, bool prefetchParameters)
      {
      try
        {
        // Neither argument reaches the trace line; only the returned modules are logged.
        Call();
        var returnValue = configurationService.QueryModules(moduleType, prefetchParameters).ToArray();
        Return(returnValue.Select(module => module.ToString()));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<T> QueryModules<T>(bool prefetchParameters) where T : IModule
      {
      try
        {
        Call();
        var returnValue = configurationService.QueryModules<T>(prefetchParameters).ToArray();
        Return(returnValue.Select(module => module.ToString()));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<IModule> GetChildModules(IModule parent, bool prefetchChildernParameter)
      {
      try
        {
        // The arguments are not logged; the children are materialized before logging, as in the
        // other prefetch overloads.
        Call();
        var returnValue = configurationService.GetChildModules(parent, prefetchChildernParameter).ToArray();
        Return(returnValue.Select(module => module.ToString()));
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    /// <summary>
    /// Reads are untraced; writes log the call without the new value and have no catch, so an
    /// exception from the inner setter is not logged here.
    /// </summary>
    public bool PrefetchParametersDefault
      {
      get
        {
        return configurationService.PrefetchParametersDefault;
        }
      set
        {
        Call();
        configurationService.PrefetchParametersDefault = value;
        }
      }

    public IModule GetModule(Uri uri)
      {
      try
        {
        // The uri is not logged; only the returned module is.
        Call();
        var returnValue = configurationService.GetModule(uri);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IModule GetModule(IModuleReference moduleReference)
      {
      try
        {
        Call();
        var returnValue = configurationService.GetModule(moduleReference);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IModule RefreshModule(IModule module)
      {
      try
        {
        Call();
        var returnValue = configurationService.RefreshModule(module);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IModule GetOrRefreshModule(IModuleReference moduleReference, bool prefetchModuleParameters)
      {
      try
        {
        Call();
        var returnValue = configurationService.GetOrRefreshModule(moduleReference, prefetchModuleParameters);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<IModule> QueryModules(IParameterDefinition parameterDefinition)
      {
      try
        {
        Call(parameterDefinition);
        // Returned without ToArray, like the parameterless QueryModules, so the sequence is
        // enumerated for logging and again by the caller.
        var matchingResources = configurationService.QueryModules(parameterDefinition);
        Return(matchingResources.Select(module => module.ToString()));
        return matchingResources;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<IModule> GetChildModules(IModule module)
      {
      try
        {
        Call(module);
        // Forwards with prefetch false. The sequence is passed to Return whole, so the trace shows
        // the sequence object's ToString rather than each child.
        var children = configurationService.GetChildModules(module, false);
        Return(children);
        return children;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public System.Xml.XmlDocument GetModuleConfiguration()
      {
      try
        {
        Call();
        var returnValue = configurationService.GetModuleConfiguration();
        // Only the document's type name is logged, never its XML content; a null document is
        // logged as an empty value.
        Return((returnValue != null) ? returnValue.GetType().ToString() : string.Empty);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public void SetModuleConfiguration(System.Xml.XmlDocument moduleConfiguration)
      {
      try
        {
        // Likewise only the argument's type name is traced, so the configuration being written
        // never appears in the log.
        Call((moduleConfiguration != null) ? moduleConfiguration.GetType().ToString() : string.Empty);
        configurationService.SetModuleConfiguration(moduleConfiguration);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    #endregion

    #region Remote

    /// <summary>
    /// Last connection state seen by IsConnected; it starts false, so a first reading of false is
    /// not logged.
    /// </summary>
    private bool currentIsConnected;

    public bool CheckAvailability(string host, ClientRole role)
      {
      try
        {
        // Only the host is logged; the role is forwarded but not traced.
        Call(host);
        var returnValue = remoteService.CheckAvailability(host, role);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public bool CheckAvailability(string host, string role)
      {
      try
        {
        Call(host);
        var returnValue = remoteService.CheckAvailability(host, role);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public void Connect(string instrumentEndpoint, string role)
      {
      try
        {
        Call(instrumentEndpoint, role);
        remoteService.Connect(instrumentEndpoint, role);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public void Connect(string instrumentEndpoint, ClientRole role)
      {
      try
        {
        Call(instrumentEndpoint, role);
        remoteService.Connect(instrumentEndpoint, role);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public void Connect(string instrumentEndpoint, string role, string instanceName)
      {
      try
        {
        // instanceName is forwarded but left out of the trace line.
        Call(instrumentEndpoint, role);
        remoteService.Connect(instrumentEndpoint, role, instanceName);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public void Connect(string instrumentEndpoint, ClientRole role, string instanceName)
      {
      try
        {
        Call(instrumentEndpoint, role);
        remoteService.Connect(instrumentEndpoint, role, instanceName);
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public void Disconnect()
      {
      try
        {
        Call();
        remoteService.Disconnect();
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    /// <summary>
    /// Change-only tracing: the reads false, true, true, false log only the second and fourth,
    /// because the field starts false.
    /// </summary>
    public bool IsConnected
      {
      get
        {
        try
          {
          var isConnected = remoteService.IsConnected;
          if(isConnected != currentIsConnected)
            {
            currentIsConnected = isConnected;
            Call();
            Return(isConnected);
            }
          return isConnected;
          }
        catch(Exception exception)
          {
          Throw(exception);
          throw;
          }
        }
      }

    public bool AutoReconnect
      {
      get
        {
        return remoteService.AutoReconnect;
        }
      set
        {
        // NOT traced
        remoteService.AutoReconnect = value;
        }
      }

    public Uri ConnectedEndpointAddress
      {
      get
        {
        try
          {
          // Traced on every read, unlike IsConnected.
          Call();
          var endpointAddress = remoteService.ConnectedEndpointAddress;
          Return(endpointAddress);
          return endpointAddress;
          }
        catch(Exception exception)
          {
          Throw(exception);
          throw;
          }
        }
      }

    #endregion

    #region Remote2

    public IEnumerable<string> GetTrayContainerNames()
      {
      try
        {
        Call();
        var returnValue = configurationService.GetTrayContainerNames();
        // The names arrive as IEnumerable<string>, so the first Return overload joins them with
        // commas.
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<IModule> GetTraysForContainerName(string trayHolderContainerName)
      {
      try
        {
        Call();
        var returnValue = configurationService.GetTraysForContainerName(trayHolderContainerName);
        // A sequence of modules is not IEnumerable<string>, so Return logs it as one object via
        // its ToString; the container name is not logged.
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IModule GetTrayByContainerPath(string traySlotPath)
      {
      try
        {
        // The slot path is forwarded but not logged.
        Call();
        var returnValue = configurationService.GetTrayByContainerPath(traySlotPath);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<string> GetParkStationNames()
      {
      try
        {
        Call();
        var returnValue = configurationService.GetParkStationNames();
        // Logged item by item, like the tray container names.
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IEnumerable<IModule> GetParkSlotsForStationName(string parkStationName)
      {
      try
        {
        Call();
        var returnValue = configurationService.GetParkSlotsForStationName(parkStationName);
        // Logged as a single object, like GetTraysForContainerName; the station name is not
        // traced.
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    public IModule GetMountedToolForHead(PalPlusResourceType head)
      {
      try
        {
        // The head value is not logged; only the returned tool module is.
        Call();
        var returnValue = configurationService.GetMountedToolForHead(head);
        Return(returnValue);
        return returnValue;
        }
      catch(Exception exception)
        {
        Throw(exception);
        throw;
        }
      }

    #endregion
  }
  }
