/*
 * Helpers around the custom Task. Two extensions format a failed activity task's error as one
 * localized line. Two static methods read or write the Name of the task running on the calling
 * thread.
 */
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.PalPlusApi.Task
{
    public static class TaskExtensions
    {
        public static string GetLocalizedRuntimeError(this Task<IActivityResultData> task)
        {
            if (task == null)
            {
                throw new System.ArgumentNullException("task");
            }

            // The as-cast means that a task that did not fail, or that failed with any other
            // exception type, yields null instead of a message.
            var runtimeError = task.Exception as PalActivityRuntimeError;
            if (runtimeError != null)
            {
                return string.Format(TerminalResources.ErrorMessage_Layout, runtimeError.ErrorCodeId, runtimeError.GetLocalizedMessage());
            }
            return null;
        }

        /// <summary>
        /// This array overload accepts any PalException, not only PalActivityRuntimeError.
        /// </summary>
        public static string GetLocalizedRuntimeError(this Task<IActivityResultData[]> task)
        {
            if (task == null)
            {
                throw new System.ArgumentNullException("task");
            }

            var palException = task.Exception as PalException;
            if (palException != null)
            {
                return string.Format(TerminalResources.ErrorMessage_Layout, palException.ErrorCodeId, palException.GetLocalizedMessage());
            }
            return null;
        }

        public static void SetName(string name)
        {
            // InternalCurrent reads a thread slot that TaskScheduler.RunAsync fills only while a
            // task runs, so outside that window the name is dropped.
            var self = Task.InternalCurrent;
            if (self != null)
            {
                self.Name = name;
            }
        }

        public static string GetName()
        {
            var self = Task.InternalCurrent;
            if (self != null)
            {
                return self.Name;
            }
            return null;
        }
    }
}
