/*
 * Builds an add-on package in memory and then wraps it as the single part of a new package file.
 * Each added file becomes a compressed part of the in-memory package and is listed in Manifest.
 * Save writes the serialized manifest as one more part and closes the in-memory package so its
 * bytes are complete. It then writes those bytes uncompressed as the add-on part of the output
 * file. AddFile must come before Save, since Save leaves the in-memory package closed and null.
 * Dispose releases the memory stream whether or not Save ran.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using CalbeLorAdmin.ManifestSchema;

namespace CalbeLorAdmin.Packager
{
    /// <summary>
    /// Writes a package file holding one add-on: AddFile puts each file into the add-on and lists
    /// it in Manifest, and Save writes the manifest, then the add-on into the package file.
    /// </summary>
    public sealed class PackageFileWriter : IDisposable
    {
        private readonly string _outFile;
        private readonly string _component;
        private readonly string _addOn;
        /// <summary>
        /// Holds the add-on package's bytes until Save copies them out. The writer owns this stream
        /// and disposes it.
        /// </summary>
        private readonly MemoryStream _addOnStream = new MemoryStream();
        /// <summary>
        /// Null after Save or Dispose.
        /// </summary>
        private Package _addOnPackage;

        private PackageFileWriter(string outFile, string component, string addOn)
        {
            _outFile = outFile;
            _component = component;
            _addOn = addOn;
            // FileMode.Create starts an empty package in the memory stream.
            _addOnPackage = Package.Open(_addOnStream, FileMode.Create, FileAccess.ReadWrite);
            // The manifest starts with no files; its Files list is created by the first AddFile.
            Manifest = new Manifest();
        }

        /// <summary>A writer for outFile, its add-on stored under component and addOn.</summary>
        public static PackageFileWriter Create(string outFile, string component, string addOn)
        {
            return new PackageFileWriter(outFile, component, addOn);
        }

        public Manifest Manifest { get; private set; }

        /// <summary>Adds data as a file of that type named name.</summary>
        public void AddFile(FileType type, string name, byte[] data)
        {
            AddFile(new ManifestSchema.File { Path = name, Type = type }, data);
        }

        /// <summary>Adds the file at sourcePath under file's Path and Type.</summary>
        public void AddFile(ManifestSchema.File file, string sourcePath)
        {
            // The whole source file is read into memory, so a missing file throws before anything
            // is added.
            AddFile(file, System.IO.File.ReadAllBytes(sourcePath));
        }

        private void AddFile(ManifestSchema.File file, byte[] data)
        {
            // The part URI comes from the file's path and type. Adding the same path and type
            // twice makes CreatePart throw, and because that happens before the manifest entry,
            // Manifest stays in step with the parts.
            WritePart(PackageParts.FileUri(file.Path, file.Type.ToString()), data);
            // Files is created only when needed, so a manifest with no files keeps it null.
            if (Manifest.Files == null)
                Manifest.Files = new List<ManifestSchema.File>();
            Manifest.Files.Add(file);
        }

        private void WritePart(Uri uri, byte[] data)
        {
            // Added files are compressed inside the add-on package.
            PackagePart part = _addOnPackage.CreatePart(uri, PackageParts.FileContentType, CompressionOption.Normal);
            using (Stream s = part.GetStream(FileMode.Create, FileAccess.Write))
            {
                s.Write(data, 0, data.Length);
            }
        }

        public void Save()
        {
            using (MemoryStream manifest = new MemoryStream())
            {
                // The manifest is serialized only now, so it lists every file added before Save.
                SchemaTools.SerializeManifest(Manifest, manifest);
                WritePart(PackageParts.FileUri(AddOnPackager.AddOnFile.C_MANIFEST_NAME, FileType.Manifest.ToString()), manifest.ToArray());
            }
            // Closing writes the package's structure into _addOnStream, which holds a complete
            // package only after this.
            _addOnPackage.Close();
            _addOnPackage = null;

            byte[] addOn = _addOnStream.ToArray();
            using (Package package = Package.Open(_outFile, FileMode.Create, FileAccess.ReadWrite))
            {
                // The add-on is stored uncompressed in the outer file. FileMode.Create overwrites
                // any existing outFile.
                PackagePart part = package.CreatePart(PackageParts.AddOnUri(_component, _addOn), PackageParts.AddOnContentType, CompressionOption.NotCompressed);
                using (Stream s = part.GetStream(FileMode.Create, FileAccess.Write))
                {
                    s.Write(addOn, 0, addOn.Length);
                }
            }
        }

        public void Dispose()
        {
            if (_addOnPackage != null)
                _addOnPackage.Close();
            _addOnPackage = null;
            // The memory stream is disposed here even after Save, since Save leaves it open.
            _addOnStream.Dispose();
        }
    }
}
