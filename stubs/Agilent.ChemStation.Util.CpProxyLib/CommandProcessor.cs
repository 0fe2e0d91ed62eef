// Stand-in for the instrument-control host's command processor: it holds the host variables and the commands
// plug-ins install, and runs a command line (Name "arg1","arg2",...) on the handler that installed the command.
// CpProxy is a plug-in's access to it through its handle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Agilent.ChemStation.Util.CpProxyLib
{
    public class CommandProcessor
    {
        public CommandProcessor()
        {
            Handle = GCHandle.ToIntPtr(GCHandle.Alloc(this));
        }

        public IntPtr Handle { get; }
        public List<CmdHandler> Handlers { get; } = new List<CmdHandler>();
        public SortedDictionary<string, double> Variables { get; } = new SortedDictionary<string, double>(StringComparer.OrdinalIgnoreCase);

        public static CommandProcessor FromHandle(IntPtr hCp)
        {
            return (CommandProcessor)GCHandle.FromIntPtr(hCp).Target;
        }

        public object Execute(string commandLine)
        {
            var line = Regex.Match(commandLine.Trim(), @"^(\S+)\s*(.*)$");
            var name = line.Groups[1].Value;
            var args = Regex.Matches(line.Groups[2].Value, "\"([^\"]*)\"|[^,\\s]+").Cast<Match>()
                .Select(a => a.Groups[1].Success ? a.Groups[1].Value : a.Value).ToList();
            foreach (var handler in Handlers)
                foreach (var command in handler.Commands.Where(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)))
                {
                    var e = new CmdEventArgs { cmdName = command.Name, cmdParamList = new CmdParamList() };
                    for (int i = 0; i < command.Parameters.Count; i++)
                        e.cmdParamList += new CmdParam(command.Parameters[i].Name, command.Parameters[i].Type) { Value = i < args.Count ? args[i] : null };
                    return handler.Raise(e);
                }
            throw new CmdErrorException(name, -1, "Unknown command " + name);
        }
    }

    public class CpProxy : IDisposable
    {
        private CommandProcessor cp;

        public CpProxy(IntPtr hCp)
        {
            cp = CommandProcessor.FromHandle(hCp);
        }

        public void SetVarNumber(string name, double value)
        {
            cp.Variables[name] = value;
        }

        public void Dispose()
        {
            cp = null;
        }
    }
}
