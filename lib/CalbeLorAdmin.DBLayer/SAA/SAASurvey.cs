using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using CalbeLorAdmin.Licensing.Common;

namespace CalbeLorAdmin.DBLayer.SAA
{
    public static class SAASurvey
    {
        /// <summary>
        /// The latest survey in the survey configuration file that fits this installation and licence, or an
        /// empty string. The file lists the surveys in the order they were published:
        ///   &lt;Surveys&gt;&lt;Survey Url="..." InstallationType="OnPremise" Module="..." /&gt;&lt;/Surveys&gt;
        /// A survey without InstallationType fits every installation; one without Module needs no module,
        /// one with Module is offered only where the licence enables that module. A relative path is taken from
        /// the application's folder.
        /// </summary>
        public static string GetSurveyURL(string configPath, string installationType, IEnumerable<ModuleEntitlement> modules)
        {
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configPath));

            string url = string.Empty;
            foreach (XmlElement survey in config.SelectNodes("/Surveys/Survey"))
            {
                string surveyInstallationType = survey.GetAttribute("InstallationType");
                string module = survey.GetAttribute("Module");
                bool installationFits = surveyInstallationType.Length == 0 || string.Equals(surveyInstallationType, installationType, StringComparison.OrdinalIgnoreCase);
                bool licensed = module.Length == 0 || (modules != null && modules.Any(m => m.Enabled && string.Equals(m.ModuleDisplayName, module, StringComparison.OrdinalIgnoreCase)));
                if (installationFits && licensed)
                {
                    url = survey.GetAttribute("Url");
                }
            }
            return url;
        }
    }
}
