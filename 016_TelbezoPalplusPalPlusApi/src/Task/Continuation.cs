using System;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.PalPlusApi.Task
{
    /// <summary>
    /// Defines a set of handlers to be executed after the task has terminated.
    /// This variant is used to builds tasks that do not expect an explicit result.
    /// </summary>
    public class Continuation : ContinuationBase
    {
        private Action<Task> onSucceed;
        private Action<Task> onFail;
        private Action<Task> onRefuse;
        private Action<Task> onTerminate;

        /// <summary>
        /// Action that is executed if the task has been terminated without any error.
        /// 
        /// This action is not called if the task has been terminated with an error
        /// or it has been cancelled.
        /// </summary>
        public Action<Task> OnSucceed
        {
            get
            {
                return onSucceed;
            }

            set
            {
                if (onSucceed != null)
                {
                    throw new InvalidOperationException("Cannot replace action that has already been set.");
                }

                onSucceed = value;
            }
        }

        /// <summary>
        /// Action that is executed after the preceding task has been terminated.
        /// This includes all successful or failed termination.
        /// 
        /// If this action is specified it gets executed after onSucceed or onFail.
        /// </summary>
        public Action<Task> OnTerminate
        {
            get
            {
                return onTerminate;
            }

            set
            {
                if (onTerminate != null)
                {
                    throw new InvalidOperationException("Cannot replace action that has already been set.");
                }

                onTerminate = value;
            }
        }

        /// <summary>
        /// Action that is executed if the task has been terminated with an error or
        /// if the task has been cancelled.
        /// 
        /// This action is not called if the task has been terminated successfully.
        /// </summary>
        public Action<Task> OnFail
        {
            get
            {
                return onFail;
            }

            set
            {
                if (onFail != null)
                {
                    throw new InvalidOperationException("Cannot replace action that has already been set.");
                }

                onFail = value;
            }
        }

        /// <summary>
        /// Action intended for tasks refused by the task scheduler
        /// because it did not contain any capacities for the task.
        /// </summary>
        public Action<Task> OnRefuse
        {
            get
            {
                return onRefuse;
            }

            set
            {
                if (onRefuse != null)
                {
                    throw new InvalidOperationException("Cannot replace action that has already been set.");
                }

                onRefuse = value;
            }
        }

        /// <summary>
        /// Invokes the continuation function associated with the given continuation for the terminated task.
        /// </summary>
        /// <param name="terminatedTask">The task that has terminated.</param>
        /// <param name="continuationObject">The continuation to get the continuation function from.</param>
        protected internal override void InvokeContinuationHandler(Task terminatedTask, ContinuationBase continuationObject)
        {
            // The continuation passed in is cast and used, not this instance; it must be a
            // Continuation, or an InvalidCastException is thrown.
            var continuation = (Continuation)continuationObject;

            // A failure is passed to the handlers only when its exception is a PalException. Any
            // other exception skips all handlers, including OnTerminate, and is rethrown.
            if (!terminatedTask.Failed || terminatedTask.Exception is PalException)
            {
                // Cancellation counts as failure, so OnFail handles both. OnRefuse is never called
                // here.
                var continuationHandler = (terminatedTask.Cancelled || terminatedTask.Failed) ? continuation.OnFail : continuation.OnSucceed;

                if (continuationHandler != null)
                {
                    continuationHandler(terminatedTask);
                }

                // Runs after OnSucceed or OnFail; if that handler throws, OnTerminate is skipped.
                if (continuation.OnTerminate != null)
                {
                    continuation.OnTerminate(terminatedTask);
                }
            }
            else if (terminatedTask.Exception != null)
            {
                // The throw in this lambda raises the stored exception again from here, so its
                // original stack trace is replaced.
                Action<Task> exceptionForwardingContinuation = failedTask =>
                            {
                                // rethrow
                                throw terminatedTask.Exception;
                            };

                exceptionForwardingContinuation(terminatedTask);
            }
        }
    }
}
