/*
 * Adds a console node for one installed add-on, identified by its ID, which also serves as the
 * node's tag. Its only verb is Properties. Each time the property sheet opens, the node fetches
 * the add-on's manifest from the service and builds five pages from it. It then asks the service
 * about installation conflicts for that manifest and adds a "Conflicts" page only when that call
 * returns false.
 */
using System.Xml;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.AddOns;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.ManifestSchema;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// An installed add-on: its property sheet shows its manifest (AddOnPropertyPage: general properties, dependencies,
    /// the features it defines and requires, its files) and what it conflicts with among the other add-ons.
    /// </summary>
    public class AddOnNode : BaseNode
    {
        public AddOnNode(int addOnID, string title, bool isCore)
            : base(IconEnumeration.CoreComponents)
        {
            this.AddOnID = addOnID;
            this.IsCore = isCore;
            this.Tag = addOnID;
            this.DisplayName = title;
            this.EnabledStandardVerbs = StandardVerbs.Properties;
        }

        public int AddOnID { get; private set; }

        public bool IsCore { get; private set; }

        /// <summary>
        /// Runs every time the sheet opens, so the pages always show the service's current
        /// manifest. A true return from the manifest call leaves the sheet without pages.
        /// </summary>
        protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection)
        {
            XmlDocument manifest;
            if (SrvcAcc.AddOnGetManifest(null, AddOnID, out manifest))
                return;
            foreach (string page in new[] { "General Properties", "Dependencies", "Defines Features", "Requires Features", "Files" })
                propertyPageCollection.Add(new AddOnPropertyPage(page, manifest, IsCore));

            RequirementConflicts requirements;
            FileNameConflicts files;
            FeatureConflicts features;
            IMConflicts im;
            // The manifest is turned back into its schema object here, and the four conflict sets
            // it yields all feed the one conflicts page.
            if (!SrvcAcc.AddOnInstallationConflicts(null, SchemaTools.DeserializeManifest(manifest), out requirements, out files, out features, out im))
                propertyPageCollection.Add(new AddOnPropertyPage(requirements, files, features, im, "Conflicts"));
        }
    }
}
