// Stand-in for the licensing service's client: reads the site's licence, which the outside licensing server
// issues. That server is not to be had here, so the stand-in always refuses: the licence it hands back
// licenses no module.
using System.Collections.Generic;

namespace CalbeLorAdmin.Licensing.Common
{
    public static class LicenceReader
    {
        public static SoftwareEntitlement LicenceRead()
        {
            return new SoftwareEntitlement(new List<ModuleEntitlement>());
        }
    }

    /// <summary>What the licence entitles the site to: the modules, each enabled or not.</summary>
    public class SoftwareEntitlement
    {
        public SoftwareEntitlement(List<ModuleEntitlement> modules)
        {
            Modules = modules;
        }

        public List<ModuleEntitlement> Modules { get; private set; }
    }

    public class ModuleEntitlement
    {
        public string ModuleDisplayName { get; set; }

        public bool Enabled { get; set; }
    }
}
