/*
 * Checks the restarter's installer settings, that the client detects the service through a named
 * restart event, and that the program's entry point returns when started non-interactively.
 */
using System.ServiceProcess;
using System.Threading;
using JaldaVo.Acquisition;
using Xunit;

namespace JaldaVo.Acquisition.Tests
{
    public class AnalystServiceRestarterTests
    {
        [Fact]
        public void InstallerRegistersTheServiceToStartAutomaticallyAsLocalSystem()
        {
            var process = new AnalystServiceRestarterProcInstaller();
            Assert.Equal(ServiceAccount.LocalSystem, process.Account);
            var service = Assert.IsType<AnalystServiceRestarterInstaller>(Assert.Single(process.Installers));
            Assert.Equal("AnalystServiceRestarter", service.ServiceName);
            Assert.Equal(ServiceStartMode.Automatic, service.StartType);
            // The installer's service name must match the name the service gives itself.
            Assert.Equal(new AnalystServiceRestarter().ServiceName, service.ServiceName);
        }

        [Fact]
        public void ClientSeesTheServiceOnlyWhileItsRestartEventExists()
        {
            Assert.False(AnalystServiceRestarterClient.ServiceIsRunning);
            // Creating the named event here is enough to make the client report the service as
            // running; disposing it ends that.
            using (new EventWaitHandle(false, EventResetMode.AutoReset, AnalystServiceRestarter.RestartEventName))
            {
                Assert.True(AnalystServiceRestarterClient.ServiceIsRunning);
            }
        }

        [Fact]
        public void MainHandsANonInteractiveStartToTheServiceRunner()
        {
            // Mono reports a non-interactive process, so Main takes the service branch; Mono's
            // ServiceBase.Run returns at once outside mono-service.
            Assert.False(System.Environment.UserInteractive);
            // The test passes when Main returns without throwing for the /i argument.
            typeof(AnalystServiceRestarter).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "/i" } });
        }
    }
}
