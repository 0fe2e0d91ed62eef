namespace Sysalin.FastInfoset
{
    /// <summary>
    /// A vocabulary a document names by URI instead of carrying it (X.891 clause 8.2).
    /// </summary>
    internal class ReferencedVocabulary
    {
        public string URI;
        public Vocabulary Vocabulary;
    }

    /// <summary>
    /// A notation declared in the document type declaration.
    /// </summary>
    internal class Notation
    {
        public readonly string name;
        public readonly string systemIdentifier;
        public readonly string publicIdentifier;

        public Notation(string name, string systemIdentifier, string publicIdentifier)
        {
            this.name = name;
            this.systemIdentifier = systemIdentifier;
            this.publicIdentifier = publicIdentifier;
        }
    }
}
