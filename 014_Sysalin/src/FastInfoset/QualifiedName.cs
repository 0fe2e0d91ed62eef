namespace Sysalin.FastInfoset
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// A name of an element or attribute (X.891 clause 7.4 name surrogates). The reader's indexes
    /// are its table indexes plus one, so 0 stands for "no prefix" or "no namespace" and the
    /// in-scope check of the prefix table can index by them; the writer keeps the raw indexes it
    /// writes, -1 for none.
    /// </summary>
    internal class QualifiedName
    {
        public string prefix;
        public string namespaceUri;
        public string localName;
        public string qName;
        public int index = -1;
        public int prefixIndex;
        public int namespaceUriIndex;
        public int localNameIndex;
        public int attributeId;
        public int attributeHash;

        public QualifiedName()
        {
            prefix = namespaceUri = localName = String.Empty;
        }

        /// <summary>
        /// Takes prefix, namespace name and local name in that order.
        /// </summary>
        public QualifiedName(string prefix, string namespaceUri, string localName)
        {
            Init(prefix, namespaceUri, localName);
        }

        public QualifiedName(string prefix, string namespaceUri, string localName, string qName)
        {
            Init(prefix, namespaceUri, localName);
            this.qName = qName;
        }

        public void Init(string prefix, string namespaceUri, string localName)
        {
            this.prefix = prefix ?? String.Empty;
            this.namespaceUri = namespaceUri ?? String.Empty;
            this.localName = localName ?? String.Empty;
            qName = null;
            index = -1;
            prefixIndex = namespaceUriIndex = localNameIndex = 0;
        }

        /// <summary>
        /// Reader form: the table indexes are stored plus one (see the class remarks).
        /// </summary>
        public void Init(string prefix, string namespaceUri, string localName, int prefixIndex, int namespaceUriIndex, int localNameIndex, XmlNameTable nameTable)
        {
            Init(nameTable != null && prefix != null ? nameTable.Add(prefix) : prefix,
                nameTable != null && namespaceUri != null ? nameTable.Add(namespaceUri) : namespaceUri,
                nameTable != null && localName != null ? nameTable.Add(localName) : localName);
            this.prefixIndex = prefixIndex + 1;
            this.namespaceUriIndex = namespaceUriIndex + 1;
            this.localNameIndex = localNameIndex;
        }

        public void Init(string prefix, string namespaceUri, string localName, string qName, int index, int prefixIndex, int namespaceUriIndex, int localNameIndex)
        {
            Init(prefix, namespaceUri, localName);
            this.qName = qName;
            this.index = index;
            this.prefixIndex = prefixIndex + 1;
            this.namespaceUriIndex = namespaceUriIndex + 1;
            this.localNameIndex = localNameIndex;
        }

        /// <summary>
        /// Prepares the name for the duplicate attribute check: the hash picks one of size
        /// buckets, the id tells names apart by local name and namespace.
        /// </summary>
        public void createAttributeValues(int size)
        {
            attributeId = localNameIndex | (namespaceUriIndex << 20);
            attributeHash = localNameIndex % size;
        }

        public string getQNameString(XmlNameTable nameTable)
        {
            if (qName == null)
            {
                qName = prefix.Length == 0 ? localName : prefix + ":" + localName;
                if (nameTable != null)
                    qName = nameTable.Add(qName);
            }
            return qName;
        }

        public string getLocalname(XmlNameTable nameTable)
        {
            return nameTable != null ? nameTable.Add(localName) : localName;
        }

        public string getNamespace(XmlNameTable nameTable)
        {
            return nameTable != null ? nameTable.Add(namespaceUri) : namespaceUri;
        }

        public override string ToString()
        {
            return getQNameString(null);
        }
    }

    /// <summary>
    /// The reader's element and attribute name tables, indexed from 0 in the order names were
    /// added.
    /// </summary>
    internal class QualifiedNameArray
    {
        public QualifiedName[] _array = new QualifiedName[16];
        public int _size;

        public int Add(QualifiedName name)
        {
            if (_size == _array.Length)
                Array.Resize(ref _array, _size * 2);
            _array[_size++] = name;
            return _size;
        }

        public void Clear()
        {
            Array.Clear(_array, 0, _size);
            _size = 0;
        }
    }

    /// <summary>
    /// Recycles QualifiedName objects between documents: Take hands out the next one, Clear makes
    /// them all available again.
    /// </summary>
    internal class EphemeralQNamePool
    {
        readonly List<QualifiedName> _names = new List<QualifiedName>();
        int _next;

        public QualifiedName Take()
        {
            if (_next == _names.Count)
                _names.Add(new QualifiedName());
            QualifiedName q = _names[_next++];
            q.Init(String.Empty, String.Empty, String.Empty);
            return q;
        }

        public QualifiedName Take(string prefix, string namespaceUri, string localName, int prefixIndex, int namespaceUriIndex, int localNameIndex, XmlNameTable nameTable)
        {
            QualifiedName q = Take();
            q.Init(prefix, namespaceUri, localName, prefixIndex, namespaceUriIndex, localNameIndex, nameTable);
            return q;
        }

        public QualifiedName Take(string prefix, string namespaceUri, string localName, string qName, int index, int prefixIndex, int namespaceUriIndex, int localNameIndex)
        {
            QualifiedName q = Take();
            q.Init(prefix, namespaceUri, localName, qName, index, prefixIndex, namespaceUriIndex, localNameIndex);
            return q;
        }

        /// <summary>
        /// Writer form: a name with raw indexes, -1 where a part is not indexed.
        /// </summary>
        public QualifiedName Take(string prefix, string namespaceUri, string localName, int localNameIndex)
        {
            QualifiedName q = Take();
            q.Init(prefix, namespaceUri, localName);
            q.prefixIndex = q.namespaceUriIndex = -1;
            q.localNameIndex = localNameIndex;
            return q;
        }

        public void Clear()
        {
            _next = 0;
        }
    }
}
