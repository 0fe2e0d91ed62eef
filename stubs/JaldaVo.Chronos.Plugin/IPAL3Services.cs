// Stand-in for the scheduling host's plug-in API: the PAL3 services the host gives to a task runtime
// (simulation flag, module-path lookup, vial allocation, the configuration service and the direct session).
// Members are the ones the PAL# scripting host (002/015) calls.
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace JaldaVo.Chronos.Plugin
{
    public interface IPAL3Services
    {
        /// <summary>Whether the host runs tasks on the simulated machine.</summary>
        bool Simulating { get; }

        /// <summary>The machine's configuration service.</summary>
        IPalPlusConfigurationService ConfigService { get; }

        /// <summary>The direct execution session activities run in.</summary>
        IDirectExecutionSession Session { get; }

        /// <summary>
        /// Resolves a module expression path ("Agitator", "Agitator#2", "InjA") to a module reference;
        /// usedChars is the number of characters of the expression that were read.
        /// </summary>
        IModuleReference GetModuleReference(string moduleExpressionPath, out int usedChars);

        /// <summary>
        /// Allocates the vial at the given index of the tray slot path ("Tray1:Slot2"); null when there is none.
        /// </summary>
        IModuleReference AllocateVial(string traySlotPath, int index);
    }
}
