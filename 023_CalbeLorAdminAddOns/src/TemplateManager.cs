/*
 * Loads a text template embedded as a manifest resource in the running assembly. The given name is
 * prefixed with a fixed namespace, and the template is returned in a StringBuilder that callers
 * edit with Replace.
 */
using System.IO;
using System.Text;
using System.Reflection;

namespace CalbeLorAdmin.AddOns
{
    public static class TemplateManager
    {
        /// <summary>
        /// Returns null when no resource has exactly that case-sensitive name, so callers must
        /// check before calling Replace.
        /// </summary>
        public static StringBuilder GetTemplate(string name)
        {
            StringBuilder template = null;
            string templateFile = "CalbeLorAdmin.ModelAggregation.Templates." + name;
            using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(templateFile))
            {
                if (s != null)
                {
                    StreamReader r = new StreamReader(s);
                    template = new StringBuilder();
                    template.Append(r.ReadToEnd());
                }
            }
            return template;
        }
    }
}
