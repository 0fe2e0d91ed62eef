using System;
using System.IO;

namespace CalbeLorAdmin.Controls
{
    /// <summary>
    /// A topic of the admin tools' help file, named after a form or page.
    /// </summary>
    public class HelpTopic
    {
        /// <summary>
        /// The help file, beside the assembly.
        /// </summary>
        public const string HelpFileName = "CalbeLorAdmin.chm";

        /// <summary>
        /// A topic named after the class that shows it.
        /// </summary>
        public HelpTopic(Type type)
            : this(type.Name)
        {
        }

        public HelpTopic(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// The help file and the topic page in it, as a help viewer takes them.
        /// </summary>
        public string FullPath
        {
            get
            {
                string helpFile = Path.Combine(Path.GetDirectoryName(typeof(HelpTopic).Assembly.Location), HelpFileName);
                return helpFile + "::/" + Name + ".htm";
            }
        }

        /// <summary>
        /// Puts a prefix before the topic's name (the core component's pages have their own topics).
        /// </summary>
        public void PrefixName(string prefix)
        {
            Name = prefix + Name;
        }

        public override string ToString()
        {
            return FullPath;
        }
    }
}
