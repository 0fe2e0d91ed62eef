using System;
using System.IO;
using System.IO.Packaging;
using CalbeLorAdmin.ManifestSchema;
using CalbeLorAdmin.Packager;

namespace CalbeLorAdmin.AddOnPackager
{
    /// <summary>An add-on read from its bytes: its manifest and the files it carries.</summary>
    public sealed partial class AddOnFile : IDisposable
    {
        /// <summary>The manifest's name among the add-on's files, under the type Manifest.</summary>
        public const string C_MANIFEST_NAME = "Manifest.xml";

        private readonly Stream _stream;
        private Package _package;

        public AddOnFile(Stream stream)
        {
            _stream = stream;
            _package = Package.Open(stream, FileMode.Open, FileAccess.Read);
            using (Stream s = GetFileStream(C_MANIFEST_NAME, FileType.Manifest.ToString()))
            {
                Manifest = SchemaTools.DeserializeManifest(s);
            }
        }

        public Manifest Manifest { get; private set; }

        /// <summary>Reads the file stored under path and type (the FileType's name).</summary>
        public Stream GetFileStream(string path, string type)
        {
            return _package.GetPart(PackageParts.FileUri(path, type)).GetStream(FileMode.Open, FileAccess.Read);
        }

        public void Dispose()
        {
            if (_package != null)
                _package.Close();
            _package = null;
            _stream.Dispose();
        }
    }
}
