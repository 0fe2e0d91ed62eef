// Stand-in for the instrument-control host program: it loads the command plug-ins named on its command line
// (the [Plugin] classes that are ICommandPlugin) and installs them, then runs the command lines typed at its
// prompt in its main command processor and shows the host variables; at the end of input it removes the plug-ins.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Agilent.ChemStation.hpcoreApi;
using Agilent.ChemStation.Util.CpProxyLib;
using Agilent.ChemStation.Util.PluginServices;

namespace PluginHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Trace.Listeners.Add(new ConsoleTraceListener());
            var cp = CommandProcessor.FromHandle(HpCore.getInstance().hCpMain);
            var plugins = new List<ICommandPlugin>();
            foreach (var path in args)
                foreach (var type in Assembly.LoadFrom(path).GetExportedTypes())
                {
                    var plugin = (PluginAttribute)Attribute.GetCustomAttribute(type, typeof(PluginAttribute));
                    if (plugin == null || !typeof(ICommandPlugin).IsAssignableFrom(type))
                        continue;
                    Console.WriteLine("Loading plug-in {0} {1}: {2}", plugin.Name, plugin.Version, plugin.Description);
                    plugins.Add((ICommandPlugin)Activator.CreateInstance(type));
                    plugins[plugins.Count - 1].Install();
                }
            foreach (var handler in cp.Handlers)
                foreach (var command in handler.Commands)
                    Console.WriteLine("Command {0}({1})", command.Name, string.Join(", ", command.Parameters.ConvertAll(p => p.Name)));
            ShowVariables(cp);

            string line;
            Console.Write("> ");
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                {
                    try
                    {
                        Console.WriteLine("Result: \"{0}\"", cp.Execute(line));
                    }
                    catch (CmdErrorException e)
                    {
                        Console.WriteLine("Error {0} in {1}: {2}", e.ErrorNumber, e.CmdName, e.Message);
                    }
                    ShowVariables(cp);
                }
                Console.Write("> ");
            }
            Console.WriteLine();
            plugins.ForEach(p => p.Remove());
            Console.WriteLine("Plug-ins removed.");
        }

        static void ShowVariables(CommandProcessor cp)
        {
            foreach (var variable in cp.Variables)
                Console.WriteLine("{0} = {1}", variable.Key, variable.Value);
        }
    }
}
