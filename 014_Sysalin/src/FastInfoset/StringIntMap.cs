namespace Sysalin.FastInfoset
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// A writer string table (X.891 clause 8): maps each string to the index the reader gives it.
    /// obtainIndex returns the index of a known string, or adds the string and returns -1, and
    /// lastAssignedIndex then holds the new index. Built-in entries (the "xml" prefix, the XML
    /// namespace) take the first indexes and are not part of ToArray.
    /// </summary>
    internal class StringIntMap
    {
        readonly Dictionary<string, int> _map = new Dictionary<string, int>();
        readonly List<string> _items = new List<string>();
        readonly string[] _builtIn;
        public int _size;
        public int lastAssignedIndex = -1;

        public StringIntMap(params string[] builtIn)
        {
            _builtIn = builtIn;
            Clear();
        }

        public int obtainIndex(string s)
        {
            int index;
            if (_map.TryGetValue(s, out index))
                return index;
            lastAssignedIndex = _size++;
            _map[s] = lastAssignedIndex;
            _items.Add(s);
            return -1;
        }

        public int Get(string s)
        {
            int index;
            return s != null && _map.TryGetValue(s, out index) ? index : -1;
        }

        public int size()
        {
            return _size;
        }

        public string[] ToArray()
        {
            return _items.GetRange(_builtIn.Length, _items.Count - _builtIn.Length).ToArray();
        }

        public void Clear()
        {
            _map.Clear();
            _items.Clear();
            _size = 0;
            lastAssignedIndex = -1;
            foreach (string s in _builtIn)
                obtainIndex(s);
        }
    }

    /// <summary>
    /// A writer table of character strings (attribute values, character content chunks, other
    /// strings). Values are keyed by the text the reader will hold for them, so a number or date
    /// written once as characters is found again. obtainIndex and get work as in StringIntMap.
    /// </summary>
    internal class CharArrayIntMap
    {
        readonly Dictionary<string, int> _map = new Dictionary<string, int>();
        readonly List<string> _items = new List<string>();
        public int _size;

        public int obtainIndex(string s)
        {
            int index;
            if (_map.TryGetValue(s, out index))
                return index;
            _map[s] = _size++;
            _items.Add(s);
            return -1;
        }

        public int obtainIndex(char[] ch, int start, int length, bool clone)
        {
            return obtainIndex(new string(ch, start, length));
        }

        public int obtainIndex(byte[] b, int start, int length, bool clone)
        {
            return obtainIndex(Latin1(b, start, length));
        }

        public int obtainIndex(long value)
        {
            return obtainIndex(XmlConvert.ToString(value));
        }

        public int obtainIndex(double value)
        {
            return obtainIndex(XmlConvert.ToString(value));
        }

        public int obtainIndex(decimal value)
        {
            return obtainIndex(XmlConvert.ToString(value));
        }

        public int obtainIndex(DateTime value)
        {
            return obtainIndex(DateKey(value));
        }

        public int get(string s)
        {
            int index;
            return _map.TryGetValue(s, out index) ? index : -1;
        }

        public int get(char[] ch, int start, int length)
        {
            return get(new string(ch, start, length));
        }

        public int get(byte[] b, int start, int length)
        {
            return get(Latin1(b, start, length));
        }

        public int get(long value)
        {
            return get(XmlConvert.ToString(value));
        }

        public int get(double value)
        {
            return get(XmlConvert.ToString(value));
        }

        public int get(decimal value)
        {
            return get(XmlConvert.ToString(value));
        }

        public int get(DateTime value)
        {
            return get(DateKey(value));
        }

        public string[] ToArray()
        {
            return _items.ToArray();
        }

        public void Clear()
        {
            _map.Clear();
            _items.Clear();
            _size = 0;
        }

        /// <summary>
        /// The date part the writer puts in the table: whole seconds, with "Z" only for UTC
        /// values without a fraction (see encodeDateTimeAsBuiltInRA).
        /// </summary>
        static string DateKey(DateTime value)
        {
            string s = value.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
            return (value.Kind == DateTimeKind.Utc && value.Ticks % TimeSpan.TicksPerSecond == 0) ? s + "Z" : s;
        }

        static string Latin1(byte[] b, int start, int length)
        {
            char[] ch = new char[length];
            for (int i = 0; i < length; i++)
                ch[i] = (char)b[start + i];
            return new string(ch);
        }
    }

    /// <summary>
    /// The writer's element or attribute name table: names are looked up by local-name index,
    /// namespace and prefix. An entry not yet written has index -1 until getNextIndex numbers it
    /// as its literal goes out, in the order the reader adds literal names.
    /// </summary>
    internal class LocalNameQualifiedNamesMap
    {
        readonly Dictionary<int, List<QualifiedName>> _map = new Dictionary<int, List<QualifiedName>>();
        readonly List<QualifiedName> _entries = new List<QualifiedName>();
        int _nextIndex;
        public int _size;

        public QualifiedName obtainEntry(int localNameIndex, string localName, string namespaceUri, string prefix, EphemeralQNamePool pool)
        {
            List<QualifiedName> names;
            if (_map.TryGetValue(localNameIndex, out names))
            {
                foreach (QualifiedName q in names)
                {
                    if (q.namespaceUri == (namespaceUri ?? String.Empty) && q.prefix == (prefix ?? String.Empty))
                        return q;
                }
            }
            return addEntry(localNameIndex, localName, namespaceUri, prefix, pool);
        }

        public QualifiedName addEntry(int localNameIndex, string localName, string namespaceUri, string prefix, EphemeralQNamePool pool)
        {
            QualifiedName q = pool.Take(prefix, namespaceUri, localName, localNameIndex);
            List<QualifiedName> names;
            if (!_map.TryGetValue(localNameIndex, out names))
                _map[localNameIndex] = names = new List<QualifiedName>();
            names.Add(q);
            _entries.Add(q);
            return q;
        }

        public int getNextIndex()
        {
            _size++;
            return _nextIndex++;
        }

        /// <summary>
        /// The numbered entries in index order.
        /// </summary>
        public QualifiedName[] ToArray()
        {
            List<QualifiedName> numbered = _entries.FindAll(q => q.index >= 0);
            numbered.Sort((a, b) => a.index.CompareTo(b.index));
            return numbered.ToArray();
        }

        public void Clear()
        {
            _map.Clear();
            _entries.Clear();
            _nextIndex = 0;
            _size = 0;
        }
    }
}
