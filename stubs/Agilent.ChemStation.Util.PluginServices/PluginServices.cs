// Stand-in for the instrument-control host's plug-in API: the attribute that marks a plug-in class and the
// interface the host calls when it loads (Install) and unloads (Remove) a command plug-in.
using System;

namespace Agilent.ChemStation.Util.PluginServices
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginAttribute : Attribute
    {
        public PluginAttribute(string name, string description, int majorVersion, int minorVersion)
        {
            Name = name;
            Description = description;
            Version = new Version(majorVersion, minorVersion);
        }

        public string Name { get; }
        public string Description { get; }
        public Version Version { get; }
    }

    public interface ICommandPlugin
    {
        void Install();
        void Remove();
    }
}
