/*
 * Runs add-on or core component installs and uninstalls as background jobs and reports each
 * outcome through an AsyncTaskProgress keyed by the caller's task GUID. Each entry point casts its
 * untyped parameters and switches to the caller's session context. It then refuses to start if the
 * static processing flag is already set; otherwise it sets the flag under a static lock and holds
 * a database mutex and an isolated storage mutex around the work. Install hands its items to
 * Process, which records errors as strings instead of stopping and then rebuilds the model source.
 * Either job may end by restarting the IIS application pool.
 */
namespace CalbeLorAdmin.AddOns
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Text;
	using Sage.Common.Contexts;
	using Sage.Common.Locking;
	using Sage.Common.Logging;
	using CalbeLor.Admin.Common;
	using CalbeLorAdmin.AddOnPackager;
	using CalbeLorAdmin.AdminAPI;
	using CalbeLorAdmin.DBLayer;

	/// <summary>AddOn async task api</summary>
	internal sealed class AddOnAsyncTask
	{
		/// <summary>Private logger</summary>
		private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();

		/// <summary>Custom locking object</summary>
		private static readonly LockingObject _oLock = LockingObject.CreateNew();

		/// <summary>Is add-on processing</summary>
		private static bool _bAddOnProcessing;

		/// <summary>Gets a value indicating whether add on processing</summary>
		/// <value>True if add on processing, false if not</value>
		public static bool AddOnProcessing
		{
			get
			{
				// The flag is static, so one install or uninstall in progress blocks every other
				// job started through this class.
				return _bAddOnProcessing;
			}
		}

		/// <summary>Install async</summary>
		/// <param name="parameters">Parameters</param>
        public static void InstallAsync(object parameters)
		{
			// Init comes first because a failed add-on install reports ResultLogger.GetString() as
			// its task error, so the log gathered from here on becomes that message.
			ResultLogger.Init();
			ResultLogger.Info(_logger, "{InstallAsync" + MemoryCounters.GetPrivateManagedMBMessage());
			// Any other parameter type throws InvalidCastException here, before a task object
			// exists to report it.
			var pInstallationParameters = (AddOnInstallationParameters)parameters;
			// When the caller supplied no session context, a fresh SessionContext is used.
			SessionContext delegateSessionContext = ((AddOnInstallationParameters)parameters).SessionCtx ?? new SessionContext();
			using (new ThreadSessionContext(delegateSessionContext))
			{
				var task = new AsyncTaskProgress(pInstallationParameters.TaskGuid);

				// The flag is read before the lock is taken, so a refused job does not wait for
				// the running one but fails its task straight away in the else branch.
				if (!_bAddOnProcessing)
				{
				    lock (_oLock)
				    {
				        _bAddOnProcessing = true;

				        var errorResults = new List<string>();
				        bool appPoolRestartRequired = false;

				        try
				        {
				            // Both mutexes cover the whole of Process and are released before any
				            // result is reported to the task.
				            using (new DatabaseMutex())
				            using (new IsolatedStorageMutex())
				                errorResults = Process(pInstallationParameters.Items, pInstallationParameters.IsCoreComponentMode, pInstallationParameters.UserID, task, out appPoolRestartRequired);
				        }
				        catch (Exception ex)
				        {
				            HandleProcessException(ex, pInstallationParameters.IsCoreComponentMode, errorResults);
				        }
				        finally
				        {
				            // Reset in finally so an exception escaping Process or either mutex
				            // never leaves later jobs blocked.
				            _bAddOnProcessing = false;
				        }

				        if (errorResults.Any())
				        {
				            var strError = String.Empty;

				            // Core component mode joins the collected messages one per line, so
				            // two errors give a two-line message. Add-on mode reports the whole
				            // result log instead.
				            if (pInstallationParameters.IsCoreComponentMode)
				            {
				                var build = new StringBuilder();

				                foreach (string err in errorResults)
				                    build.AppendLine(err);

				                strError = build.ToString();
				            }
				            else
				                strError = ResultLogger.GetString();

				            task.UpdateFailed(strError);
				        }
				        else
				            task.UpdateSuccess();

				        // The restart still happens when errors were reported, as long as Process
				        // flagged it. It runs after the task status is set and while the lock is
				        // still held.
				        if (appPoolRestartRequired)
				        {
				            ResultLogger.Info(_logger, "InstallAsync, calling IISManager.RestartAppPool");
				            IISManager.RestartAppPool();
				        }
				    }
				}
				else
				{
					try
					{
						// The exception is thrown only to be caught at once, so the task receives
						// the message tied to AddOnProcessingAlreadyUnderWay.
						ResultException.Throw(ResultCode.AddOnProcessingAlreadyUnderWay);
					}
					catch (Exception ex)
					{
						task.UpdateFailed(ex.Message);
					}
				}
			}
			
            // This closing log line is written whether the job ran or was refused.
            ResultLogger.Info(_logger,"InstallAsync" + MemoryCounters.GetPrivateManagedMBMessage() + "}");
		}

		/// <summary>Handles the exception</summary>
		/// <param name="ex">Ex</param>
		/// <param name="isCoreComponentMode">IsCoreComponentMode</param>
		/// <param name="errorResults">ErrorResults</param>
		private static void HandleProcessException(Exception ex, bool isCoreComponentMode, List<string> errorResults)
		{
			// For example, a failing add-on yields "Failed to install Add-on : " followed by the
			// exception message.
			string strError = string.Format("Failed to install {0} : {1}", isCoreComponentMode ? "Core Component" : "Add-on", ex.Message);
			ResultLogger.Error(_logger, strError, ex);
			errorResults.Add(strError);
		}

		/// <summary>Processes</summary>
		/// <param name="items">Items</param>
		/// <param name="isCoreComponentMode">IsCoreComponentMode</param>
		/// <param name="userID">UserID</param>
		/// <param name="progress">Progress</param>
		/// <param name="appPoolRestartRequired">AppPoolRestartRequired</param>
		/// <returns>A list of string</returns>
		internal static List<string> Process(IEnumerable<IAddOnInstallationItem> items, bool isCoreComponentMode, int userID, IAsyncTaskProgress progress, out bool appPoolRestartRequired)
		{
			ResultLogger.Info(_logger, "{Process");
			var errorResults = new List<string>();
			var strSucceedAddOns = new List<string>();
			int numSucceedAddOns = 0;
			appPoolRestartRequired = false;

			// Each item has its own try block, so one failing item adds an error entry and the
			// remaining items are still installed.
			foreach (IAddOnInstallationItem installItem in items)
			{
				try
				{
					var conflicts = installItem.Conflicts;
					var content = installItem.GetContent();
					byte[] sdbxData = null;

					// Only add-ons supply sdbx data. Core components pass null.
					if (!isCoreComponentMode)
					{
						sdbxData = installItem.GetSdbx();
					}

					ResultLogger.Info(_logger, "Process, calling AddOnInstallationInternal.Install");
					// The same strSucceedAddOns list is passed for every item and later handed to
					// BuildModelSource.
					bool result = AddOnInstallationInternal.Install(isCoreComponentMode, sdbxData, content, conflicts, userID, progress, strSucceedAddOns);
					if (result)
					{
						numSucceedAddOns++;
					}
				}
				catch (Exception ex)
				{
					HandleProcessException(ex, isCoreComponentMode, errorResults);
				}
			}

			try
			{
				progress.UpdateProgress("Building model...");
				ResultLogger.Info(_logger, "Process, before BuildModelSource");
				// The model is rebuilt even if every item failed, and an exception here is added
				// to the same error list.
				if (AddOnModelSourceProcessing.BuildModelSource(strSucceedAddOns))
				{
					appPoolRestartRequired = true;
				}

				ResultLogger.Info(_logger, "Install, after BuildModelSource");
			}
			catch (Exception ex)
			{
				HandleProcessException(ex, isCoreComponentMode, errorResults);
			}

			// For example, with three items where one throws and two return true, the result is
			// one error and appPoolRestartRequired is true.
			if (numSucceedAddOns > 0)
			{
				appPoolRestartRequired = true;
			}

			ResultLogger.Info(_logger, "Process, errors=" + errorResults.Count + "}");
			return errorResults;
		}

		/// <summary>UnInstall async</summary>
		/// <param name="parameters">Parameters</param>
		public static void UninstallAsync(object parameters)
		{
			ResultLogger.Info(_logger, "{UninstallAsync" + MemoryCounters.GetPrivateManagedMBMessage());
			var pUninstallParameters = (AddOnUninstallationParameters)parameters;
			// Unlike install, a null SessionCtx is passed through unchanged.
			SessionContext delegateSessionContext = ((AddOnUninstallationParameters)parameters).SessionCtx;
			using (new ThreadSessionContext(delegateSessionContext))
			{
				var task = new AsyncTaskProgress(pUninstallParameters.TaskGuid);

				if (!_bAddOnProcessing)
				{
				    lock (_oLock)
				    {
				        _bAddOnProcessing = true;

				        bool appPoolRestartRequired = false;

				        // The database mutex wraps the whole try block, but the isolated storage
				        // mutex covers only the Uninstall call. Success is therefore reported
				        // after that mutex is released.
				        using (new DatabaseMutex())
				        {
				            try
				            {
				                using (new IsolatedStorageMutex())
				                    appPoolRestartRequired = AddOnInstallationInternal.Uninstall(pUninstallParameters.AddOnID, pUninstallParameters.Conflicts, pUninstallParameters.UserID, task);

				                task.UpdateSuccess();
				            }
				            catch (Exception ex)
				            {
				                string strError = string.Format("Failed to uninstall {0} #{1} : {2}", pUninstallParameters.IsCoreComponentMode ? "Core Component" : "Add-on", pUninstallParameters.AddOnID, ex.Message);
				                ResultLogger.Error(_logger, strError, ex);
				                task.UpdateFailed(strError);
				            }
				            finally
				            {
				                // The flag is cleared before the database mutex is disposed.
				                _bAddOnProcessing = false;
				            }
				        }

				        // If Uninstall threw, this stays false, so a failed uninstall never
				        // restarts the pool.
				        if (appPoolRestartRequired)
				        {
				            IISManager.RestartAppPool();
				        }
				    }
				}
				else
				{
					try
					{
						// As with install, the throw is caught at once so that the refusal message
						// goes to the task.
						ResultException.Throw(ResultCode.AddOnProcessingAlreadyUnderWay);
					}
					catch (Exception ex)
					{
						task.UpdateFailed(ex.Message);
					}
				}
			}

            ResultLogger.Info(_logger,"UnInstallAsync" + MemoryCounters.GetPrivateManagedMBMessage() + "}");
		}
	}
}
