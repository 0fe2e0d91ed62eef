/*
 * Holds the per-run state a parsed sample script needs while it is validated and executed. This
 * includes the script reference, local variables and their descriptions, procedure lists, an
 * identification table, the machine services, and flags for abort, stepwise mode and injection.
 * The constructor stores the services and builds the two variable helpers, while the status
 * messenger and the three coordinators are built lazily on first access from the services held at
 * that moment. Parameter and description calls are forwarded to helpers working over the variables
 * and variableDescriptions lists. Stepwise execution pairs WaitActivityConfirmation with
 * ConfirmNextStep through one auto-reset event, and fake injections run under a lock shared by
 * every instance.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.XPath;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
  /// <summary>
  /// Acts as both the parameter container and the description container for the script's local
  /// variables, so code holding either interface reads and writes the same two lists.
  /// </summary>
  public class ParserEnvironment : IParameterContainer, IParameterDescriptionContainer, IDisposable
  {
    /// <summary>
    /// The name of the client role that was assigned to execute this script.
    /// </summary>
    public string AssignedRoleName { get; set; }

    /// <summary>
    /// Reference to the script
    /// </summary>
    private IValidatable referenceScript;

    /// <summary>
    /// Set automatically by the constructor, if reference script is executable
    /// </summary>
    private IExecutable executableReferenceScript;

    public AsyncCallback OnActionBlockFinishedCallback { get; set; }

    /// <summary>
    /// Static, so one lock object is shared by all instances in the process; DoRealFakeInjection
    /// holds it, which serialises fake injections across every script using this class.
    /// </summary>
    private static readonly object lockForSynchronousExecutionOfActivities = new object();

    /// <summary>
    /// Flag indicating the execution of the sample should be stopped
    /// </summary>
    public bool RequestAbort { get; set; }

    /// <summary>
    /// Flag calculated by sample-requirements
    /// </summary>
    public bool ExceptionHandling { get; set; }

    /// <summary>
    /// Replaceable through CurrentErrorLogger; Validate swaps in its own logger before walking the
    /// tree.
    /// </summary>
    private ErrorLogger errorLogger;

    /// <summary>
    /// Works over the variables list; every IParameterContainer member below forwards to it except
    /// Name and the three TryGet members.
    /// </summary>
    private readonly ParameterContainerHelper parameterContainerHelper;

    /// <summary>
    /// List of local variables
    /// </summary>
    private readonly List<IParameterDescription> variableDescriptions = new List<IParameterDescription>();

    /// <summary>
    /// List of local variables with values
    /// </summary>
    private readonly List<IParameter> variables = new List<IParameter>();

    /// <summary>
    /// Built over variableDescriptions, the same list that AddVariableDescription appends to.
    /// </summary>
    private readonly ParameterDescriptionContainerHelper parameterDescriptionContainerHelper;

    /// <summary>
    /// List of procedures that belong to this sample
    /// </summary>
    internal List<ProcedureDeclaration> BrimerelProcedureList;

    /// <summary>
    /// Invoked by WaitActivityConfirmation just before it blocks; when null the wait happens
    /// without any notification.
    /// </summary>
    private OnWaitForActivityConfirmation waitForActivityConfirmationCallback;

    /// <summary>
    /// Starts unsignalled; each Set releases one WaitOne, and several Set calls made before a wait
    /// collapse into a single release.
    /// </summary>
    private readonly AutoResetEvent waitActivityConfirmation = new AutoResetEvent(false);

    private IMachineStatusService statusService;

    private IMachineExecutionService executionService;

    /// <param name="referenceScript">FULLY INITIALIZED script to execute (syntaxtree has been parsed and validated)</param>
    public ParserEnvironment(
        IValidatable referenceScript,
        ErrorLogger errorLogger,
        MachineObjectDataCache machineObjectDataCache,
      IMachineStatusService machineStatusService,
      IMachineDataService machineDataService,
      IMachineExecutionService machineExecutionService)
    {
      // Only the script is checked; the logger, cache and services are stored as given, null
      // included.
      if (referenceScript == null)
        throw new ArgumentNullException("referenceScript");

      this.referenceScript = referenceScript;
      this.errorLogger = errorLogger;
      this.MachineObjectCache = machineObjectDataCache;
      this.statusService = machineStatusService;
      this.dataService = machineDataService;
      this.executionService = machineExecutionService;
      // Starts with an empty job rather than null, so DoFakeInjectionAtAppriopriateTime takes its
      // null branch only if TimingInformation is later set to null.
      this.TimingInformation = Job.Empty;

      // Scripts that are only validatable leave executableReferenceScript null, which makes
      // AssignedClientId and ExecutionLogger throw InvalidOperationException.
      var executable = referenceScript as IExecutable;
      if (executable != null)
        executableReferenceScript = executable;

      // Both helpers are handed the field lists created above, which Reset and Dispose later clear
      // in place rather than replace.
      parameterContainerHelper = new ParameterContainerHelper(variables, this);
      parameterDescriptionContainerHelper = new ParameterDescriptionContainerHelper(variableDescriptions);
      ModuleEntryProcedure = new List<IParameterDescription>();
      IdentificationTable = new IdentificationTable();
      RequestAbort = false;
      StepwiseExecution = false;
    }


    private StatusMessenger statusMessenger;
    /// <summary>
    /// Created on first access from statusService; CleanupCoordinator and FakeInjectionCoordinator
    /// are both given this one instance.
    /// </summary>
    public StatusMessenger StatusMessenger
    {
      get
      {
        if (statusMessenger == null)
          statusMessenger = new StatusMessenger(this.statusService);
        return this.statusMessenger;
      }
    }

    private CleanupCoordinator cleanupCoordinator;
    /// <summary>
    /// Built once on first access with the data service held at that moment; assigning
    /// MachineDataService afterwards does not rebuild it.
    /// </summary>
    public CleanupCoordinator CleanupCoordinator
    {
      get
      {
        if(cleanupCoordinator == null)
        {
          cleanupCoordinator = new CleanupCoordinator(dataService,
                                                      this.executionService,
                                                      this.StatusMessenger);
        }
        return cleanupCoordinator;
      }
    }

    private CSObjectCoordinator csObjectCoordinator;
    /// <summary>
    /// Same lazy pattern: created once from the data and execution services present on first
    /// access.
    /// </summary>
    public CSObjectCoordinator CSObjectCoordinator
    {
      get
      {
        if(csObjectCoordinator == null)
        {
          csObjectCoordinator = new CSObjectCoordinator(dataService,
                                                        executionService);
        }
        return this.csObjectCoordinator;
      }
    }

    private FakeInjectionCoordinator fakeInjectionCoordinator;
    /// <summary>
    /// First access reads AssignedClientId, so for a non-executable script it throws
    /// InvalidOperationException and nothing is cached; the next access tries again.
    /// </summary>
    public FakeInjectionCoordinator FakeInjectionCoordinator
    {
      get
      {
        if(fakeInjectionCoordinator == null)
        {
          fakeInjectionCoordinator = new FakeInjectionCoordinator(dataService,
                                                                  executionService,
                                                                  this.StatusMessenger,
                                                                  this.AssignedClientId);
        }
        return this.fakeInjectionCoordinator;
      }
    }

    public PalException OccurredException { get; set; }

    /// <summary>
    /// Active client.
    /// <exception cref="InvalidOperationException">if current reference script is not executable</exception>
    /// </summary>
    public string AssignedClientId
    {
      get
      {
        if(executableReferenceScript == null)
          throw new InvalidOperationException("No executable script assigned");
        return executableReferenceScript.AssignedClientId;
      }
    }

    /// <summary>
    /// Active sample.
    /// </summary>
    public string AssignedSampleId
    {
      get
      {
        if (referenceScript is ISample)
          return ((ISample)referenceScript).Name;
        // Scripts that are not an ISample yield an empty string rather than null.
        return string.Empty;
      }
    }

    public string AssignedDisplayName
    {
      get
      {
        if (referenceScript is ISample)
          return ((ISample)referenceScript).DisplayName;
        return string.Empty;
      }
    }
    private IMachineDataService dataService;
    public IMachineDataService MachineDataService
    {
      get { return this.dataService; }
      set { this.dataService = value;}
    }

    /// <summary>
    /// This Property tells us that a Cds-Device is  mentioned in the applicationContext of the sample.
    /// That means we have to wait if something is not present e.g. the scan-range.
    /// </summary>
    public bool HasToWaitForCdsBeforeStart
    {
      get
      {
        ISample sample = referenceScript as ISample;
        if (sample != null)
          return sample.HasToWaitForCdsBeforeStart;
        // A script that is not an ISample never waits, which also makes IsCommandSample true for
        // it.
        return false;
      }
    }

    /// <summary>
    /// This Property tells us that a chromatograph is  mentioned in the applicationContext of the sample.
    /// That means we have to wait if something is not present e.g. the scan-range.
    /// </summary>
    public bool HasToWaitForChromatographBeforeStart
    {
      get
      {
        ISample sample = referenceScript as ISample;
        if (sample != null)
          return sample.HasToWaitForChromatographBeforeStart;
        return false;
      }
    }

    public ISchedulerSettings SchedulerSettings { get; set; }

    public ErrorLogger CurrentErrorLogger
    {
      get { return errorLogger; }
      set { errorLogger = value; }
    }

    public ILogger ExecutionLogger
    {
      get { 
        // Same rule as AssignedClientId: only an executable script carries an execution logger.
        if (executableReferenceScript == null)
          throw new InvalidOperationException("Assigned script is not executable");
        return executableReferenceScript.AssignedExecutionLogger; 
      }
    }

    public DateTime ExecutionStartTime { get; set; }

    public DateTime ExecutionEndTime { get; set; }

    public bool IsInjected
    {
      get
      {
        // Injection is marked only by InjectedSignal being set; clearing it makes IsInjected false
        // again.
        return InjectedSignal != null;
      }
    }

    public SignalEvent InjectedSignal { get; set; }

    public SignalEvent ReadySignal { get; set; }


    /// <summary>
    /// True, if script is to be run in stepwise execution mode
    /// </summary>
    public bool StepwiseExecution { get; private set; }

    public void DisableStepwiseExecution()
    {
      StepwiseExecution = false;
    }

    /// <summary>
    /// The callback is stored even when null; DisableStepwiseExecution clears only the flag, so the
    /// callback stays until the next enable replaces it.
    /// </summary>
    public void EnableStepwiseExecutionMode(OnWaitForActivityConfirmation callback)
    {
      StepwiseExecution = true;
      waitForActivityConfirmationCallback = callback;
    }

    public void ConfirmNextStep()
    {
      // If no thread is waiting, the event stays signalled, so the next WaitActivityConfirmation
      // passes at once.
      waitActivityConfirmation.Set();
    }

    public void WaitActivityConfirmation()
    {
      // Calls the callback on the waiting thread before blocking; a ConfirmNextStep made inside
      // the callback leaves the event set, so the WaitOne that follows returns immediately.
      if (waitForActivityConfirmationCallback != null)
        waitForActivityConfirmationCallback();
      waitActivityConfirmation.WaitOne();
    }

    public IActivityData CurrentActivity { get; set; }

    public ISourceBounds CurrentActivityBounds { get; set; }


    /// <summary>
    /// Add variable description
    /// </summary>
    public void AddVariableDescription(IParameterDescription variableDescription)
    {
      if (variableDescription == null)
        throw new ArgumentNullException("variableDescription");

      // Duplicates are found by comparing each stored entry's QualifiedName, read through
      // IScriptParameterDescription, with the new Name; a match throws PalInvalidResourceException
      // and nothing is added.
      if (variableDescriptions.FirstOrDefault(p => (p as IScriptParameterDescription).QualifiedName == variableDescription.Name) != null)
        throw new PalInvalidResourceException(string.Format("variable with same name already defined: {0}", variableDescription.Name));

      variableDescriptions.Add(variableDescription);
      variableDescription.CreateParameterFromObject(variableDescription.DefaultValue);
    }

    #region IParameterContainer
    string IParameterContainer.Name
    {
      // Fixed placeholder name, since the container has no name of its own.
      get { return "Unavailable"; }
    }

    public IParameterDescriptionContainer DescriptionContainer
    {
      get { return parameterContainerHelper.DescriptionContainer; }
      set { parameterContainerHelper.DescriptionContainer = value; }
    }

    public IEnumerable<IParameter> Parameters
    {
      get { return parameterContainerHelper.Parameters; }
      set { parameterContainerHelper.Parameters = value; }
    }

    public IParameter GetParameter(string parameterName)
    {
      return parameterContainerHelper.GetParameter(parameterName);
    }

    public void SetParameter(IParameter parameter)
    {
      // Only the incoming parameter's Name and Value are passed on, not the parameter object
      // itself.
      parameterContainerHelper.SetValue(parameter.Name, parameter.Value);
    }

    public Parameter<T> GetParameter<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
    {
      return parameterContainerHelper.GetParameter(parameterName) as Parameter<T>;
    }

    public T GetValue<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
    {
      // The helper converts to typeof(T) and the result is then cast, so a helper result of
      // another type throws InvalidCastException.
      return (T)parameterContainerHelper.GetValue(parameterName, typeof(T));
    }

    public object GetValue(string parameterName)
    {
      return parameterContainerHelper.GetValue(parameterName);
    }

    public bool TryGetValue(string parameterName, out object value)
    {
      // All three TryGet members throw NotSupportedException; callers use GetValue or GetQuantity
      // instead.
      throw new NotSupportedException();
    }

    public bool TryGetQuantity(string parameterName, out Quantity quantity)
    {
      throw new NotSupportedException();
    }

    public bool TryGetValue<T>(string parameterName, out T value) where T : IComparable<T>, IEquatable<T>
    {
      throw new NotSupportedException();
    }

    public Quantity GetQuantity(string parameterName)
    {
      return parameterContainerHelper.GetQuantity(parameterName);
    }

    public void SetValue(string parameterName, object value)
    {
      parameterContainerHelper.SetValue(parameterName, value);
    }

    public void SetQuantity(string parameterName, Quantity value)
    {
      parameterContainerHelper.SetQuantity(parameterName, value);
    }

    public void SetValue<T>(string parameterName, T value) where T : IComparable<T>, IEquatable<T>
    {
      parameterContainerHelper.SetValue(parameterName, typeof(T), value);
    }
    #endregion


    string IParameterDescriptionContainer.DescriptionName
    {
      // Returns null, unlike IParameterContainer.Name, which returns a fixed string.
      get { return null; }
    }

    public bool HasParameter(string parameterName)
    {
      return parameterDescriptionContainerHelper.HasParameter(parameterName);
    }

    public IEnumerable<IParameterDescription> ParameterDescriptions
    {
      get { return parameterDescriptionContainerHelper.ParameterDescriptions; }
      set { parameterDescriptionContainerHelper.ParameterDescriptions = value; }
    }

    public int ParameterCount
    {
      get { return parameterDescriptionContainerHelper.ParameterCount; }
    }

    public IParameterDescription GetParameterDescription(string parameterName)
    {
      return parameterDescriptionContainerHelper.GetParameterDescription(parameterName);
    }

    public IParameterDescription<T> GetParameterDescription<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
    {
      return parameterDescriptionContainerHelper.GetParameterDescription(parameterName, typeof(T)) as IParameterDescription<T>;
    }

    public bool IsOverlappable { get; set; }

    /// <summary>
    /// Repräsentiert den Zeitbedarf des Scripts, und welche CS dazu wie lange gebraucht werden
    /// </summary>
    public Job TimingInformation { get; set; }

    public object LockForSynchronousExecutionOfActivities
    {
      // Exposes the static lock, so outside callers synchronise on the same object as
      // DoRealFakeInjection.
      get { return lockForSynchronousExecutionOfActivities; }
    }

    public List<IParameterDescription> ModuleEntryProcedure { get; set; }

    /// <summary>
    /// The procedures the module being analysed declares; calls to them are resolved against this list.
    /// </summary>
    internal List<ProcedureDeclaration> ThermoProcedureList { get; set; }

    /// <summary>
    /// Created in the constructor, emptied by Reset and disposed by Dispose.
    /// </summary>
    internal IdentificationTable IdentificationTable { get; private set; }

    internal object ScriptReturnValue { get; set; }

    public AutoResetEvent WaitUntilWaitoverlap {get; set;}

    public AutoResetEvent WaitInWaitoverlap {get; set;}

    public MachineObjectDataCache MachineObjectCache { get; set; }

    public bool CleaningUp { get; set; }


    public bool IsCommandSample()
    {
      // True exactly when neither wait flag is set.
      return (!this.HasToWaitForChromatographBeforeStart && !this.HasToWaitForCdsBeforeStart);
    }

    public void DoFakeInjectionAtAppriopriateTime(ISampleContext sampleContext)
    {
      // Injects now when there is no timing job, when the job has no InjectSample block, or when
      // that block has finished; if the block exists and is unfinished, the call returns without
      // injecting.
      if (this.TimingInformation == null)
      {
        DoRealFakeInjection(sampleContext);
        return;
      }
      else
      {
        // Only the first InjectSample block is examined; any later block of that type is ignored.
        ActionBlock currentActionBlock = this.TimingInformation.ActionBlocks.FirstOrDefault(p => p.Type == ActionBlockType.InjectSample);
        if (currentActionBlock == null)
        {
          DoRealFakeInjection(sampleContext);
          return;
        }
        else
        {
          if (currentActionBlock.IsFinished)
          {
            DoRealFakeInjection(sampleContext);
            return;
          }
        }
      }
    }

    private void DoRealFakeInjection(ISampleContext sampleContext)
    {
      // The static lock serialises this with any other code locking
      // LockForSynchronousExecutionOfActivities, across all instances.
      lock (this.LockForSynchronousExecutionOfActivities)
      {
        // First use here creates the coordinator, which needs an executable script to read
        // AssignedClientId.
        this.FakeInjectionCoordinator.WaitForCsAndCdsDoFakeInjectionAndExit(
          sampleContext.ActivitySession,
          sampleContext.ClientRoleName,
          sampleContext.ClientId,
          sampleContext.ExecutionLogger);
      }
    }

    /// <summary>
    /// Gets the specified object from the cache, or from the machine if it is not cached yet
    /// </summary>
    /// <param name="mor"></param>
    /// <returns></returns>
    public IMachineObjectData GetCachedMachineObjectData(MachineObjectReference mor)
    {
      // Keyed by ObjectId only; a cached entry is returned without asking the data service again.
      if (MachineObjectCache.Contains(mor.ObjectId))
        return MachineObjectCache.GetMachineObjectData(mor.ObjectId);

      // On a miss only the PrimaryData fragment is fetched and then added, so later calls for the
      // same ObjectId get this fragment.
      IMachineObjectData data = dataService.GetMachineObject(mor, ParameterFragment.PrimaryData);
      MachineObjectCache.Add(mor.ObjectId, data);
      return data;
    }

    /// <summary>
    /// Reset ParserEnvironment
    /// </summary>
    public void Reset()
    {
      // Clears the identification table and the local variables only; procedure lists,
      // ModuleEntryProcedure, services and flags keep their values.
      IdentificationTable.Reset();
      variableDescriptions.Clear();
      variables.Clear();
    }

    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      // No finalizer is declared in this class, so this affects only finalizers added by derived
      // classes.
      GC.SuppressFinalize(this);
    }

    private bool disposed = false;
    
    /// <summary>
    /// Runs once; later calls stop at the flag check.
    /// </summary>
    protected void Dispose(bool disposing)
    {
      if (disposed)
        return;

      if (disposing)
      {
        // Lists are cleared rather than dropped; ThermoProcedureList, services, coordinators and
        // callbacks are left as they are.
        if (variables != null)
          variables.Clear();
        if (variableDescriptions != null)
          variableDescriptions.Clear();
        if (BrimerelProcedureList != null)
          BrimerelProcedureList.Clear();

        if (ModuleEntryProcedure != null)
          ModuleEntryProcedure.Clear();
        if (IdentificationTable != null)
          IdentificationTable.Dispose();

        // After this, AssignedSampleId returns empty, AssignedClientId and ExecutionLogger throw
        // InvalidOperationException, and GetCachedMachineObjectData meets a null cache.
        referenceScript = null;
        executableReferenceScript = null;
        CurrentActivity = null;
        CurrentActivityBounds = null;
        MachineObjectCache = null;
      }
      disposed = true;
    }
    #endregion
  }
}
