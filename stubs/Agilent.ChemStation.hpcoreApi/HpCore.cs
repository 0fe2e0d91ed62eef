// Stand-in for the instrument-control host's core API: the one instance a plug-in asks for, the handle of the
// host's main command processor and a proxy onto it.
using System;
using Agilent.ChemStation.Util.CpProxyLib;

namespace Agilent.ChemStation.hpcoreApi
{
    public class HpCore
    {
        private static HpCore instance;

        public static HpCore getInstance()
        {
            return instance ?? (instance = new HpCore());
        }

        public readonly IntPtr hCpMain = new CommandProcessor().Handle;

        public CpProxy MainCpProxy()
        {
            return new CpProxy(hCpMain);
        }
    }
}
