/*
 * Reads an outer package whose add-on parts each hold a whole inner add-on package, addressed by
 * component and add-on name through PackageParts. PackageFile finds the add-on parts by content
 * type and copies a part's bytes into memory. AddOnPackager.AddOnFile can then read the inner
 * package and its manifest from that copy. PackageAddOn wraps the open, copy and close steps for
 * callers that hold only a path. A PackageFile must be disposed to close its package.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using CalbeLorAdmin.ManifestSchema;

namespace CalbeLorAdmin.Packager
{
    /// <summary>Reads a package file: its components and the manifests of their add-ons.</summary>
    public sealed partial class PackageFile : IDisposable
    {
        private Package _package;

        private PackageFile(Package package)
        {
            _package = package;
        }

        public static PackageFile Open(string path)
        {
            // FileShare.Read lets other readers open the same file while it is open here.
            return new PackageFile(Package.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read));
        }

        private IEnumerable<PackagePart> AddOnParts()
        {
            // Only parts with the add-on content type count; anything else in the package is
            // ignored.
            return _package.GetParts().Where(p => p.ContentType == PackageParts.AddOnContentType);
        }

        /// <summary>The components the package holds, in the order their first add-on lies in it.</summary>
        public string[] GetComponents()
        {
            // The first URI segment is the component. Distinct keeps first occurrences, so parts
            // A/x, B/y and A/z yield A, B.
            return AddOnParts().Select(p => PackageParts.AddOnSegments(p.Uri)[0]).Distinct().ToArray();
        }

        /// <summary>The manifest of each add-on of component, keyed by the add-on's name.</summary>
        public Dictionary<string, Manifest> GetAddOnFileList(string component, UnpackBehaviour behaviour)
        {
            var list = new Dictionary<string, Manifest>();
            foreach (PackagePart part in AddOnParts())
            {
                string[] segments = PackageParts.AddOnSegments(part.Uri);
                // Every add-on part is scanned, and those of other components are skipped.
                if (segments[0] != component)
                    continue;
                // Each add-on is copied out and opened from memory just to read its manifest, then
                // disposed.
                using (var addOn = new AddOnPackager.AddOnFile(new MemoryStream(GetAddOnBytes(component, segments[1]))))
                {
                    list.Add(segments[1], addOn.Manifest);
                }
            }
            return list;
        }

        internal byte[] GetAddOnBytes(string component, string addOn)
        {
            // GetPart throws when the package has no part at that URI, so an unknown component or
            // add-on fails here.
            PackagePart part = _package.GetPart(PackageParts.AddOnUri(component, addOn));
            using (Stream s = part.GetStream(FileMode.Open, FileAccess.Read))
            using (MemoryStream ms = new MemoryStream())
            {
                // The whole part is copied so the bytes remain usable after the package closes.
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public void Dispose()
        {
            // Setting _package to null makes a second Dispose a no-op.
            if (_package != null)
                _package.Close();
            _package = null;
        }
    }

    /// <summary>One add-on of a package file, by component and add-on name.</summary>
    public static partial class PackageAddOn
    {
        public static byte[] GetAddOnByteArray(string path, string component, string addOn)
        {
            // The package is closed as soon as the bytes are read.
            using (PackageFile package = PackageFile.Open(path))
            {
                return package.GetAddOnBytes(component, addOn);
            }
        }

        public static AddOnPackager.AddOnFile Open(string path, string component, string addOn, UnpackBehaviour behaviour)
        {
            // The add-on is opened from an in-memory copy, so the package file is not held open
            // while the add-on is used.
            return new AddOnPackager.AddOnFile(new MemoryStream(GetAddOnByteArray(path, component, addOn)));
        }
    }
}
