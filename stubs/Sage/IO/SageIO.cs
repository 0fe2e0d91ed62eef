// Stand-in for the accounting host's storage layer (Sage.IO): files and folders addressed by Uri,
// kept on this machine's file system (file:// Uris).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Sage.IO
{
    public class SageIOFileInfo
    {
        public Uri Uri { get; set; }
    }

    public static class SageIOContainerType
    {
        public enum ContainerTypeEnum
        {
            Local,
            RemoteTCP
        }

        /// <summary>Where the storage calls go; both reach the local file system here.</summary>
        public static ContainerTypeEnum ContainerType { get; set; }
    }

    public sealed class SageIOFileAccess
    {
        public bool Exists(Uri uri)
        {
            return System.IO.File.Exists(uri.LocalPath);
        }

        public void Delete(Uri uri)
        {
            System.IO.File.Delete(uri.LocalPath);
        }

        /// <summary>Copies a file; like Put, the destination's folder is made where it is missing.</summary>
        public void Copy(Uri source, Uri destination)
        {
            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(destination.LocalPath));
            System.IO.File.Copy(source.LocalPath, destination.LocalPath, true);
        }

        /// <summary>Stores the local file <paramref name="source"/> at the place <paramref name="destination"/> names.</summary>
        public void Put(Uri source, SageIOFileInfo destination)
        {
            string dir = Path.GetDirectoryName(destination.Uri.LocalPath);
            if (!string.IsNullOrEmpty(dir))
                System.IO.Directory.CreateDirectory(dir);
            System.IO.File.Copy(source.LocalPath, destination.Uri.LocalPath, true);
        }
    }

    public sealed class SageIODirectoryAccess
    {
        public bool Exists(Uri uri)
        {
            return System.IO.Directory.Exists(uri.LocalPath);
        }

        public void Create(Uri uri)
        {
            System.IO.Directory.CreateDirectory(uri.LocalPath);
        }

        public void Delete(Uri uri)
        {
            if (System.IO.Directory.Exists(uri.LocalPath))
                System.IO.Directory.Delete(uri.LocalPath, true);
        }

        public IEnumerable<SageIOFileInfo> ListFiles(Uri uri)
        {
            if (!System.IO.Directory.Exists(uri.LocalPath))
                return Enumerable.Empty<SageIOFileInfo>();
            return System.IO.Directory.GetFiles(uri.LocalPath).Select(f => new SageIOFileInfo { Uri = new Uri(f) }).ToList();
        }
    }

    public static class SageIOFactory
    {
        public static readonly SageIOFileAccess File = new SageIOFileAccess();

        public static readonly SageIODirectoryAccess Directory = new SageIODirectoryAccess();
    }
}

namespace Sage.Accounting.Common
{
    /// <summary>The accounting layer's entry to the same storage (Sage.IO).</summary>
    public static class SageIOAccessFactory
    {
        public static readonly Sage.IO.SageIOFileAccess File = Sage.IO.SageIOFactory.File;

        public static readonly Sage.IO.SageIODirectoryAccess Directory = Sage.IO.SageIOFactory.Directory;
    }
}
