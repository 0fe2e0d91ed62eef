/*
 * Defines an abstract vocabulary whose subclasses decide how names, namespaces, prefixes, content
 * strings and attribute strings are stored. The base class holds two pieces of state: a flag set
 * through SetInitialReadOnlyVocabulary and read back by HasInitialVocabulary, and an optional
 * external vocabulary URI. Whether that URI is present is the only thing that drives
 * HasExternalVocabulary.
 */
namespace Sysalin.FastInfoset
{
    public abstract class Vocabulary
    {
        /// <summary>
        /// Category numbers run from 0 to 11, one per kind of vocabulary entry; nothing in this
        /// class reads them itself.
        /// </summary>
        internal static int RESTRICTED_ALPHABET = 0;
        internal static int ENCODING_ALGORITHM = 1;
        internal static int PREFIX = 2;
        internal static int NAMESPACE_NAME = 3;
        internal static int LOCAL_NAME = 4;
        internal static int OTHER_NCNAME = 5;
        internal static int OTHER_URI = 6;
        internal static int ATTRIBUTE_VALUE = 7;
        internal static int OTHER_STRING = 8;
        internal static int CHARACTER_CONTENT_CHUNK = 9;
        internal static int ELEMENT_NAME = 10;
        internal static int ATTRIBUTE_NAME = 11;

        internal bool _hasInitialReadOnlyVocabulary;
        internal string _referencedVocabularyURI;


        public abstract void AddAttributeName(string prefix, string name, string namespaceUri);

        public abstract void AddElementName(string prefix, string name, string namespaceUri);

        public abstract void AddNamespace(string namespaceUri);

        public abstract void AddPrefix(string prefix);

        public abstract void AddLocalName(string name);

        public abstract void AddContentString(string text);

        public abstract void AddAttributeString(string text);

        /// <summary>
        /// Internal, so only this assembly can mark a vocabulary as starting from a read-only
        /// initial set.
        /// </summary>
        internal virtual void SetInitialReadOnlyVocabulary(bool hasInitialReadOnlyVocabulary)
        {
            _hasInitialReadOnlyVocabulary = hasInitialReadOnlyVocabulary;
        }

        public virtual bool HasInitialVocabulary
        {
            get { return _hasInitialReadOnlyVocabulary; }
        }

        public virtual bool HasExternalVocabulary
        {
            // Only null counts as absent, so an empty URI still reports an external vocabulary.
            get { return null != _referencedVocabularyURI; }
        }

        public virtual string ExternalVocabularyURI
        {
            get { return _referencedVocabularyURI; }
            set { _referencedVocabularyURI = value; }
        }
    }
}
