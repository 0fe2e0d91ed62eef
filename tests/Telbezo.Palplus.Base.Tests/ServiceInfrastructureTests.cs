/*
 * Tests ServiceInfrastructure, which starts registered services in registration order, stops them
 * in reverse order and addresses single services by name. A recording service writes every Start
 * and Stop into a shared list, so the order of calls can be checked.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
    public class ServiceInfrastructureTests
    {
        /// <summary>
        /// Appends to the log shared by all recorded services and moves its own State; it starts in
        /// Instanciated.
        /// </summary>
        private sealed class RecordingService : IApplicationService
        {
            private readonly List<string> log;

            public RecordingService(string name, List<string> log)
            {
                Name = name;
                this.log = log;
                State = ServiceState.Instanciated;
            }

            public string Name { get; private set; }
            public ServiceState State { get; private set; }

            public void Start()
            {
                log.Add("start " + Name);
                State = ServiceState.Running;
            }

            public void Stop()
            {
                log.Add("stop " + Name);
                State = ServiceState.Stopped;
            }
        }

        [Fact]
        public void ServicesStartInRegistrationOrderAndStopInReverse()
        {
            var log = new List<string>();
            var infrastructure = new ServiceInfrastructure();
            var storage = new RecordingService("Storage", log);
            var scheduler = new RecordingService("Scheduler", log);
            infrastructure.RegisterService(storage);
            infrastructure.RegisterService(scheduler);
            // The second registration of storage adds nothing: the log shows one start and one
            // stop for it.
            infrastructure.RegisterService(storage);

            infrastructure.StartAll();
            Assert.Equal(ServiceState.Running, scheduler.State);
            infrastructure.StopAll();
            infrastructure.Start("Scheduler");

            // Stopping runs in reverse of the start order, and starting by name starts only that
            // service.
            Assert.Equal(new[] { "start Storage", "start Scheduler", "stop Scheduler", "stop Storage", "start Scheduler" }, log);
            // Start("Scheduler") leaves Storage in the Stopped state that StopAll gave it.
            Assert.Equal(ServiceState.Stopped, storage.State);
        }

        [Fact]
        public void UnknownOrMissingServiceNamesAreRefused()
        {
            var infrastructure = new ServiceInfrastructure();
            infrastructure.RegisterService(new RecordingService("Storage", new List<string>()));
            // Names match case-sensitively: "storage" does not find "Storage". An empty name is
            // refused as well.
            Assert.Throws<ArgumentException>(() => infrastructure.Start("storage"));
            Assert.Throws<ArgumentException>(() => infrastructure.Stop(""));
        }
    }
}
