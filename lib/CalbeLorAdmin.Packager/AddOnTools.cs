using System.IO;
using CalbeLorAdmin.ManifestSchema;

namespace CalbeLorAdmin.AddOnPackager
{
    public static class AddOnTools
    {
        /// <summary>The manifest held in a manifest file's bytes (as stored with an installed add-on).</summary>
        public static Manifest GetManifestFromBinary(byte[] manifest)
        {
            using (MemoryStream ms = new MemoryStream(manifest))
                return SchemaTools.DeserializeManifest(ms);
        }
    }
}
