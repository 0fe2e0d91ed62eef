// Stand-in for the management console host program: loads the snap-in class of the assembly named on the command
// line and shows it in a console window. The real console can't be had here.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

namespace MMCHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                System.Console.Error.WriteLine("usage: MMCHost <snap-in assembly>");
                return 2;
            }
            Application.EnableVisualStyles();
            SnapIn snapIn = LoadSnapIn(Path.GetFullPath(args[0]));
            Application.Run(new ConsoleWindow(snapIn));
            return 0;
        }

        /// <summary>Creates the snap-in class of the assembly (the one with SnapInSettings, else the only SnapIn) and initializes it.</summary>
        public static SnapIn LoadSnapIn(string assemblyPath)
        {
            // The snap-in's own assemblies stand beside it: any of them asked for by another version too is
            // taken from there.
            string folder = Path.GetDirectoryName(assemblyPath);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string file = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            Assembly assembly = Assembly.LoadFrom(assemblyPath);
            Type[] snapIns = assembly.GetTypes().Where(t => typeof(SnapIn).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
            Type type = snapIns.FirstOrDefault(t => t.IsDefined(typeof(SnapInSettingsAttribute), false)) ?? snapIns.SingleOrDefault();
            if (type == null)
                throw new InvalidOperationException("No snap-in class in " + assemblyPath + ".");
            SnapIn snapIn = (SnapIn)Activator.CreateInstance(type);
            snapIn.Initialize();
            return snapIn;
        }
    }
}
