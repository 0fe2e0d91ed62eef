using System;
using System.Threading;

namespace Telbezo.Palplus.PalPlusApi.Task
{
    /// <summary>
    /// Provides basic support for running a background task using a synchronization context for dispatching communication to callback (for example as foundation for method that will be exposed in UI elements).
    /// </summary>
    public abstract class BackgroundWorker
    {
        /// <summary>
        /// Volatile because Running is set on the thread that calls Start and cleared on the thread
        /// the context runs Run on.
        /// </summary>
        private volatile bool running;
        private volatile bool abortPending;

        private volatile bool enabled;

        private readonly SynchronizationContext synchronizationContext;

        /// <summary>
        /// Callback to notify via the synchronization context that the state has changed.
        /// </summary>
        /// <param name="enabled">New state.</param>
        protected abstract void SetState(bool enabled);

        /// <summary>
        /// Method that will be run in a task when started.
        /// </summary>
        /// <param name="state">Arguments passed to the background process. How to pass these is up to derived classes.</param>
        protected abstract void RunAsync(object state);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="synchronizationContext">The synchronization context to use for callback dispatching.</param>
        protected BackgroundWorker(SynchronizationContext synchronizationContext)
        {
            if (synchronizationContext == null)
            {
                throw new ArgumentNullException("synchronizationContext");
            }

            this.synchronizationContext = synchronizationContext;
        }

        /// <summary>
        /// Gets or sets whether the worker is enabled. Enabling it clears a pending abort.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            // Setting the same value again does nothing, so SetState is only called when the state
            // actually changes.
            set
            {
                //only if the value changed
                if (enabled != value)
                {
                    enabled = value;
                   
                    if (value)
                    {
                        // Re-enabling is the only way to clear an abort. Abort itself never
                        // changes Enabled.
                        abortPending = false;
                    }

                    SetState(value);
                }
            }
        }

        /// <summary>
        /// Starts the actual processing (only if the instance is not waiting for termination).
        /// </summary>
        /// <param name="state">See 'RunAsync'.</param>
        protected virtual void Start(object state)
        {
            // Running is not set when an abort is pending or the worker is disabled, so IsBusy stays false.
            if (IsAbortPending || !Enabled)
            {
                return;
            }

            // Running is set before the post, so IsBusy is true until Run has finished.
            Running = true;
            DispatchCallback(Run, state);
        }

        /// <summary>
        /// Executes the processing and cleans up the task state afterwards.
        /// </summary>
        /// <param name="state">State arguments passed to RunAsync.</param>
        protected void Run(object state)
        {
            // Running is cleared even when RunAsync throws.
            try
            {
                RunAsync(state);
            }
            finally
            {
                Running = false;
            }
        }

        /// <summary>
        /// Posts an action using the contexts synchronization context (only if the instance is not waiting for termination).
        /// </summary>
        /// <param name="action">Callback to dispatch.</param>
        /// <param name="state">State argument to pass to callback.</param>
        protected internal void DispatchCallback(Action<object> action, object state)
        {
            // A disabled or aborted worker drops the callback silently, and the caller gets no
            // signal that it was dropped.
            if (action != null && Enabled && !IsAbortPending)
            {
                SynchronizationContext.Post(action.Invoke, state);
            }
        }

        /// <summary>
        /// Synchronization context to use for dispatching communication to callback.
        /// </summary>
        protected internal SynchronizationContext SynchronizationContext
        {
            get
            {
                return this.synchronizationContext;
            }
        }

        /// <summary>
        /// Updates the busy state.
        /// </summary>
        protected bool Running
        {
            get { return running; }
            set
            {
                running = value;
            }
        }

        /// <summary>
        /// See IsAbortPending.
        /// </summary>
        public virtual void Abort()
        {
            // Only sets the flag. A RunAsync that is already executing keeps running until it
            // checks IsAbortPending itself.
            abortPending = true;
        }

        /// <summary>
        /// Determines whether the background worker is currently busy.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return running;
            }
        }

        /// <summary>
        /// Determines whether the worker has been stopped and no further callback or data return shall occur.
        /// </summary>
        public bool IsAbortPending
        {
            get
            {
                return abortPending;
            }
        }
    }
}
