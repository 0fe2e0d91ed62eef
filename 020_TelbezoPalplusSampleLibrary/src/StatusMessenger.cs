using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Sends status messages either through an assigned activity session or, if none is assigned,
    /// straight to the machine status service.
    /// </summary>
    public class StatusMessenger
    {
        private readonly IMachineStatusService statusService;
        private IActivitySession activitySession;

        /// <summary>
        /// Gets or sets a value indicating whether status messages should be suppressed. If this is set to true,  EmitStatusMessage will have no effect.
        /// We implemented this property for a small performance optimization when using the status messenger extensively in loops.
        /// To preserve the performance when using logging, you must not concatenate texts within EmitStatusMessage() call statements.
        /// </summary>
        public Boolean SuppressStatusMessages { get; set; }

        public StatusMessenger(IMachineStatusService statusService)
        {
            if (statusService == null)
            {
                throw new ArgumentNullException("statusService");
            }
            this.statusService = statusService;
            SuppressStatusMessages = false;
        }

        public void AssignActivitySession(IActivitySession activitySessionToAssign)
        {
            // Passing null reverts emission to the machine status service with session id 0.
            activitySession = activitySessionToAssign;
        }

        /// <summary>
        /// <para>See <see cref="EmitStatusMessage(Telbezo.Palplus.Base.StatusMessage)" /> for details.</para>
        /// </summary>
        /// <param name="key">
        /// <para>Cannot be <c>null</c>.</para>
        /// <para>The key which describes the status message.</para>
        /// </param>
        /// <param name="clientId">
        /// <para>The GUID Id of the client emitting teh message.</para>
        /// </param>
        public void EmitStatusMessage(string key, String clientId)
        {
            // An empty key is rejected as well as null, though both throw ArgumentNullException.
            if (String.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }
            // An empty argument list is passed so FormatMessage and StatusMessage never receive
            // null arguments.
            EmitStatusMessageAndWriteToExecutionLogInternal(key, null, new List<Object>(), clientId);
        }

        /// <summary>
        /// <para>See <see cref="EmitStatusMessage(Telbezo.Palplus.Base.StatusMessage)" /> for details.</para>
        /// </summary>
        /// <param name="key">
        /// <para>Cannot be <c>null</c>.</para>
        /// <para>The key which describes the status message.</para>
        /// </param>
        /// <param name="arguments">
        /// <para>Cannot be <c>null</c>.</para>
        /// <para>The arguments used as placeholders in the status message.</para>
        /// </param>
        /// <param name="clientId">
        /// <para>The GUID Id of the client emitting teh message.</para>
        /// </param>
        public void EmitStatusMessage(string key, IEnumerable<object> arguments, String clientId)
        {
            if (String.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }
            EmitStatusMessageAndWriteToExecutionLogInternal(key, null, arguments, clientId);
        }

        /// <summary>
        /// Creates a color coded status message and triggers its emission on 
        /// <para>the IMachineStatusService,</para>
        /// </summary>
        /// <param name="statusMessage">
        /// <para>Cannot be <c>null</c>.</para>
        /// <para>A status message.</para>
        /// </param>
        public void EmitStatusMessage(StatusMessage statusMessage)
        {
            if (statusMessage == null)
            {
                throw new ArgumentNullException("statusMessage");
            }

            EmitStatusMessageAndWriteToExecutionLogInternal(statusMessage, null);
        }

        /// <summary>
        /// See <see cref="EmitStatusMessage(Telbezo.Palplus.Base.StatusMessage)" />. In addition, the status message is written to an execution logger, if present.
        /// </summary>
        /// <param name="key">
        /// <para>Cannot be <c>null</c>.</para>
        /// <para>The key which describes the status message.</para>
        /// </param>
        /// <param name="executionLogger">The execution logger.</param>
        /// <param name="arguments">
        /// <para>Cannot be <c>null</c>.</para>
        /// <para>The arguments used as placeholders in the status message.</para>
        /// </param>
        /// <param name="clientId">
        /// <para>The GUID Id of the client emitting teh message.</para>
        /// </param>
        public void EmitStatusMessageAndWriteToExecutionLog(string key, ILogger executionLogger, IEnumerable<object> arguments, String clientId)
        {
            if (String.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }
            EmitStatusMessageAndWriteToExecutionLogInternal(key, executionLogger, arguments, clientId);
        }

        /// <summary>
        /// Used to emit the status message and to signal the logger (if present)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="executionLogger"></param>
        /// <param name="arguments"></param>
        /// <param name="clientId"></param>
        private void EmitStatusMessageAndWriteToExecutionLogInternal(String key, ILogger executionLogger, IEnumerable<object> arguments, String clientId)
        {
            // Checked before formatting so suppressed messages cost no translation or Guid
            // parsing.
            if (!SuppressStatusMessages)
            {
                String statusMessageText = ModelTranslations.FormatMessage(key, arguments);
                // clientId must be a valid GUID string; null or malformed text throws from the
                // Guid constructor.
                var statusMessage = new StatusMessage(new Guid(clientId), key, statusMessageText, arguments);
                EmitStatusMessageAndWriteToExecutionLogInternal(statusMessage, executionLogger);
            }
        }

        /// <summary>
        /// Used to emit the status message and to signal the logger (if present)
        /// </summary>
        /// <param name="statusMessage"></param>
        /// <param name="executionLogger"></param>
        private void EmitStatusMessageAndWriteToExecutionLogInternal(StatusMessage statusMessage, ILogger executionLogger)
        {
            if (statusMessage == null)
            {
                throw new ArgumentNullException("statusMessage");
            }
            if (!SuppressStatusMessages)
            {
                // The session takes precedence; the service is used only when no session is
                // assigned.
                if (activitySession != null)
                {
                    activitySession.EmitStatusMessage(statusMessage);
                }
                else
                {
                    // 0 is there as placeholder for indicating no session is allocated.
                    statusService.EmitStatusMessage(0, statusMessage);
                }

                // The localized text is built even when no logger is given.
                String localizedMessage = statusMessage.GetLocalizedMessage();
                if (executionLogger != null)
                {
                    executionLogger.Info(localizedMessage);
                }
            }
        }
    }
}
