/*
 * Runs a parsed sample script against the machine by overriding the ScriptRunner hooks. Activities
 * go through the sample's activity session under a shared lock. A PalException is logged and
 * handed to the sample's error reaction strategy, while an abort is passed on unchanged. Allocate
 * and Release reserve and free places in the shared incubator resource handler. WaitOverlap and
 * SetBusy hand control to another thread through two wait handles, then turn any pending abort
 * request into a PalAbortActivityException. Per-visitor counters record completed calls, and
 * Allocate uses them to pick the matching WaitOverlapped action block, so the order of Allocate
 * and WaitOverlap calls matters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using NLog;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.SampleLibrary.Execution
{
	internal sealed class ExecutorVisitor : ScriptRunner
	{
		/// <summary>
		/// Internal diagnostics logger, separate from Environment.ExecutionLogger, which receives
		/// the sample-facing log lines.
		/// </summary>
		private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.ExecutorVisitor");

		/// <summary>
		/// Shared singleton; each new visitor calls Initialize on this same instance with the
		/// machine's available overlapping targets.
		/// </summary>
		private readonly IncubatorResourceHandler incubatorResourceHandler = IncubatorResourceHandler.Instance();

		/// <summary>
		/// numberOfAllocate is the index into the WaitOverlapped action blocks used by
		/// DoExecuteAllocate. numberOfWaitOverlap decides whether that method checks the Allocate
		/// count against the blocks. Each counter is incremented only after its call finishes
		/// without throwing.
		/// </summary>
		private int numberOfAllocate = 0;
		private int numberOfWaitOverlap = 0;
		private int numberOfSetBusy = 0;
		private int numberOfRelease = 0;

		public ExecutorVisitor(ISampleContext sampleContext)
			: base(sampleContext)
		{
			incubatorResourceHandler.Initialize(sampleContext.MachineLayerAccess.GetAvailableOverlappingTargets());
		}

		/// <summary>
		/// When a fake injection is pending it replaces the activity and null is returned.
		/// Otherwise the start is logged, which may block in stepwise mode, then the activity runs,
		/// the end is logged, and the value of its output parameter is returned.
		/// </summary>
		protected override object DoExecuteActivity(IActivityData activityData)
		{
			if (DoFakeInjectionIfNecessary())
			{
				return null;
			}

			ReportActivityStart(activityData);

			IActivityResultData returnData = ExecuteActivity(activityData);

			ReportActivityEnd(activityData, returnData);

			return EvaluateReturnValue(returnData);
		}

		/// <summary>
		/// Returns true only after the injection has been performed, which tells the caller to skip
		/// the real activity.
		/// </summary>
		private bool DoFakeInjectionIfNecessary()
		{
			if (Environment.FakeInjectionCoordinator.IsMarkedForFakeInjection())
			{
				Environment.DoFakeInjectionAtAppriopriateTime(SampleContext);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the value of the first PalOut parameter. It returns null when there is no
		/// result, for example when the error strategy produced none, or when the description
		/// declares no output. If HasOutput is true but no PalOut parameter exists, First throws
		/// InvalidOperationException.
		/// </summary>
		private static object EvaluateReturnValue(IActivityResultData returnData)
		{
			if (returnData == null || !returnData.ActivityDescription.HasOutput)
			{
				return null;
			}

			var output =
				returnData.Parameters.Where(p => p.ParameterDescription.Direction == ParameterDirection.PalOut);
			return returnData.GetValue(output.First().Name);
		}

		/// <summary>
		/// Logs only when there is a result, so a null result from error handling produces no end
		/// message.
		/// </summary>
		private void ReportActivityEnd(IActivityData activityData, IActivityResultData returnData)
		{
			if (returnData != null)
			{
				string returnString = string.Format(CultureInfo.InvariantCulture, ", return value = {0}", returnData);
				string message = string.Format(CultureInfo.InvariantCulture,"Activity finished: '{0}'{1}", activityData.ActivityName, returnString);
				Environment.ExecutionLogger.Debug(message);
			}
		}

		/// <summary>
		/// An abort is rethrown unchanged instead of going to the error reaction strategy. Any
		/// other PalException is replaced by whatever result that strategy returns.
		/// </summary>
		private IActivityResultData ExecuteActivity(IActivityData activityData)
		{
			IActivityResultData returnData;

			try
			{
				// force exclusive, sequential execution
				// otherwise floating-state problems in the logic may occur due to jitters
				// - have a look at the ActionBlock implementation for details
				lock (Environment.LockForSynchronousExecutionOfActivities)
				{
					// Begin and End are called back to back inside the lock, so the activity runs
					// synchronously and the lock is held until it completes.
					IActivitySession activitySession = SampleContext.ActivitySession;
					IAsyncResult result = activitySession.BeginExecuteActivity(activityData, null);
					returnData = activitySession.EndExecuteActivity(result);
				}
			}
			catch (PalAbortActivityException)
			{
				throw;
			}
			catch (PalException ex)
			{
				returnData = DoPalExceptionErrorHandling(ex, activityData);
			}
			return returnData;
		}

		/// <summary>
		/// The error is logged first; the strategy's return value, which may be null, becomes the
		/// activity's result.
		/// </summary>
		private IActivityResultData DoPalExceptionErrorHandling(PalException e, IActivityData activityData)
		{
			ReportError(e);
			ErrorReactionMode strategy = SampleContext.GetErrorReactionStrategy();
			return strategy.HandlePalExceptionAtEndOfActivity(activityData, e, SampleContext);
		}

		/// <summary>
		/// Runtime errors go to the execution logger with their reason code and localization key,
		/// and an empty key is also reported internally. Any other PalException reaches only the
		/// internal logger.
		/// </summary>
		private void ReportError(PalException palException)
		{
			var activityException = palException as PalActivityRuntimeError;
			if (activityException != null)
			{
				Environment.ExecutionLogger.Error((int) activityException.Reason,
				                                  activityException.LocalizationKey,
				                                  activityException.LocalizationArguments);
				if (activityException.LocalizationKey == string.Empty)
				{
					logger.Error("Localization Key of PalActivityFailedException is empty. Message: {0}",
					             activityException.Message);
				}
			}
			else
			{
				logger.ErrorException("Error while executing sample:", palException);
			}
		}
		private void ReportActivityStart(IActivityData activityData)
		{
			// In stepwise mode the activity does not start until a confirmation arrives.
			if (Environment.StepwiseExecution)
			{
				Environment.WaitActivityConfirmation();
				Environment.ExecutionLogger.Debug(string.Format(CultureInfo.InvariantCulture, "Start stepwise: '{0}'", activityData));
			}
			else
			{
				Environment.ExecutionLogger.Debug(string.Format(CultureInfo.InvariantCulture, "Activity called: '{0}'", activityData));
			}
		}

		/// <summary>
		/// Creates a vial on the array at currentIndex and stores its reference as the expression's
		/// value. A failure is wrapped with the expression text, for example "Expression:
		/// vials[3]".
		/// </summary>
		protected override void DoRegisterVolatileObject(ArrayElementExpression expression, int currentIndex, MachineObjectReference arrayMachineObjectReference)
		{
			MachineObjectReference vialMachineObjectReference;
			try
			{
				vialMachineObjectReference = SampleContext.ActivitySession.CreateVial(arrayMachineObjectReference, currentIndex);
				SampleContext.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture,
					"Creating volatile object '{0}' on '{1}', index '{2}'", vialMachineObjectReference.ObjectName, arrayMachineObjectReference.ObjectName, currentIndex));
			}
			catch (PalException e)
			{
				var message = string.Format(CultureInfo.InvariantCulture,"Expression: {0}[{1}]", expression.Array.String, currentIndex);
				throw new PalOperationFailedException(message, e);
			}
			expression.Value = vialMachineObjectReference;
		}

		/// <summary>
		/// Emits a timestamped WaitOverlap event, logs the call and notifies the
		/// action-block-finished callback with null. It then hands control to another thread. Both
		/// wait handles must already be assigned, otherwise InvalidOperationException is thrown.
		/// </summary>
		protected override void DoExecuteWaitoverlap(Call call)
		{
			DateTime timestamp = DateTime.Now;
			SampleContext.ActivitySession.EmitActivityEvent(new ActivityEventData("WaitOverlap", timestamp));
			logger.Debug(timestamp.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + ": WaitOverlap");
            Environment.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "Call WaitOverlap(time = {0})", GetArgumentValueOfTimeParameter(call, "time")));
			if (Environment.WaitUntilWaitoverlap == null || Environment.WaitInWaitoverlap == null)
				throw new InvalidOperationException("required events for WaitOverlap are null");
			if (Environment.OnActionBlockFinishedCallback != null)
				Environment.OnActionBlockFinishedCallback(null);

			// Signals before blocking so that a thread waiting on WaitUntilWaitoverlap can
			// proceed; this visitor stays blocked until WaitInWaitoverlap is set.
			Environment.WaitUntilWaitoverlap.Set();
			Environment.WaitInWaitoverlap.WaitOne();
			

			if (Environment.RequestAbort)
			{
				// Clearing the flag makes one abort request raise exactly one exception; an
				// aborted call is not counted.
				Environment.RequestAbort = false;
				throw new PalAbortActivityException();
			}

			numberOfWaitOverlap++;
		}

		protected override void DoExecuteRelease(Call call)
		{
			// Arguments are evaluated first so that the position and resource values are available
			// to the lookups below.
			List<Argument> arguments = call.Arguments.List;
			foreach (Argument argument in arguments)
			{
				argument.ArgumentExpression.Visit(this);
			}
			{

				int position = GetIntegerFromArgument(call, "position");
				{
					IMachineObjectData resource = GetMachineObjectFromArgument(call, "resource", "IOverlappingTarget");
					Environment.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture,"Call Release(resource={0}, position={1})", resource.Name, position));
					// Releasing a place that is not reserved throws PalInvalidOperationException
					// rather than being ignored.
					if (!incubatorResourceHandler.IsPlaceReserved(resource.ObjectId, position))
					{
						throw new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture,"{0}, position {1} was never allocated", resource.Name, position));
					}
					incubatorResourceHandler.FreePlace(resource.ObjectId, position);
					numberOfRelease++;
				}
			}
		}

		/// <summary>
		/// The first argument is the status code, which doubles as the resource key in Messages,
		/// and the remaining arguments fill the format. For example, a format "{0} done" with the
		/// argument 5 gives "5 done". A missing key or a format mismatch yields "&lt;code&gt; (Key
		/// not found error)" or "&lt;code&gt; (Format error in message)" and is logged as a
		/// warning. The status message is emitted in every case, and the method returns null.
		/// </summary>
		protected override object DoVisitSetStatus(Call call, object statement)
		{
			// evaluate arguments
			foreach (Argument argument in call.Arguments.List)
			{
				argument.ArgumentExpression.Visit(this);
			}
			{
				var statuscode = (string)call.Arguments.List[0].ArgumentExpression.Value;
				{

					var statusargs = new List<object>();
					for (var argIndex = 1; argIndex < call.Arguments.List.Count; ++argIndex)
					{
						statusargs.Add(call.Arguments.List[argIndex].ArgumentExpression.Value);
					}

					string message;
					bool messageResolveError = false;
					try
					{
						string messageFormat = Messages.ResourceManager.GetString(statuscode);
						if(messageFormat != null)
						{
							try
							{
								message = string.Format(CultureInfo.InvariantCulture, messageFormat, statusargs.ToArray());
							}
							catch(FormatException)
							{
								message = string.Format(CultureInfo.InvariantCulture, "{0} (Format error in message)", statuscode);
								messageResolveError = true;
							}
						}
						else
						{
							message = string.Format(CultureInfo.InvariantCulture, "{0} (Key not found error)", statuscode);
							messageResolveError = true;
						}
					}
					catch(System.Resources.MissingManifestResourceException)
					{
						// This path leaves messageResolveError false, so the fallback text is
						// logged as a status, not as a warning.
						message = string.Format(CultureInfo.InvariantCulture, "{0} (Format error in message)", statuscode);
					}

					var statusMessage = new StatusMessage(new Guid(Environment.AssignedClientId), statuscode, message, statusargs);
					Environment.StatusMessenger.EmitStatusMessage(statusMessage);

					// set sample status
					if (message.Length > 0)
					{
						if(!messageResolveError)
						{
							Environment.ExecutionLogger.Status(message);
						}
						else
						{
							Environment.ExecutionLogger.Warn(message);
						}
					}
					return null;
				}
			}
		}

		/// <summary>
		/// Matches the parameter name case-insensitively using the invariant culture. A null value
		/// throws PalOperationFailedException, and a non-null value is unboxed to int.
		/// </summary>
		private static int GetIntegerFromArgument(Call call, string argumentName)
		{
			if (call == null)
			{
				throw new ArgumentNullException("call");
			}
			if (string.IsNullOrEmpty(argumentName))
			{
				throw new ArgumentNullException("argumentName");
			}
			Argument positionArgument = call.Arguments.List.FirstOrDefault(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.ParameterName.String, argumentName) == 0);
			if (positionArgument.ArgumentExpression.Value == null)
			{
				throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture,
					"Cannot evaluate value of parameter '{0}'", argumentName));
			}
			return (int)positionArgument.ArgumentExpression.Value;
		}
		protected override void DoExecuteAllocate(Call call)
		{
			// Allocation requires timing information with at least one action block.
			if (Environment.TimingInformation == null || Environment.TimingInformation.ActionBlocks.Count == 0)
			{
				throw new PalOperationFailedException("Sample has no Timing Information assigned");
			}

			IEnumerable<ActionBlock> allAllocates = Environment.TimingInformation.ActionBlocks.Where(actionblock => actionblock.Type == ActionBlockType.WaitOverlapped);
			// Once any WaitOverlap has run, more Allocate calls than WaitOverlapped blocks is an
			// error. Before that, no check is made, so ElementAt below throws when the index runs
			// past the blocks.
			if ((numberOfWaitOverlap != 0 && numberOfAllocate >= allAllocates.Count()))
			{
				throw new PalOperationFailedException("Less WaitOverlapped ActionBlocks than Allocate-Calls!");
			}

			// With a single block the index is offset by the call count. For example,
			// AssignedResourceIndex 2 on the third Allocate (numberOfAllocate 2) gives 2 + 1 + 2 =
			// 5. With several blocks the n-th block's index + 1 is used.
			if (allAllocates.Count() == 1)
			{
				// even if the same resource appears more than one allocate, that only adds more jitter/inaccuracy
				call.ReturnValue = allAllocates.ElementAt(0).AssignedResourceIndex + 1 + numberOfAllocate;
			}
			else
			{
				call.ReturnValue = allAllocates.ElementAt(numberOfAllocate).AssignedResourceIndex + 1;
			}

			// allocate resource -------------------------------------
			IMachineObjectData resource = GetMachineObjectFromArgument(call, "resource", "IOverlappingTarget");

			// A full resource raises an exception immediately instead of waiting for a free place.
			if (incubatorResourceHandler.NumberOfFreePlaces(resource.ObjectId) == 0)
			{
				throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture,
					"'{0}' has no more space for a vial. Failure in overlap algorithm.",
					resource.Name));
			}
			// The value returned to the script is the place the handler reserves for this client
			// and sample.
			call.ReturnValue = incubatorResourceHandler.ReservePlace(resource.ObjectId, Environment.AssignedClientId, Environment.AssignedSampleId);

			// logger

            Environment.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture,"Call Allocate({0}), returns Position={1}", resource, call.ReturnValue));

			numberOfAllocate ++;
		}

		/// <summary>
		/// A null or empty message throws ArgumentNullException; any other message is raised as a
		/// PalOperationFailedException.
		/// </summary>
		protected override void DoErrorHandlingWhenLeftValueOfAssignmentIsNull(string errorMessage)
		{
			if(string.IsNullOrEmpty(errorMessage))
			{
				throw new ArgumentNullException("errorMessage");
			}
			throw new PalOperationFailedException(errorMessage);
		}

		/// <summary>
		/// Same handshake and abort handling as WaitOverlap, but no activity event is emitted, and
		/// the resource must be an IInjector.
		/// </summary>
		protected override void DoExecuteSetbusy(Call call)
		{
			IMachineObjectData injector = GetMachineObjectFromArgument(call, "resource", "IInjector");

            Environment.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "Call SetBusy(resource = {0}, time = {1})", injector, GetArgumentValueOfTimeParameter(call, "time")));

			if (Environment.WaitUntilWaitoverlap == null || Environment.WaitInWaitoverlap == null)
				throw new InvalidOperationException("required events for WaitOverlap are null");
			if (Environment.OnActionBlockFinishedCallback != null)
				Environment.OnActionBlockFinishedCallback(null);

			Environment.WaitUntilWaitoverlap.Set();
			Environment.WaitInWaitoverlap.WaitOne();


			if (Environment.RequestAbort)
			{
				Environment.RequestAbort = false;
				throw new PalAbortActivityException();
			}

			numberOfSetBusy++;
		}

		/// <summary>
		/// No setup or teardown is needed at program start or end.
		/// </summary>
		protected override void DoBeginExecuteProgram()
		{
		}
		protected override void DoEndExecuteProgram()
		{
		}
	}
}
