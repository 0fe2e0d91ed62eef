// Stand-in for the instrument-control host's command processor API: the commands a plug-in registers with
// their typed parameters, the handler the command processor calls them on, and the command error it raises.
using System;
using System.Collections.Generic;

namespace Agilent.ChemStation.Util.CpProxyLib
{
    public enum CmdParamType { cpString }

    public class CmdParam
    {
        public CmdParam(string name, CmdParamType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }
        public CmdParamType Type { get; }
        public object Value { get; set; }
    }

    public class CmdParamList : List<CmdParam>
    {
        public static CmdParamList operator +(CmdParamList list, CmdParam param)
        {
            list.Add(param);
            return list;
        }
    }

    public class CmdCommand
    {
        public CmdCommand(string name, CmdParamList parameters, int flags)
        {
            Name = name;
            Parameters = parameters;
        }

        public string Name { get; }
        public CmdParamList Parameters { get; }
    }

    public class CmdList : List<CmdCommand>
    {
        public static CmdList operator +(CmdList list, CmdCommand command)
        {
            list.Add(command);
            return list;
        }
    }

    public class CmdEventArgs : EventArgs
    {
        public string cmdName;
        public CmdParamList cmdParamList;
    }

    public delegate object CmdEventHandler(CmdEventArgs e);

    public class CmdHandler
    {
        private readonly IntPtr hCp;

        public CmdHandler(IntPtr hCp, CmdList commands)
        {
            this.hCp = hCp;
            Commands = commands;
        }

        public CmdList Commands { get; }
        public event CmdEventHandler OnCommand;

        /// <summary>Installs the commands in the command processor; from then on they reach OnCommand.</summary>
        public void Install()
        {
            CommandProcessor.FromHandle(hCp).Handlers.Add(this);
        }

        internal object Raise(CmdEventArgs e)
        {
            return OnCommand(e);
        }

        public static void ThrowCmdError(CmdEventArgs e, int errorNumber, string message)
        {
            throw new CmdErrorException(e.cmdName, errorNumber, message);
        }
    }

    public class CmdErrorException : Exception
    {
        public CmdErrorException(string cmdName, int errorNumber, string message) : base(message)
        {
            CmdName = cmdName;
            ErrorNumber = errorNumber;
        }

        public string CmdName { get; }
        public int ErrorNumber { get; }
    }
}
