/*
 * Lets an add-on be read from a package held in a stream rather than at a file path. The package
 * is opened read-only and closed once the add-on's bytes are copied out.
 */
using System.IO;
using System.IO.Packaging;

namespace CalbeLorAdmin.Packager
{
    public static partial class PackageAddOn
    {
        /// <summary>The bytes of one add-on of the package read from <paramref name="stream"/>.</summary>
        public static byte[] GetAddOnByteArray(Stream stream, string component, string addOn)
        {
            using (PackageFile package = PackageFile.Open(stream))
            {
                return package.GetAddOnBytes(component, addOn);
            }
        }
    }

    public sealed partial class PackageFile
    {
        internal static PackageFile Open(Stream stream)
        {
            // FileMode.Open with read access requires stream to hold an existing package.
            return new PackageFile(Package.Open(stream, FileMode.Open, FileAccess.Read));
        }
    }
}
