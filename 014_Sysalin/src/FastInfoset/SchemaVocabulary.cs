/*
 * Collects prefixes, namespace URIs, local names and enumeration values from XML schemas into five
 * sorted lists without repeats, then copies them into writer or reader vocabularies. The schema
 * walk starts at FromSchemaSet, visits every top-level item of every schema, and recurses through
 * types, groups and particles. Along the way, elements and attributes add their names, and
 * enumeration facets of top-level simple types add their values as both content and attribute
 * strings. FromXmlSerialized first infers a schema from an object's Fast Infoset serialization and
 * then walks it. CopyTo replays the lists into any Vocabulary, which is how the Create methods
 * fill a new instance.
 */
using System;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Sysalin.FastInfoset
{
    public class SchemaVocabulary : Vocabulary
    {
		/// <summary>
		/// Prefixes, kept sorted by length and then by String.CompareTo, with no repeats; like the
		/// other four lists it is only changed through Insert.
		/// </summary>
		private List<string> _prefix = new List<string>();
		private List<string> _localName = new List<string>();
		private List<string> _namespaceUri = new List<string>();
		/// <summary>
		/// Content and attribute strings. Unlike the name lists, their Add methods do not filter
		/// out empty strings, so an empty string is stored and sorts first.
		/// </summary>
		private List<string> _contentText = new List<string>();
		private List<string> _attributeText = new List<string>();

        #region Public methods
        public SchemaVocabulary()
        {
        }

		/// <summary>
		/// The prefix, namespace and local name go into three separate lists, so which parts
		/// belonged together is not kept; AddElementName does the same. Names found in schemas
		/// arrive with an empty prefix, which AddPrefix ignores.
		/// </summary>
		public override void AddAttributeName(string prefix, string name, string namespaceUri)
		{
			this.AddPrefix(prefix);
			this.AddNamespace(namespaceUri);
			this.AddLocalName(name);
		}

		public override void AddElementName(string prefix, string name, string namespaceUri)
		{
			this.AddPrefix(prefix);
			this.AddNamespace(namespaceUri);
			this.AddLocalName(name);
		}

		public override void AddNamespace(string namespaceUri)
		{
			if (!string.IsNullOrEmpty(namespaceUri))
				Insert(_namespaceUri, namespaceUri);
		}

		public override void AddPrefix(string prefix)
		{
			if (!string.IsNullOrEmpty(prefix))
				Insert(_prefix, prefix);
		}
		
		public override void AddLocalName(string name)
		{
			if (!string.IsNullOrEmpty(name))
				Insert(_localName, name);
		}

		public override void AddContentString(string text)
		{
			Insert(_contentText, text);
		}

		public override void AddAttributeString(string text)
		{
			Insert(_attributeText, text);
		}

        /// <summary>
        /// The object is serialized into an in-memory Fast Infoset stream, read back, passed to
        /// XmlSchemaInference, and the inferred schema set is walked. Only names and values that
        /// appear in the inferred schema are collected.
        /// </summary>
        public static SchemaVocabulary FromXmlSerialized(object obj)
        {
            MemoryStream ms = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(obj.GetType());

            using (XmlFastInfosetWriter writer = new XmlFastInfosetWriter(ms, false))
            {
                serializer.Serialize(writer, obj);
            }
            ms.Position = 0;

            XmlFastInfosetReader reader = new XmlFastInfosetReader(ms);
            XmlSchemaInference inference = new XmlSchemaInference();
            XmlSchemaSet schemaSet = inference.InferSchema(reader);

            return SchemaVocabulary.FromSchemaSet(schemaSet);
        }

        public static SchemaVocabulary FromSchemaSet(XmlSchemaSet schemaSet)
        {
            SchemaVocabulary vocabulary = new SchemaVocabulary();
            FromSchemaSet(schemaSet, vocabulary);

            return vocabulary;
        }

        public WriterVocabulary CreateWriterVocabulary()
        {
            WriterVocabulary writerVocabulary = new WriterVocabulary();
            CopyTo(writerVocabulary);

            return writerVocabulary;
        }

        public ReaderVocabulary CreateReaderVocabulary()
        {
            ReaderVocabulary readerVocabulary = new ReaderVocabulary();
            CopyTo(readerVocabulary);

            return readerVocabulary;
        }

        /// <summary>
        /// Builds a temporary SchemaVocabulary from the schema set and copies it into a new writer
        /// vocabulary; the temporary instance is not kept.
        /// </summary>
        public static WriterVocabulary CreateWriterVocabulary(XmlSchemaSet schemaSet)
        {
            return FromSchemaSet(schemaSet).CreateWriterVocabulary();
        }

        public static ReaderVocabulary CreateReaderVocabulary(XmlSchemaSet schemaSet)
        {
            return FromSchemaSet(schemaSet).CreateReaderVocabulary();
        }

        /// <summary>
        /// Replays the lists into the target through its Add methods in a fixed order: namespaces,
        /// local names, attribute strings, content strings, then prefixes. Within each list,
        /// entries go in stored order, shortest first, so the target sees the same sequence on
        /// every call; what it keeps is decided by its own Add methods.
        /// </summary>
        public void CopyTo(Vocabulary vocabulary)
        {
			int i;

			for (i = 0; i < this._namespaceUri.Count; i++)
			{
				vocabulary.AddNamespace(this._namespaceUri[i]);
			}

			for (i = 0; i < this._localName.Count; i++)
			{
				vocabulary.AddLocalName(this._localName[i]);
			}

			for (i = 0; i < this._attributeText.Count; i++)
			{
				vocabulary.AddAttributeString(this._attributeText[i]);
			}

			for (i = 0; i < this._contentText.Count; i++)
			{
				vocabulary.AddContentString(this._contentText[i]);
			}

			for (i = 0; i < this._prefix.Count; i++)
			{
				vocabulary.AddPrefix(this._prefix[i]);
			}
        }
        #endregion

        #region Private methods

        private static void FromSchemaSet(XmlSchemaSet schemaSet, Vocabulary vocabulary)
        {
            foreach (XmlSchema schema in schemaSet.Schemas())
            {
                FromSchema(schema, vocabulary);
            }
        }

        private static void FromSchema(XmlSchema schema, Vocabulary vocabulary)
        {
            foreach (XmlSchemaObject schemaObject in schema.Items)
            {
                FromSchemaObject(schemaObject, vocabulary);
            }
        }

        /// <summary>
        /// A global element is a particle and is handled by FromSchemaParticle; named types,
        /// attribute groups and model groups have their own handlers. Anything else, such as a
        /// top-level attribute declaration or an annotation, only writes a debug message and adds
        /// nothing.
        /// </summary>
        private static void FromSchemaObject(XmlSchemaObject schemaObject, Vocabulary vocabulary)
        {
            XmlSchemaParticle particle = schemaObject as XmlSchemaParticle;
            if (particle != null)
            {
                FromSchemaParticle(particle, vocabulary);
                return;
            }

            XmlSchemaType type = schemaObject as XmlSchemaType;
            if (type != null)
            {
                FromSchemaType(type, vocabulary);
                return;
            }

            XmlSchemaAttributeGroup attributeGroup = schemaObject as XmlSchemaAttributeGroup;
            if (attributeGroup != null)
            {
                FromAttributeGroup(attributeGroup, vocabulary);
                return;
            }

            XmlSchemaGroup schemaGroup = schemaObject as XmlSchemaGroup;
            if (schemaGroup != null)
            {
                FromSchemaGroup(schemaGroup, vocabulary);
                return;
            }

            System.Diagnostics.Debug.WriteLine("Unhandled object");
        }

        private static void FromSchemaGroup(XmlSchemaGroup schemaGroup, Vocabulary vocabulary)
        {
            FromSchemaParticle(schemaGroup.Particle, vocabulary);
        }

        private static void FromAttributeGroup(XmlSchemaAttributeGroup attributeGroup, Vocabulary vocabulary)
        {
            foreach (XmlSchemaObject attributeObject in attributeGroup.Attributes)
            {
                // Anything other than an XmlSchemaAttribute, such as a reference to another
                // attribute group, is skipped.
                XmlSchemaAttribute schemaAttribute = attributeObject as XmlSchemaAttribute;
				if (schemaAttribute != null) FromSchemaAttribute(schemaAttribute, vocabulary);
            }
        }

        private static void FromSchemaType(XmlSchemaType type, Vocabulary vocabulary)
        {
            XmlSchemaSimpleType simpleType = type as XmlSchemaSimpleType;
            if (simpleType != null)
            {
                FromSchemaSimpleType(simpleType, vocabulary);
                return;
            }

            XmlSchemaComplexType complexType = type as XmlSchemaComplexType;
            if (complexType != null)
            {
                FromSchemaComplexType(complexType, vocabulary);
                return;
            }
        }

        /// <summary>
        /// Only restriction content is read; list and union simple types add nothing.
        /// </summary>
        private static void FromSchemaSimpleType(XmlSchemaSimpleType simpleType, Vocabulary vocabulary)
        {
            XmlSchemaSimpleTypeRestriction restrictions = simpleType.Content as XmlSchemaSimpleTypeRestriction;
            if (restrictions != null)
                FromSchemaRestrictions(restrictions, vocabulary);
        }

        private static void FromSchemaRestrictions(XmlSchemaSimpleTypeRestriction restrictions, Vocabulary vocabulary)
        {
            // Every facet is cast to XmlSchemaFacet, and only enumeration facets contribute. Each
            // value goes to both the content and the attribute lists because the type may be used
            // by an element or an attribute. For example, values "red" and "blue" put both strings
            // in both lists, "red" first because it is shorter.
            foreach (XmlSchemaObject facetObject in restrictions.Facets)
            {
                XmlSchemaFacet facet = (XmlSchemaFacet)facetObject;
                XmlSchemaEnumerationFacet enumFacet = facet as XmlSchemaEnumerationFacet;
                if (enumFacet != null)
                {
                    vocabulary.AddContentString(enumFacet.Value);
                    vocabulary.AddAttributeString(enumFacet.Value);
                }
            }
        }

        /// <summary>
        /// An element with no resolved qualified name has an empty local name, which AddLocalName
        /// skips. Only an inline complex type is descended into. An element typed by a named type
        /// relies on that type being walked as a top-level schema item.
        /// </summary>
        private static void FromSchemaElement(XmlSchemaElement element, Vocabulary vocabulary)
        {
			vocabulary.AddElementName(string.Empty, element.QualifiedName.Name, element.QualifiedName.Namespace);
            XmlSchemaComplexType complexType = element.SchemaType as XmlSchemaComplexType;
            if (complexType != null)
            {
                FromSchemaComplexType(complexType, vocabulary);
            }
        }

        private static void FromSchemaAttribute(XmlSchemaAttribute attribute, Vocabulary vocabulary)
        {
			vocabulary.AddAttributeName(string.Empty, attribute.QualifiedName.Name, attribute.QualifiedName.Namespace);
        }

        /// <summary>
        /// Attributes and content come from both the post-compilation members (AttributeUses,
        /// ContentTypeParticle), which are filled only once the schema set is compiled, and the
        /// declared members (Attributes, Particle). Walking both can report the same name twice,
        /// and Insert drops the repeats.
        /// </summary>
        private static void FromSchemaComplexType(XmlSchemaComplexType complexType, Vocabulary vocabulary)
        {
            if (complexType.AttributeUses.Count > 0)
            {
                System.Collections.IDictionaryEnumerator attributeEnum = complexType.AttributeUses.GetEnumerator();
                while (attributeEnum.MoveNext())
                {
                    XmlSchemaAttribute attribute = attributeEnum.Value as XmlSchemaAttribute;
                    if (attribute != null)
                        FromSchemaAttribute(attribute, vocabulary);
                }
            }

			foreach (XmlSchemaObject schemaObject in complexType.Attributes)
			{
				// Declared attributes can also be attribute group references, which fail the
				// XmlSchemaAttribute test and are skipped.
				XmlSchemaAnnotated attribute = (XmlSchemaAnnotated)schemaObject;

				XmlSchemaAttribute schemaAttribute = attribute as XmlSchemaAttribute;
				if (schemaAttribute != null) FromSchemaAttribute(schemaAttribute, vocabulary);
			}

            if (complexType.Particle != null)
                FromSchemaParticle(complexType.Particle, vocabulary);

            if (complexType.ContentTypeParticle != null)
                FromSchemaParticle(complexType.ContentTypeParticle, vocabulary);
        }

        /// <summary>
        /// Compositors recurse into their items through FromSchemaObject, so nested sequences,
        /// choices and groups reach their elements at any depth. Other particles, such as a
        /// wildcard or a group reference, only write a debug message.
        /// </summary>
        private static void FromSchemaParticle(XmlSchemaParticle particle, Vocabulary vocabulary)
        {
            XmlSchemaSequence seq = particle as XmlSchemaSequence;
            if (seq != null)
            {
                FromSchemaSequence(seq, vocabulary);
                return;
            }

            XmlSchemaChoice choice = particle as XmlSchemaChoice;
            if (choice != null)
            {
                FromSchemaChoice(choice, vocabulary);
                return;
            }

            XmlSchemaAll all = particle as XmlSchemaAll;
            if (all != null)
            {
                FromSchemaAll(all, vocabulary);
                return;
            }

            XmlSchemaElement element = particle as XmlSchemaElement;
            if (element != null)
            {
                FromSchemaElement(element, vocabulary);
                return;
            }
            System.Diagnostics.Debug.WriteLine("Unhandled particle!");
        }

        private static void FromSchemaAll(XmlSchemaAll all, Vocabulary vocabulary)
        {
            foreach (XmlSchemaObject schemaObject in all.Items)
            {
                XmlSchemaObject element = (XmlSchemaObject)schemaObject;
                FromSchemaObject(element, vocabulary);
            }
        }

        private static void FromSchemaChoice(XmlSchemaChoice choice, Vocabulary vocabulary)
        {
            foreach (XmlSchemaObject schemaObject in choice.Items)
            {
                XmlSchemaObject element = (XmlSchemaObject)schemaObject;
                FromSchemaObject(element, vocabulary);
            }
        }

        private static void FromSchemaSequence(XmlSchemaSequence sequence, Vocabulary vocabulary)
        {
            foreach (XmlSchemaObject schemaObject in sequence.Items)
            {
                XmlSchemaObject element = (XmlSchemaObject)schemaObject;
                FromSchemaObject(element, vocabulary);
            }
        }
        #endregion

        #region Misc

        /// <summary>
        /// Keeps the list ordered by length, then by culture-sensitive String.CompareTo among equal
        /// lengths, and skips a value already present. The first loop passes shorter entries; the
        /// second passes equal-length entries that sort before value. Example: inserting "b" into
        /// ["ab","cd"] stops at index 0 and gives ["b","ab","cd"]. Inserting "ab" again stops at
        /// index 1, finds "ab" there and leaves the list unchanged.
        /// </summary>
        private static void Insert(List<string> list, string value)
        {
            int i = 0;
            while (i < list.Count && list[i].Length < value.Length)
                i++;

            while (i < list.Count && list[i].Length == value.Length && value.CompareTo(list[i]) > 0)
                i++;

            if (i >= list.Count)
            {
                list.Add(value);
                return;
            }
            else if (list[i] != value)
                list.Insert(i, value);
        }

        /// <summary>
        /// Adds a qualified name only if no entry has the same prefix, local name and namespace
        /// URI, found by a linear scan of the whole list.
        /// </summary>
        private static void Insert(List<QualifiedName> list, string prefix, string localName, string namespaceUri)
        {
            for (int i = 0; i < list.Count; i++ )
            {
                if (list[i].prefix == prefix && list[i].localName == localName && list[i].namespaceUri == namespaceUri)
                {
                    return; // Name already in list
                }
            }
            list.Add(new QualifiedName(prefix, namespaceUri, localName));
        }
        #endregion
    }
}
