using System.Collections;
using System.IO;
using CalbeLorAdmin.AddOnPackager;
using CalbeLorAdmin.DBSchema.AddOns;
using CalbeLorAdmin.ManifestSchema;

namespace CalbeLorAdmin.DBLayer.AOM
{
    /// <summary>What the installed add-ons hold: their manifests, and the files inside their stored packages.</summary>
    public class AddOnInfoHelper
    {
        /// <summary>The manifests of all installed add-ons and core components, in AddOnID order.</summary>
        public IList GetManifests()
        {
            ArrayList manifests = new ArrayList();
            foreach (AddOn.tblAddOnRow row in AddOns.AddOnGetList(false, true, true).tblAddOn)
            {
                using (MemoryStream ms = new MemoryStream(row.AddOnManifest))
                    manifests.Add(SchemaTools.DeserializeManifest(ms));
            }
            return manifests;
        }

        /// <summary>A file of an installed add-on's package; null where the add-on or its package is not stored.</summary>
        public static byte[] FileGet(string addOnGuid, string path, string type)
        {
            AddOn ds = AddOns.AddOnGetByGuid(addOnGuid, true, false);
            if (ds.tblAddOn.Count == 0 || ds.tblAddOn[0].IsAddOnSDBXNull())
                return null;
            using (AddOnFile file = new AddOnFile(ds.tblAddOn[0].AddOnSDBX))
                return file.GetFile(path, type);
        }
    }
}
