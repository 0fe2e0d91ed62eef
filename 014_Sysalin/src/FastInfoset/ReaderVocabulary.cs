/*
 * Holds the tables a reader fills as it decodes, plus a way to preload them. Each public Add
 * method records its entry in a lazily created SchemaVocabulary and also enters it in the live
 * tables at once. Clear empties all tables and the QualifiedName pool, then copies the recorded
 * entries back, so each use starts from the same preloaded state. Element and attribute names are
 * built by Name, which reuses or adds the namespace, prefix and local-name entries they point to.
 */
namespace Sysalin.FastInfoset
{
    using System;

    /// <summary>
    /// The tables a reader builds while it decodes (X.891 clause 8). Entries added through the
    /// Vocabulary methods form an initial vocabulary that Clear keeps.
    /// </summary>
    public class ReaderVocabulary : Vocabulary
    {
        internal CharArrayArray restrictedAlphabet = new CharArrayArray();
        internal StringArray encodingAlgorithm = new StringArray();
        internal PrefixArray prefix = new PrefixArray();
        internal StringArray namespaceUri = new StringArray();
        internal StringArray localName = new StringArray();
        internal StringArray otherNCName = new StringArray();
        internal StringArray otherURI = new StringArray();
        internal StringArray attributeValue = new StringArray();
        internal ContiguousCharArrayArray characterContentChunk = new ContiguousCharArrayArray();
        internal CharArrayArray otherString = new CharArrayArray();
        internal QualifiedNameArray elementName = new QualifiedNameArray();
        internal QualifiedNameArray attributeName = new QualifiedNameArray();
        /// <summary>
        /// Every QualifiedName made by Name is taken from this pool, and Clear empties the pool
        /// together with the tables.
        /// </summary>
        internal EphemeralQNamePool _qnamePool = new EphemeralQNamePool();

        /// <summary>
        /// The initial entries, replayed by Clear; null while there are none.
        /// </summary>
        SchemaVocabulary _initial;

        public override void AddAttributeName(string prefix, string name, string namespaceUri)
        {
            Initial.AddAttributeName(prefix, name, namespaceUri);
            attributeName.Add(Name(prefix, name, namespaceUri, true));
        }

        public override void AddElementName(string prefix, string name, string namespaceUri)
        {
            Initial.AddElementName(prefix, name, namespaceUri);
            elementName.Add(Name(prefix, name, namespaceUri, false));
        }

        public override void AddNamespace(string namespaceUri)
        {
            Initial.AddNamespace(namespaceUri);
            this.namespaceUri.Add(namespaceUri);
        }

        public override void AddPrefix(string prefix)
        {
            Initial.AddPrefix(prefix);
            this.prefix.Add(prefix);
        }

        public override void AddLocalName(string name)
        {
            Initial.AddLocalName(name);
            localName.Add(name);
        }

        public override void AddContentString(string text)
        {
            Initial.AddContentString(text);
            characterContentChunk.Add(text.ToCharArray(), text.Length);
        }

        public override void AddAttributeString(string text)
        {
            Initial.AddAttributeString(text);
            attributeValue.Add(text);
        }

        /// <summary>
        /// Empties every table; an initial vocabulary is entered again.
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
            if (_initial != null)
            {
                // _initial is detached before CopyTo, so any entry that comes back through the Add
                // methods is recorded into a fresh SchemaVocabulary by Initial, not into the one
                // being copied.
                SchemaVocabulary initial = _initial;
                _initial = null;
                initial.CopyTo(this);
            }
        }

        SchemaVocabulary Initial
        {
            get
            {
                // Created on the first Add call, which also calls
                // SetInitialReadOnlyVocabulary(true). Before that, _initial stays null and Clear
                // leaves every table empty.
                if (_initial == null)
                {
                    _initial = new SchemaVocabulary();
                    SetInitialReadOnlyVocabulary(true);
                }
                return _initial;
            }
        }

        /// <summary>
        /// A name of the tables, entering its parts that are not there yet.
        /// </summary>
        QualifiedName Name(string prefix, string name, string namespaceUri, bool isAttribute)
        {
            int pi = -1, ni = -1;
            // A prefix is looked up only under a non-empty namespace. With a null or empty
            // namespace the prefix is dropped and both indexes stay -1, which Init receives along
            // with empty strings.
            if (!String.IsNullOrEmpty(namespaceUri))
            {
                // The search stops at _size because the backing array can be longer than its
                // filled part.
                ni = Array.IndexOf(this.namespaceUri._array, namespaceUri, 0, this.namespaceUri._size);
                // Namespace and prefix indexes are one-based: with namespaces ["a", "b"], "b" is
                // found at 1 and gets 2. A new entry takes Add's result, which is used here as
                // that same one-based position.
                ni = (ni < 0 ? this.namespaceUri.Add(namespaceUri) : ni + 1);
                if (!String.IsNullOrEmpty(prefix))
                {
                    pi = Array.IndexOf(this.prefix._array, prefix, 0, this.prefix._size);
                    pi = (pi < 0 ? this.prefix.Add(prefix) : pi + 1);
                }
            }
            // Local names stay zero-based: "x" found at 0 keeps 0, and a new name takes Add's
            // result minus one.
            int li = Array.IndexOf(localName._array, name, 0, localName._size);
            if (li < 0)
                li = localName.Add(name) - 1;
            QualifiedName q = _qnamePool.Take();
            q.Init(pi < 0 ? "" : prefix, ni < 0 ? "" : namespaceUri, name, pi, ni, li, null);
            if (isAttribute)
                q.createAttributeValues(256);
            return q;
        }
    }
}
