using System;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.PalPlusApi.Task
{
    /// <summary>
    /// Defines a set of handlers to be executed after the task has terminated.
    /// This variant is used for tasks that provide a result of type TResult.
    /// </summary>
    public class Continuation<TResult> : ContinuationBase
    {
        private Action<Task<TResult>> onSucceed;
        private Action<Task<TResult>> onFail;
        private Action<Task<TResult>> onRefuse;
        private Action<Task<TResult>> onTerminate;

        /// <summary>
        /// Action that is executed if the task has been terminated without any error.
        /// 
        /// This action is not called if the task has been terminated with an error
        /// or it has been cancelled.
        /// </summary>
        public Action<Task<TResult>> OnSucceed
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
        public Action<Task<TResult>> OnTerminate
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
        public Action<Task<TResult>> OnFail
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
        public Action<Task<TResult>> OnRefuse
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
            // The continuation passed in must be a Continuation<TResult>, and terminatedTask must
            // be a Task<TResult>; otherwise the casts below throw InvalidCastException.
            var continuation = (Continuation<TResult>)continuationObject;

            // Only a PalException is routed to the handlers. Any other exception skips them all
            // and is rethrown.
            if (!terminatedTask.Failed || terminatedTask.Exception is PalException)
            {
                // Cancellation and failure both go to OnFail. OnRefuse is not called here.
                var continuationHandler = (terminatedTask.Cancelled || terminatedTask.Failed) ? continuation.OnFail : continuation.OnSucceed;

                if (continuationHandler != null)
                {
                    continuationHandler((Task<TResult>) terminatedTask);
                }

                // Skipped if the handler before it throws.
                if (continuation.OnTerminate != null)
                {
                    continuation.OnTerminate((Task<TResult>)terminatedTask);
                }
            }
            else if (terminatedTask.Exception != null)
            {
                // The rethrow replaces the exception's original stack trace.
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
