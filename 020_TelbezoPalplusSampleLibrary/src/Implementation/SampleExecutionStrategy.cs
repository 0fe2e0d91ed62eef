/*
 * Defines the contract for sample execution strategies: run a sample and block, run it and return
 * early with a callback, and abort.
 */
using System;
using NLog;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    internal abstract class SampleExecutionStrategy
    {
        protected static readonly Logger nLogger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary");

        public abstract void Run(ISample theSample);

        public abstract void RunAsync(ISample theSample, AsyncCallback onActionBlockFinishedCallback);

        public abstract void Abort();
    }
}
