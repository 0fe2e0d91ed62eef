// Stand-in for the accounting host's object store builder (Sage.ObjectStore.Builder): an object store extension
// is an XML document of object definitions; merging two adds the second's definitions the first lacks (by name).
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Sage.ObjectStore.Builder
{
    public class ObjectStore
    {
        internal ObjectStore(XDocument document)
        {
            Document = document;
        }

        public XDocument Document { get; private set; }
    }

    public static class ObjectStoreSerialize
    {
        public static ObjectStore Load(string path)
        {
            return new ObjectStore(XDocument.Load(path));
        }

        public static void Save(string path, ObjectStore objectStore)
        {
            objectStore.Document.Save(path);
        }

        /// <summary>Throws where the stream does not hold an object store.</summary>
        public static void Validate(Stream stream)
        {
            XDocument.Load(stream);
        }
    }

    public sealed class ObjectStoreMerge
    {
        private ObjectStoreMerge()
        {
        }

        public static ObjectStoreMerge CreateNew()
        {
            return new ObjectStoreMerge();
        }

        public ObjectStore Merge(ObjectStore first, ObjectStore second)
        {
            XDocument merged = new XDocument(first.Document);
            XElement root = merged.Root;
            foreach (XElement element in second.Document.Root.Elements())
            {
                string name = (string)element.Attribute("Name");
                bool present = name != null && root.Elements(element.Name).Any(e => (string)e.Attribute("Name") == name);
                if (!present)
                    root.Add(new XElement(element));
            }
            return new ObjectStore(merged);
        }
    }
}
