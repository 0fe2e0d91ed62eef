using System;
using System.Linq;
using CalbeLorAdmin.Util.Console;

namespace CalbeLorAdmin.GeneratorAPI
{
    /// <summary>
    /// Runs the command named by the first argument with the arguments after it: Validate first,
    /// then Execute. With no command, or one it does not know, it lists the commands; "help name"
    /// prints that command's options. The exit code is 0 when the command ran through, 1 otherwise.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            IConsoleCommand[] commands = typeof(Program).Assembly.GetTypes()
                .Where(t => typeof(IConsoleCommand).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => (IConsoleCommand)Activator.CreateInstance(t))
                .ToArray();

            string name = args.Length > 0 ? args[0] : null;
            IConsoleCommand command = commands.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
            if (command == null)
            {
                IConsoleCommand help = args.Length > 1 && name == "help"
                    ? commands.FirstOrDefault(c => string.Equals(c.Name, args[1], StringComparison.OrdinalIgnoreCase))
                    : null;
                if (help != null)
                {
                    Console.WriteLine(help.Info);
                    return 0;
                }
                Console.WriteLine("Usage: CalbeLorAdmin.GeneratorAPI.exe command [arguments]   (help command: its options)");
                foreach (IConsoleCommand c in commands.OrderBy(c => c.Name))
                    Console.WriteLine("  {0,-10} {1}", c.Name, c.Description);
                return name == null ? 0 : 1;
            }

            ConsoleParametersList parameters = new ConsoleParametersList(args.Skip(1));
            if (!command.Validate(parameters))
                return 1;
            try
            {
                command.Execute(parameters);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Error: " + ex.Message);
                return 1;
            }
        }
    }
}
