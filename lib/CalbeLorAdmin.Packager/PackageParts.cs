using System;
using System.IO.Packaging;

namespace CalbeLorAdmin.Packager
{
    /// <summary>
    /// Where things lie in a package. The package file holds each add-on as the part
    /// /{component}/{add-on}; an add-on is itself a package holding each file as /{type}/{path},
    /// the manifest among them as /Manifest/Manifest.xml.
    /// </summary>
    internal static class PackageParts
    {
        internal const string AddOnContentType = "application/vnd.calbelor.addon";
        internal const string FileContentType = "application/octet-stream";

        internal static Uri AddOnUri(string component, string addOn)
        {
            return PackUriHelper.CreatePartUri(new Uri(Uri.EscapeDataString(component) + "/" + Uri.EscapeDataString(addOn), UriKind.Relative));
        }

        internal static Uri FileUri(string path, string type)
        {
            return PackUriHelper.CreatePartUri(new Uri(type + "/" + path.Replace('\\', '/'), UriKind.Relative));
        }

        /// <summary>The unescaped segments of an add-on part's name: component, then add-on.</summary>
        internal static string[] AddOnSegments(Uri partUri)
        {
            string[] segments = partUri.OriginalString.TrimStart('/').Split('/');
            for (int i = 0; i < segments.Length; i++)
                segments[i] = Uri.UnescapeDataString(segments[i]);
            return segments;
        }
    }
}
