using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Activities;

namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Helper class for executing Activity in B&V.
    /// </summary>
    public class ActivityExecutorHelper
    {
        /// <summary>
        /// The factory is kept as given, and the three services below are all resolved from it once
        /// in the constructor.
        /// </summary>
        IServiceFactory serviceFactory;
        ActivityFactory activityFactory;
        /// <summary>
        /// Public field: callers can replace the execution service, and BeginSession reads it on
        /// each call.
        /// </summary>
        public IMachineExecutionService executionService;
        IMachineControlService controlService;

        /// <summary>
        /// Constructor
        /// </summary>
        public ActivityExecutorHelper(IServiceFactory factory)
        {
            serviceFactory = factory;
            // The activity factory is bound to this service factory's data service. A null data
            // service makes the constructor throw ArgumentNullException.
            activityFactory = new ActivityFactory(factory.GetService<IMachineDataService>());
            controlService = factory.GetService<IMachineControlService>();
            executionService = factory.GetService<IMachineExecutionService>();
        }

        /// <summary>
        /// Locking and unlocking use this client's id, so a lock is taken and released under the
        /// same identity that BeginSession uses.
        /// </summary>
        internal bool Lock(RobotResources resource)
        {
            return controlService.LockResource(controlService.ClientId, resource);
        }

        internal bool Unlock(RobotResources resource)
        {
            return controlService.UnlockResource(controlService.ClientId, resource);
        }

        /// <summary>
        /// Obtains execution service by which to execute activities and
        /// specifies execution context.
        /// </summary>
        public IActivitySession BeginSession(RobotResources resource, String scopeName)
        {
            // The session carries the client id, the resource to lock and the scope name. Callers
            // must dispose the session to end it.
            return this.executionService.BeginActivitySession(this.controlService.ClientId, resource, scopeName);
                
        }

        /// <summary>
        /// Executes individual activity
        /// </summary>
        /// <param name="activity">The activity data to be executed</param>
        /// <param name="resource">Specifies equipment required by robot to execute the activity</param>
        /// <param name="scopeName">functionname of macro for executing activity in SC ("SECGeneral" for general activity )</param>    
        /// <returns>the execution result of the activity</returns>    
        public IActivityResultData ExecuteActivity(IActivityData activity, RobotResources resource, String scopeName)
        {
            // The using block disposes the session even if execution throws, so the session never
            // outlives this one activity.
            using(IActivitySession session = this.BeginSession(resource, scopeName))
            {
                // There is no callback; EndExecuteActivity blocks until the activity finishes,
                // which makes this call synchronous.
                IAsyncResult result = session.BeginExecuteActivity(activity, null);
                return session.EndExecuteActivity(result);
            }
        }
    
        /// <summary>
        /// Required to obtain an instance of TActivity to be 
        /// used as a parameter in calls to execute Activities.
        /// </summary>
        public TActivity Create<TActivity>() where TActivity : ActivityData, new()
        {
            // Throws PalInvalidResourceException when the machine has no description for the
            // activity's name.
            return activityFactory.Create<TActivity>(); 
        }
    }
}
