// Stand-in for the scheduling host's PAL3 services (the host program is not here): one plain implementation
// of IPAL3Services, served from a driver on the simulated robot (DirectFactory.CreateSimpleSimulationDriver)
// loaded with an offline machine configuration, and one direct execution session on its left head.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace JaldaVo.Chronos.Plugin
{
    public class Pal3Services : IPAL3Services, IDisposable
    {
        private readonly IPalPlusDriver driver;

        /// <summary>
        /// Starts the simulated robot on the machine configuration file: the driver's gzipped offline
        /// configuration, or the same configuration as plain XML.
        /// </summary>
        public Pal3Services(string machineConfigurationFile)
        {
            var data = File.ReadAllBytes(machineConfigurationFile);
            var configuration = new MemoryStream();
            if (data.Length > 1 && data[0] == 0x1f && data[1] == 0x8b)
                configuration.Write(data, 0, data.Length);
            else
                using (var gzip = new GZipStream(configuration, CompressionMode.Compress, true))
                    gzip.Write(data, 0, data.Length);
            configuration.Position = 0;

            driver = DirectFactory.CreateSimpleSimulationDriver(configuration, TimeSpan.FromMilliseconds(10));
            ConfigService = driver.Services.GetConfigurationService();
            Session = driver.Services.GetDirectExecutionService().CreateExecutionSession("PAL# task", PalPlusResourceType.LeftHead, true);
        }

        public bool Simulating { get { return true; } }

        public IPalPlusConfigurationService ConfigService { get; private set; }

        public IDirectExecutionSession Session { get; private set; }

        /// <summary>
        /// "Name" or "Name#n": the n-th (from 1) module of that name, or, where no module has that name,
        /// the n-th module of that type ("Agitator#2": the second module of type AgitatorDescription).
        /// </summary>
        public IModuleReference GetModuleReference(string moduleExpressionPath, out int usedChars)
        {
            var hash = moduleExpressionPath.IndexOf('#');
            var name = hash < 0 ? moduleExpressionPath : moduleExpressionPath.Substring(0, hash);
            usedChars = name.Length;
            var number = 1;
            if (hash >= 0)
            {
                var digits = new string(moduleExpressionPath.Skip(hash + 1).TakeWhile(char.IsDigit).ToArray());
                number = digits.Length > 0 ? int.Parse(digits) : 1;
                usedChars = hash + 1 + digits.Length;
            }

            var modules = ConfigService.QueryModules().ToList();
            var named = modules.Where(m => m.Name == name).ToList();
            if (named.Count == 0)
                named = modules.Where(m => m.ModuleTypeName == name || m.ModuleTypeName == name + "Description").ToList();
            return named.Skip(number - 1).FirstOrDefault();
        }

        public IModuleReference AllocateVial(string traySlotPath, int index)
        {
            var tray = ConfigService.GetTrayByContainerPath(traySlotPath);
            return tray == null ? null : Session.AllocateVial(tray, index);
        }

        public void Dispose()
        {
            Session.Dispose();
            driver.Dispose();
        }
    }
}
