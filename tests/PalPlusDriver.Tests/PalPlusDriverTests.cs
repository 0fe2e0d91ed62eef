using System;
using System.IO;
using System.IO.Compression;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Direct;
using Xunit;

namespace PalPlusDriver.Tests
{
    /// <summary>
    /// The driver's direct job on 016's offline simulated machine, loaded (gzipped, as the driver
    /// reads offline configurations) from MachineConfiguration.xml.
    /// </summary>
    public class PalPlusDriverTests
    {
        static Stream GZippedConfiguration()
        {
            var result = new MemoryStream();
            using (var gzip = new GZipStream(result, CompressionMode.Compress, true))
            using (var file = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml")))
            {
                file.CopyTo(gzip);
            }
            result.Position = 0;
            return result;
        }

        [Fact]
        public void RunsAnActivityInADirectExecutionSession()
        {
            using (IPalPlusDriver driver = DirectFactory.CreateSimpleSimulationDriver(GZippedConfiguration(), TimeSpan.FromMilliseconds(10)))
            {
                IPalPlusDirectService direct = driver.Services.GetDirectExecutionService();
                using (IDirectExecutionSession session = direct.CreateExecutionSession("Test", PalPlusResourceType.LeftHead, true))
                {
                    IActivity activity = session.CreateActivity("MoveToHomePosition");
                    activity["machineObject"] = new Uri("pal://localhost/machineObject/type/RobotArmDescription?name=LeftArm#00000000-0000-0000-0000-000000000001");

                    IActivityResult result = session.Execute(activity);

                    Assert.False(result.HasRuntimeError);
                    Assert.Equal("MoveToHomePosition", result.ActivityName);
                    Assert.Same(result, activity.Result);
                    // The activity keeps the values it was run with.
                    Assert.NotNull(activity["machineObject"]);
                }
            }
        }
    }
}
