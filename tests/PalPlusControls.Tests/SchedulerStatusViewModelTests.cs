using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using Telbezo.Palplus.Integration.Controls;
using Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.ViewModel;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Xunit;

namespace PalPlusControls.Tests
{
    /// <summary>
    /// The scheduler status view model connecting, on its worker thread, to an offline machine configuration.
    /// </summary>
    public class SchedulerStatusViewModelTests
    {
        static SchedulerStatusViewModel ConnectTo(string configurationPath)
        {
            var viewModel = new SchedulerStatusViewModel(Dispatcher.CurrentDispatcher);
            viewModel.DataSource = new OfflineConfigurationDataSource(new FilePalPlusDataProvider(configurationPath));
            viewModel.Connect();
            for (int i = 0; i < 200 && (viewModel.StatusMessage == null || viewModel.StatusMessage == "Connecting"); i++)
            {
                Thread.Sleep(50);
            }
            return viewModel;
        }

        [Fact]
        public void ConnectsToAnOfflineConfigurationAndDisconnects()
        {
            var viewModel = ConnectTo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml"));

            Assert.Equal("Connected", viewModel.StatusMessage);
            Assert.True(viewModel.IsConnected);
            Assert.True(viewModel.DataSource.IsConnected);
            var arm = viewModel.DataSource.GetServices().GetService<IMachineDataService>().GetMachineObjectByName("LeftArm").Single();
            Assert.Equal("LeftArm", arm.Name);
            // An offline machine has no scheduler, so the chart stays unconnected.
            Assert.False(viewModel.OverlappingStatus.IsAvailable);

            viewModel.Disconnect();
            Assert.False(viewModel.IsConnected);
        }

        [Fact]
        public void ReportsAConfigurationThatDoesNotLoad()
        {
            var broken = Path.GetTempFileName();
            File.WriteAllText(broken, "<not xml");

            var viewModel = ConnectTo(broken);

            Assert.Equal("Unable to connect to endpoint.", viewModel.StatusMessage);
            Assert.False(viewModel.IsConnected);
            Assert.False(viewModel.DataSource.IsConnected);
        }
    }
}
