/*
 * Keeps the writer's tables, mapping each string or name already written to the index the reader
 * will give it, so later occurrences can be sent as indexes. Each public Add method wraps its
 * entry in a delegate that Initial records, runs once on this vocabulary and keeps for replay.
 * ReadOnlyVocabulary replays the list on a new, empty vocabulary, and Clear replays it on this one
 * after emptying every table. The delegates work on whichever vocabulary they are given and call
 * the maps directly, so replaying never appends to _initial again.
 */
namespace Sysalin.FastInfoset
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The tables a writer keeps to refer back to what it already wrote (X.891 clause 8), with
    /// the indexes the reader gives the same entries. Entries added through the Vocabulary methods
    /// form the initial vocabulary: the writer sends it at the start of each document
    /// (ReadOnlyVocabulary) and Clear keeps it.
    /// </summary>
    public class WriterVocabulary : Vocabulary
    {
        internal StringIntMap restrictedAlphabet = new StringIntMap();
        internal StringIntMap encodingAlgorithm = new StringIntMap();
        internal StringIntMap prefix = new StringIntMap(EncodingConstants.XML_NAMESPACE_PREFIX);
        internal StringIntMap namespaceUri = new StringIntMap(EncodingConstants.XML_NAMESPACE_NAME);
        internal StringIntMap localName = new StringIntMap();
        internal StringIntMap otherNCName = new StringIntMap();
        internal StringIntMap otherURI = new StringIntMap();
        internal CharArrayIntMap attributeValue = new CharArrayIntMap();
        internal CharArrayIntMap characterContentChunk = new CharArrayIntMap();
        internal CharArrayIntMap otherString = new CharArrayIntMap();
        internal LocalNameQualifiedNamesMap elementName = new LocalNameQualifiedNamesMap();
        internal LocalNameQualifiedNamesMap attributeName = new LocalNameQualifiedNamesMap();
        internal EphemeralQNamePool _qnamePool = new EphemeralQNamePool();

        /// <summary>
        /// Kept in call order and replayed in that order by Clear and ReadOnlyVocabulary, so
        /// entries reach the maps in the same sequence each time.
        /// </summary>
        readonly List<Action<WriterVocabulary>> _initial = new List<Action<WriterVocabulary>>();

        public override void AddAttributeName(string prefix, string name, string namespaceUri)
        {
            Initial(v => v.AddName(v.attributeName, prefix, name, namespaceUri));
        }

        public override void AddElementName(string prefix, string name, string namespaceUri)
        {
            Initial(v => v.AddName(v.elementName, prefix, name, namespaceUri));
        }

        public override void AddNamespace(string namespaceUri)
        {
            Initial(v => v.namespaceUri.obtainIndex(namespaceUri));
        }

        public override void AddPrefix(string prefix)
        {
            Initial(v => v.prefix.obtainIndex(prefix));
        }

        public override void AddLocalName(string name)
        {
            Initial(v => v.localName.obtainIndex(name));
        }

        public override void AddContentString(string text)
        {
            Initial(v => v.characterContentChunk.obtainIndex(text));
        }

        public override void AddAttributeString(string text)
        {
            Initial(v => v.attributeValue.obtainIndex(text));
        }

        /// <summary>
        /// The initial vocabulary alone, as the writer sends it.
        /// </summary>
        internal WriterVocabulary ReadOnlyVocabulary
        {
            get
            {
                WriterVocabulary v = new WriterVocabulary();
                foreach (Action<WriterVocabulary> add in _initial)
                    add(v);
                // The copy gets only the entries and the referenced vocabulary URI; its own
                // _initial stays empty.
                v._referencedVocabularyURI = _referencedVocabularyURI;
                return v;
            }
        }

        /// <summary>
        /// Empties every table; the initial vocabulary is entered again.
        /// </summary>
        public void Clear()
        {
            restrictedAlphabet.Clear();
            encodingAlgorithm.Clear();
            prefix.Clear();
            namespaceUri.Clear();
            localName.Clear();
            otherNCName.Clear();
            otherURI.Clear();
            attributeValue.Clear();
            characterContentChunk.Clear();
            otherString.Clear();
            elementName.Clear();
            attributeName.Clear();
            _qnamePool.Clear();
            foreach (Action<WriterVocabulary> add in _initial)
                add(this);
        }

        void Initial(Action<WriterVocabulary> add)
        {
            _initial.Add(add);
            SetInitialReadOnlyVocabulary(true);
            add(this);
        }

        void AddName(LocalNameQualifiedNamesMap table, string prefix, string name, string namespaceUri)
        {
            // Prefix and namespace count only for a qualified name. A prefix with no namespace is
            // neither entered in the prefix map nor kept on the QualifiedName.
            bool qualified = !String.IsNullOrEmpty(namespaceUri);
            if (qualified)
            {
                this.namespaceUri.obtainIndex(namespaceUri);
                if (!String.IsNullOrEmpty(prefix))
                    this.prefix.obtainIndex(prefix);
            }
            localName.obtainIndex(name);
            QualifiedName q = table.obtainEntry(localName.Get(name), name, qualified ? namespaceUri : "", qualified ? prefix : "", _qnamePool);
            // Only an entry whose index is still negative, one obtainEntry has not numbered
            // before, gets its table index and its namespace and prefix indexes. An existing entry
            // is left as it was.
            if (q.index < 0)
            {
                q.index = table.getNextIndex();
                q.namespaceUriIndex = this.namespaceUri.Get(q.namespaceUri);
                q.prefixIndex = String.IsNullOrEmpty(q.prefix) ? -1 : this.prefix.Get(q.prefix);
                // A namespace index of 0 or less becomes -1, the same marker ReaderVocabulary.Name
                // uses for no namespace.
                if (q.namespaceUriIndex <= 0)
                    q.namespaceUriIndex = -1;
            }
        }
    }
}
