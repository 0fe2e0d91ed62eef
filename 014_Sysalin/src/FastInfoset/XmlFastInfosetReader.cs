/*
 * Adapts a pull parser for binary Fast Infoset documents to the System.Xml XmlReader API. The
 * nested Decoder keeps undecoded octets from a stream or a byte array in one growable buffer and
 * decodes length-prefixed strings and table indexes against a vocabulary. StAXDocumentParser,
 * built on Decoder, turns those octets into one event per next() call and keeps an element stack,
 * the in-scope namespace declarations and an AttributesHolder for the current element. The reader
 * calls next() and then refreshReaderState, which copies the event into the node type, name, depth
 * and value fields that the XmlReader members report. Typed read methods look at
 * encoding-algorithm data first so numbers and bytes can skip text conversion, and every
 * navigation method shares the parser's single current event.
 */
namespace Sysalin.FastInfoset
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;
    using Sysalin.FastInfoset;

    /// <summary>
    /// Reads Fast Infoset input as an XmlReader. An Init overload must supply input before the
    /// first Read. Every member reports the parser's current event, so any call that advances the
    /// parser must be followed by refreshReaderState before reader fields are trusted again.
    /// </summary>
    public sealed class XmlFastInfosetReader : XmlReader
    {
        //
        // XmlReader implementation
        //

        private XmlReaderSettings _settings;
        /// <summary>
        /// Set only by the internal factory constructor. When present, Close hands the reader back
        /// to it through ReturnReader instead of leaving it for collection.
        /// </summary>
        private readonly XmlFastInfosetFactory _factory;
        /// <summary>
        /// Delegate bound to OnExternalVocabulary. It is handed to the parser on every Init, so a
        /// document that names an external vocabulary is resolved through VocabularyProvider.
        /// </summary>
        private ProvideVocabularyCallback _onExternalVocabulary;

        /// <summary>
        /// Created by the first Init and reused by later ones, which only swap its input. Its
        /// _eventType, _qualifiedName, _stackCount and _attributes are read directly by the reader
        /// members.
        /// </summary>
        private StAXDocumentParser _internalParser = null;
        /// <summary>
        /// Closed by Close when CloseInput is set. Array input stores Stream.Null here, and Clear
        /// sets it to null.
        /// </summary>
        private Stream _input = null;
        /// <summary>
        /// -1 unless the reader is on an attribute or on an attribute's text node. Otherwise it is
        /// the index into the parser's attribute list for the current element.
        /// </summary>
        private int _currentAttributeIndex = -1;
        /// <summary>
        /// Copied from the parser only when the event is START_ELEMENT and reset to zero by
        /// refreshReaderState for every other event, so attribute navigation works only on start
        /// elements.
        /// </summary>
        private int _attributeCount = 0;
        /// <summary>
        /// Name reported by Name, LocalName, NamespaceURI and Prefix. It points at the parser's
        /// element name, an attribute name, a synthesized DTD or PI name, or the shared empty name,
        /// and is never left null.
        /// </summary>
        private QualifiedName _qName = null;
        private bool _hasValue = false;
        private XmlNodeType _nodeType = XmlNodeType.None;
        /// <summary>
        /// Added to the parser's stack count to give Depth. Elements use 0, attributes, text, end
        /// tags, DTD and PIs use 1, and an attribute's text node uses 2. Example: a root's child
        /// text has stack count 0, so Depth is 1.
        /// </summary>
        private int _depthIncrement = 0;
        private ReadState _readState = ReadState.Initial;
        /// <summary>
        /// Cached string value of the current node. Null means not fetched yet, and Value then
        /// fetches it; refreshReaderState and attribute moves set it back to null.
        /// </summary>
        private string _dataAsString = string.Empty;
        /// <summary>
        /// Cached typed value filled lazily by Data; null until asked for and cleared on every
        /// state refresh.
        /// </summary>
        private object _data = null;
        private XmlNameTable _nameTable = null;
        /// <summary>
        /// Decoded block that the chunked binary readers hand out across calls. _blockOffset counts
        /// the bytes already copied, and moving to another attribute discards the block.
        /// </summary>
        private byte[] _base64Block = null;
        private int _blockOffset = 0;
        /// <summary>
        /// Scratch list used by ReadContentAsBase64() to collect blocks before joining them. It is
        /// emptied before that method returns.
        /// </summary>
        private List<byte[]> _base64Buffers = new List<byte[]>();

        /// <summary>
        /// Shared empty name used after a reset and at end of document, so name properties never
        /// meet a null _qName.
        /// </summary>
        private static QualifiedName __emptyQName = new QualifiedName();

        /// <summary>
        /// Builds a reader whose settings have CloseInput set, so closing the reader closes the
        /// given stream.
        /// </summary>
        public static XmlReader Create(Stream input)
        {
            if (input == null) throw new ArgumentNullException("input");
			
            return new XmlFastInfosetReader(input);
        }

        /// <summary>
        /// Opens the file and builds a reader over it. The reader then owns the stream because the
        /// Stream overload turns CloseInput on; if construction throws, the stream is closed here
        /// before the exception continues.
        /// </summary>
        public static XmlReader Create(string inputFileName)
        {
            if (inputFileName == null) throw new ArgumentNullException("inputFileName");
            FileStream filestream = new FileStream(inputFileName, FileMode.Open);
            try
            {
                return Create((Stream) filestream);
            }
            catch
            {
                filestream.Close();
                throw;
            }
        }
		
        /// <summary>
        /// Builds a reader with the given settings; a null argument becomes a default
        /// XmlReaderSettings, whose CloseInput is false. When the settings ask for validation, the
        /// Fast Infoset reader is wrapped by XmlReader.Create and the wrapper is returned instead.
        /// </summary>
        public static XmlReader Create(Stream input, XmlReaderSettings settings)
        {
            if (input == null) throw new ArgumentNullException("input");
            if (settings == null) settings = new XmlReaderSettings() ;

            XmlFastInfosetReader xfisetReader = new XmlFastInfosetReader(input, settings);
            if (settings.ValidationType != ValidationType.None)
            {
                return XmlReader.Create(xfisetReader, settings);
            }
            return xfisetReader;
        }

        /// <summary>
        /// Opens the file and forces CloseInput on a clone of the settings, so the caller's object
        /// is not changed while the reader still closes the file it opened.
        /// </summary>
        public static XmlReader Create(string inputFileName, XmlReaderSettings settings)
        {
            if (inputFileName == null) throw new ArgumentNullException("inputFileName");

            FileStream filestream = new FileStream(inputFileName, FileMode.Open);

            try
            {
                XmlReaderSettings fileSettings = (settings == null) ? new XmlReaderSettings() : settings.Clone();
                fileSettings.CloseInput = true;
                return Create((Stream) filestream, fileSettings);
            }
            catch
            {
                filestream.Close();
                throw;
            }
        }
		
        /// <summary>
        /// Same as the file overload without settings, but the file stream is first wrapped by the
        /// compression factory for the given compression.
        /// </summary>
        public static XmlReader Create(string inputFileName, FastInfosetCompression compression)
        {
            if (inputFileName == null) throw new ArgumentNullException("inputFileName");

            FileStream filestream = new FileStream(inputFileName, FileMode.Open);

            try { return Create((Stream) filestream, compression); }
            catch 
            {
                filestream.Close();
                throw;
            }
        }

        /// <summary>
        /// Wraps the stream for the given compression. The third factory argument is false here,
        /// while the settings overloads pass the inverse of CloseInput.
        /// </summary>
        public static XmlReader Create(Stream input, FastInfosetCompression compression)
        {
            return Create(FastInfosetCompressionFactory.CreateInputStream(input, compression, false));
        }

        /// <summary>
        /// Null settings become defaults before the wrapper is made, because the factory call reads
        /// CloseInput.
        /// </summary>
        public static XmlReader Create(Stream input, XmlReaderSettings settings, FastInfosetCompression compression)
        {
            if (settings == null) settings = new XmlReaderSettings();
            return Create(FastInfosetCompressionFactory.CreateInputStream(input, compression, !settings.CloseInput), settings);
        }
        
        /// <summary>
        /// Opens the file, forces CloseInput on a clone of the settings and passes it through the
        /// compressed Stream overload. On failure the file is closed and the exception rethrown.
        /// </summary>
        public static XmlReader Create(string inputFileName, XmlReaderSettings settings, FastInfosetCompression compression)
        {
            if (inputFileName == null) throw new ArgumentNullException("inputFileName");
            if (settings == null) settings = new XmlReaderSettings();
			
            FileStream filestream = File.Open(inputFileName, FileMode.Open);

            try
            {
                XmlReaderSettings fileSettings = settings.Clone();
                fileSettings.CloseInput = true;
                return Create((Stream) filestream, fileSettings,compression);
            }
            catch 
            {
                filestream.Close();
                throw;
            }
        }
		
        /// <summary>
        /// Builds a reader with no input; the parser starts at document start with no stream, so an
        /// Init overload must run before reading.
        /// </summary>
        public XmlFastInfosetReader()
            : this(null, new XmlReaderSettings())
        {        
        }

        /// <summary>
        /// Used by the internal factory. The factory is kept so Close can give the reader back to
        /// it.
        /// </summary>
        internal XmlFastInfosetReader(XmlFastInfosetFactory factory)
            : this(null, new XmlReaderSettings())
        {
            _factory = factory;
        }

        /// <summary>
        /// Default settings with CloseInput set, so the reader owns the stream.
        /// </summary>
        public XmlFastInfosetReader(Stream input)
            : this(input, CreateSettings(true, null))
        {
        }

        /// <summary>
        /// The callback delegate is created before Init because Init passes it to the parser.
        /// </summary>
        public XmlFastInfosetReader(Stream input, XmlReaderSettings settings)
        {
            this._onExternalVocabulary = new ProvideVocabularyCallback(OnExternalVocabulary);
            this._settings = settings;
            Init(input);
        }

        /// <summary>
        /// The compression wrapper is created before the main constructor runs, and CloseInput is
        /// on.
        /// </summary>
        public XmlFastInfosetReader(Stream input, FastInfosetCompression compression)
            : this(FastInfosetCompressionFactory.CreateInputStream(input, compression, false), CreateSettings(true, null))
        {
        }
        /// <summary>
        /// The wrapper is built from settings.CloseInput before the settings reach the main
        /// constructor.
        /// </summary>
        public XmlFastInfosetReader(Stream input, XmlReaderSettings settings, FastInfosetCompression compression)
            : this(FastInfosetCompressionFactory.CreateInputStream(input, compression, !settings.CloseInput), settings)
        {
        }

        /// <summary>
        /// Builds settings with the given CloseInput. The name table is set only when one is given;
        /// otherwise Init later makes a fresh NameTable and stores it in these settings.
        /// </summary>
        private static XmlReaderSettings CreateSettings(bool value, XmlNameTable nameTable)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.CloseInput = value;
            if (nameTable != null) settings.NameTable = nameTable;
            return settings;
        }

        /// <summary>
        /// Replaces the settings before binding the input, so a new NameTable or CloseInput applies
        /// to this input.
        /// </summary>
        public void Init(Stream input, XmlReaderSettings settings)
        {
            this._settings = settings;
            Init(input);
        }

        /// <summary>
        /// Wraps the input for compression using the new settings' CloseInput, then rebinds
        /// settings and input together.
        /// </summary>
        public void Init(Stream input, XmlReaderSettings settings, FastInfosetCompression compression)
        {
            Init(FastInfosetCompressionFactory.CreateInputStream(input, compression, !settings.CloseInput), settings);
        }

        /// <summary>
        /// Binds a new input. Without a name table in the settings a new NameTable is made, stored
        /// in both the settings and the reader and preloaded. The parser is made on first use and
        /// afterwards only gets the new stream, which also resets it to document start.
        /// </summary>
        public void Init(Stream input)
        {
            this._input = input;

            if (_settings == null || _settings.NameTable == null)
            {
                if (_settings == null) _settings = new XmlReaderSettings();
                // The same table is stored in the settings so a later Init with these settings
                // reuses it instead of making another.
                _settings.NameTable = this._nameTable = new NameTable();
                InitializeNameTable();
            }
            else
            {
                _nameTable = _settings.NameTable;
            }

            if (this._internalParser == null)
            {
                this._internalParser = new StAXDocumentParser(input, _nameTable);
            }
            else
            {
                this._internalParser.setInputStream(input);
            }
            // Set on every Init so a reused parser keeps resolving external vocabularies through
            // this reader.
            this._internalParser.setProvideVocabularyCallback(this._onExternalVocabulary);
        }

        public void Init(Stream input, FastInfosetCompression compression)
        {
            // Uses the CloseInput of the settings already held, so settings must have been set
            // before this overload is called.
            Init(FastInfosetCompressionFactory.CreateInputStream(input, compression, !_settings.CloseInput));
        }

        /// <summary>
        /// Wraps the given array slice in a MemoryStream so the compression factory can read it
        /// like any stream.
        /// </summary>
        public void Init(byte[] input, int offset, int length, FastInfosetCompression compression)
        {
            MemoryStream inputStream = new MemoryStream(input, offset, length);
            Init(FastInfosetCompressionFactory.CreateInputStream(inputStream, compression, !_settings.CloseInput));
        }
        
        /// <summary>
        /// Binds a byte array slice directly as the parser's octet buffer, with no copy. _input
        /// becomes Stream.Null so Close still has a stream to close. Reader fields are refreshed
        /// from the parser's start-of-document state at the end.
        /// </summary>
        public void Init(byte[] input, int offset, int length)
        {
            this._input = Stream.Null;
            if (_settings == null || _settings.NameTable == null)
            {
                _settings.NameTable = this._nameTable = new NameTable();
                InitializeNameTable();
            }
            else
            {
                _nameTable = _settings.NameTable;
            }

            if (this._internalParser == null)
            {
                this._internalParser = new StAXDocumentParser(_nameTable);
            }
            else
            {
                // setInput makes the array the octet buffer and resets the parser, so decoding
                // starts at offset.
                this._internalParser.setInput(input, offset, length);
            }
            this._internalParser.setProvideVocabularyCallback(this._onExternalVocabulary);
            refreshReaderState();
        }

        /// <summary>
        /// Detaches the input and returns reader and parser to their start state; the parser also
        /// goes back to its own buffer if an array was bound.
        /// </summary>
        public void Clear()
        {
            _input = null;
            privateResetState();
            _internalParser.clear();
        }

        public override XmlReaderSettings Settings
        {
            get
            {
                return _settings;
            }
        }

        public override int AttributeCount
        {
            get
            {
                return _attributeCount;
            }
        }

        public override string BaseURI
        {
            get
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// True, so callers may use ReadContentAsBase64 and ReadContentAsBinHex.
        /// </summary>
        public override bool CanReadBinaryContent
        {
            get
            {
                return true;
            }
        }

        public override bool CanResolveEntity
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Typed value of the current node, computed on first use and cached in _data until the
        /// next state refresh. On content, encoding-algorithm data becomes the object its algorithm
        /// decodes, such as an int[] for INT data, and plain text becomes its string. Returns null
        /// when the node has neither.
        /// </summary>
        internal object Data
        {
            get
            {
                if (_data != null) return _data;

                // On an attribute the value comes from ReadAttributeValue, which fills _data only
                // when the attribute holds algorithm data and leaves it null for plain strings.
                if (_currentAttributeIndex >= 0)
                {
                    // Side effect: the reader moves to the attribute's text node, with node type
                    // Text and depth offset 2.
                    if (_nodeType == XmlNodeType.Attribute)
                        ReadAttributeValue();
                    return _data;
                }

                // Algorithm data is checked before text, so a node holding both reports the
                // decoded object, not its string form.
                if (_internalParser._algorithmData != null)
                {
                    _data = _internalParser.convertEncodingAlgorithmDataToObject();
                }
                else if (_internalParser.hasText())
                {
                    _dataAsString = _internalParser.getText();
                    _data = _dataAsString;
                    _hasValue = true;
                }
                else
                    _dataAsString = String.Empty;
                return _data;
            }
        }

        public override int Depth
        {
            get
            {
                // The parser's stack count is -1 outside the root and counts open elements, and
                // _depthIncrement adjusts it for the kind of node.
                return _internalParser._stackCount + _depthIncrement;
            }
        }

        public override bool EOF
        {
            get
            {
                // True only once the parser has reported END_DOCUMENT.
                return !_internalParser.hasNext();
            }
        }

        public override bool HasValue
        {
            get
            {
                return _hasValue;
            }
        }

        public override bool IsDefault
        {
            get
            {
                return false;
            }
        }

        public override bool IsEmptyElement
        {
            get
            {
                // Always false. The parser reports an END_ELEMENT for every element, so consumers
                // see an EndElement node even for elements with no content.
                return false;
            }
        }

        /// <summary>
        /// Largest encoded block, in octets, the parser accepts. The check runs before any buffer
        /// grows, and a larger length fails the read with an XmlException.
        /// </summary>
        public int MaxNodeContentLength
        {
            get
            {
                return _internalParser.getMaxBlockLength();
            }
            set
            {
                _internalParser.setMaxBlockLength(value);
            }
        }
        
        /// <summary>
        /// Deepest element nesting allowed. The parser ignores values of zero or less and tests the
        /// limit at the start of each next() call.
        /// </summary>
        public int MaxDepth
        {
            get
            {
                return _internalParser.getMaxDepth();
            }
            set
            {
                _internalParser.setMaxDepth(value);
            }
        }

        public override string Name
        {
            get
            {
                // Builds the prefixed name through the name table, so equal names come back as the
                // same string instance.
                return _qName.getQNameString(_nameTable);
            }
        }

        public override string LocalName
        {
            get
            {
                return _qName.getLocalname(_nameTable);
            }
        }

        public override string NamespaceURI
        {
            get
            {
                return _qName.getNamespace(_nameTable);
            }
        }

        public override XmlNameTable NameTable
        {
            get
            {
                return _nameTable;
            }
        }

        public override XmlNodeType NodeType
        {
            get
            {
                return _nodeType;
            }
        }

        public override string Prefix
        {
            get
            {
                // Null and empty prefixes both come out as the empty string.
                if (String.IsNullOrEmpty(_qName.prefix)) return String.Empty;
                return _qName.prefix;
            }
        }

        public override char QuoteChar
        {
            get
            {
                return '"';
            }
        }

        public override ReadState ReadState
        {
            get
            {
                return _readState;
            }
        }

        /// <summary>
        /// Reads from the parser's attribute list; the parser throws SystemException unless its
        /// event is START_ELEMENT.
        /// </summary>
        public override string this[int i]
        {
            get
            {
                return _internalParser.getAttributeText(i);
            }
        }

        public override string this[string localname, string namespaceURI]
        {
            get
            {
                return _internalParser.getAttributeText(namespaceURI, localname);
            }
        }

        /// <summary>
        /// Matches only attributes with no namespace, with the given string as the local name.
        /// </summary>
        public override string this[string name]
        {
            get
            {
                return _internalParser.getAttributeText("", name);
            }
        }

        /// <summary>
        /// Returns empty when the node has no value and prefers the cached string. On an attribute
        /// whose string has not been fetched, it reads the value through ReadAttributeValue and
        /// then restores the attribute node type and depth offset 1, so reading Value does not
        /// leave the attribute. Otherwise the parser's text is used, converting algorithm data to
        /// characters first when needed.
        /// </summary>
        public override string Value
        {
            get
            {
                if (!_hasValue)
                    return String.Empty;
                if (_dataAsString != null)
                    return _dataAsString;
                if (_currentAttributeIndex >= 0)
                {
                    ReadAttributeValue();
                    // ReadAttributeValue set depth offset 2 and node type Text; these two lines
                    // put the reader back on the attribute itself.
                    _depthIncrement = 1;
                    _nodeType = XmlNodeType.Attribute;
                    return _dataAsString;
                }
                // getText converts pending algorithm data to characters before building the
                // string.
                _dataAsString = _internalParser.getText();
                if (_dataAsString == null)
                    _dataAsString = String.Empty;
                return _dataAsString;
            }
        }

        /// <summary>
        /// Asked for the external vocabulary when a document names one by URI. When null, decoding
        /// such a document fails with IOException.
        /// </summary>
        public IVocabularyProvider VocabularyProvider { get; set; }

        /// <summary>
        /// Adds names the reader compares against to a newly made table, so lookups through this
        /// table return the same string instances.
        /// </summary>
        private void InitializeNameTable()
        {
            _nameTable.Add("xml");
            _nameTable.Add("xml:space");
            _nameTable.Add("default");
            _nameTable.Add("preserve");
            _nameTable.Add("xmlns");
        }

        /// <summary>
        /// Safe to call more than once: the second call finds ReadState.Closed and does nothing.
        /// The input is closed only under CloseInput, and a pooled reader is returned to its
        /// factory.
        /// </summary>
        public override void Close()
        {
            if (_readState != ReadState.Closed)
            {
                _readState = ReadState.Closed;

                if (this.Settings.CloseInput)
                    this._input.Close();

                if (_factory != null)
                    _factory.ReturnReader(this);
            }
        }

        public override string GetAttribute(int i)
        {
            return _internalParser.getAttributeText(i);
        }

        /// <summary>
        /// Looks only among attributes with no namespace, matching the local name.
        /// </summary>
        public override string GetAttribute(string name)
        {
            return _internalParser.getAttributeText("", name);
        }

        /// <summary>
        /// A null namespace counts as the empty namespace, so unqualified attributes match.
        /// </summary>
        public override string GetAttribute(string name, string namespaceURI)
        {
            if (namespaceURI == null) namespaceURI = string.Empty;
            return _internalParser.getAttributeText(namespaceURI, name);
        }

        /// <summary>
        /// Answers from the parser's prefix table, which holds only the declarations in scope for
        /// the current element.
        /// </summary>
        public override string LookupNamespace(string prefix)
        {
            return _internalParser.getNamespaceDecl(prefix);
        }

        /// <summary>
        /// A valid index moves to that attribute. -1 rebuilds reader state from the parser's
        /// current event, which returns the reader to the element. Any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override void MoveToAttribute(int i)
        {
            if (i < _attributeCount && i >= 0)
            {
                unsafeMoveToAttribute(i);
            }
            else if (i == -1)
            {
                _depthIncrement = 0;
                refreshReaderState();
            }
            else throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Moves to attribute i without a bounds check, so callers must pass 0 up to
        /// _attributeCount - 1. Caches are cleared so Value and Data refetch for the new attribute,
        /// and a partly read binary block is dropped.
        /// </summary>
        private void unsafeMoveToAttribute(int i)
        {
            _currentAttributeIndex = i;
            _base64Block = null;
            _qName = this._internalParser.getAttributeQName(i);
            _hasValue = true;
            _nodeType = XmlNodeType.Attribute;
            _depthIncrement = 1;
            _data = null;
            _dataAsString = null;
        }

        /// <summary>
        /// Linear search comparing the full "prefix:local" string of each attribute. When nothing
        /// matches, the position does not change and false is returned.
        /// </summary>
        public override bool MoveToAttribute(string name)
        {
            int count = _attributeCount;
            for (int i = 0; i < count; ++i)
            {
                if (_internalParser.getAttributeName(i) == name)
                {
                    unsafeMoveToAttribute(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches on local name and namespace URI; a null namespace is treated as the empty
        /// namespace.
        /// </summary>
        public override bool MoveToAttribute(string name, string ns)
        {
            if (ns == null) ns = string.Empty;
            int count = _attributeCount;
            for (int i = 0; i < count; ++i)
            {
                if (_internalParser.getAttributeLocalName(i) == name && _internalParser.getAttributeNamespace(i) == ns)
                {
                    unsafeMoveToAttribute(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false unless the reader is on an attribute or its text and the parser still
        /// stands on the start element. _attributeCount is left as it was, so attribute navigation
        /// can start again from the element.
        /// </summary>
        public override bool MoveToElement()
        {
            if (_currentAttributeIndex < 0) return false;
            if (_internalParser._eventType != StAXDocumentParser.START_ELEMENT) return false;
            {
                _depthIncrement = 0;
                _currentAttributeIndex = -1;
                _qName = _internalParser._qualifiedName;
                _dataAsString = null;
                _data = null;
                _hasValue = false;
                _nodeType = XmlNodeType.Element;
                return true;
            }
        }

        /// <summary>
        /// Skips non-content events and refreshes reader fields when it moved, then reports the
        /// node type it stopped on.
        /// </summary>
        public override XmlNodeType MoveToContent()
        {
            privateMoveToContentWithRefresh();
            return _nodeType;
        }

        /// <summary>
        /// False on elements without attributes and on every node other than a start element,
        /// because _attributeCount is zero there.
        /// </summary>
        public override bool MoveToFirstAttribute()
        {
            if (_attributeCount == 0)
                return false;

            unsafeMoveToAttribute(0);
            return true;
        }

        /// <summary>
        /// From the element the index is -1, so the first call moves to attribute 0. Example: with
        /// 3 attributes, a call from index 2 tests 3 &gt;= 3 and returns false without moving.
        /// </summary>
        public override bool MoveToNextAttribute()
        {
            int attCount = this._attributeCount;
            if (attCount == 0 || this._currentAttributeIndex + 1 >= attCount)
                return false;

            _currentAttributeIndex++;
            unsafeMoveToAttribute(_currentAttributeIndex);
            return true;
        }

        /// <summary>
        /// Turns the current attribute into a single text node. Encoded attribute data is decoded
        /// first and used directly when it is a string; otherwise the attribute's text form is
        /// used, which formats the data as characters. A null or empty value becomes the empty
        /// string. A second call returns false because the node type is then Text.
        /// </summary>
        public override bool ReadAttributeValue()
        {
            if (_nodeType != XmlNodeType.Attribute)
                return false;

            if (_currentAttributeIndex < 0 || _currentAttributeIndex > _attributeCount)
                return false;

            _dataAsString = null;
            if (_internalParser.getAttributeData(_currentAttributeIndex) != null)
            {
                // The decoded object is cached in the attribute holder, so Data and later calls
                // reuse it without decoding again.
                _data = _internalParser._attributes.decodeAlgorithmData(_currentAttributeIndex);
                if (_data is String)
                    _dataAsString = (String) _data;
            }
            if (_dataAsString == null)
                _dataAsString = _internalParser.getAttributeText(_currentAttributeIndex);
            if (string.IsNullOrEmpty(_dataAsString))
                _dataAsString = String.Empty;
            _nodeType = XmlNodeType.Text;
            // Depth offset 2 puts the text node one level below its attribute.
            _depthIncrement = 2;
            return true;
        }

        /// <summary>
        /// Returns reader and parser to document start. The parser's internal vocabulary is cleared
        /// and the next read decodes a header again from the current input position.
        /// </summary>
        public void ResetState()
        {
            privateResetState();
            _internalParser.reset();
        }

        /// <summary>
        /// Resets only reader-side fields; the parser is left untouched.
        /// </summary>
        private void privateResetState()
        {
            _readState = ReadState.Initial;
            _currentAttributeIndex = -1;
            _attributeCount = 0;
            _qName = __emptyQName;
            _dataAsString = null;
            _data = null;
            _hasValue = false;
            _nodeType = XmlNodeType.None;
            _depthIncrement = 0;
        }

        /// <summary>
        /// Returns the decoded bytes of one content node and moves past it. From an element it
        /// first reads to the child, and from an attribute it switches to the attribute's text.
        /// Byte data from an encoding algorithm is returned as decoded; text goes through
        /// Convert.FromBase64String, and malformed text gives null rather than an exception.
        /// Returns null when the node is not text or CDATA.
        /// </summary>
        public byte[] ReadBase64()
        {
            // First move to the content node
            if (_nodeType == XmlNodeType.Element)
                if (!Read())
                    return null;

            if (_nodeType == XmlNodeType.Attribute)
            {
                if (!ReadAttributeValue())
                    return null;
            }

            if (_nodeType != XmlNodeType.Text && _nodeType != XmlNodeType.CDATA)
                return null;

            byte[] data = null;
            // Reading Data may convert the node; a byte[] result means the algorithm already
            // produced binary and no text decoding is needed.
            object objectValue = Data;
            if (objectValue is byte[])
            {
                data = (byte[]) objectValue;
            }
            else
            {
                string value = Value;
                if (value != null)
                {
                    try
                    {
                        data = System.Convert.FromBase64String(value);
                    }
                    catch
                    {
                        data = null;
                    }
                }
            }

            // Content nodes are consumed, but an attribute's text is not, so the caller stays on
            // the attribute.
            if (_currentAttributeIndex < 0)
                Read();

            return data;
        }

        /// <summary>
        /// Same steps as ReadBase64, but text is converted with the built-in HEXADECIMAL algorithm.
        /// Errors from that conversion are not caught here and reach the caller.
        /// </summary>
        public byte[] ReadBinHex()
        {
            // First move to the content node
            if (_nodeType == XmlNodeType.Element)
                if (!Read())
                    return null;

            if (_nodeType == XmlNodeType.Attribute)
                if (!ReadAttributeValue())
                    return null;

            if (_nodeType != XmlNodeType.Text && _nodeType != XmlNodeType.CDATA)
                return null;

            byte[] data = null;
            // Data caches its value, so the second evaluation below returns the object already
            // decoded.
            if (Data is byte[])
            {
                data = (byte[]) Data;
                if (data != null) return data;
            }

            string value = Value;
            if (value == null) return null;

            EncodingAlgorithm ea = BuiltInEncodingAlgorithmFactory.table[EncodingAlgorithmIndexes.HEXADECIMAL];
            char[] chars = value.ToCharArray();
            // The algorithm gives an object, which is cast to byte[].
            data = (byte[]) ea.ConvertFromCharacters(chars, 0, chars.Length);

            if (_currentAttributeIndex < 0)
                Read();

            return data;
        }

        /// <summary>
        /// Reads the current node as T through privateReadNodeAs. The cast throws
        /// InvalidCastException when the value does not fit T.
        /// </summary>
        public T ReadAs<T>()
        {
            return (T)privateReadNodeAs(typeof(T));
        }

        /// <summary>
        /// Returns the node's values as an array; a text node is parsed with the built-in int
        /// algorithm.
        /// </summary>
        public int[] ReadAsInt()
        {
            return (int[])privateReadNodeAs(typeof(int[]));
        }

        public short[] ReadAsShort()
        {
            return (short[])privateReadNodeAs(typeof(short[]));
        }

        public long[] ReadAsLong()
        {
            return (long[])privateReadNodeAs(typeof(long[]));
        }

        public float[] ReadAsFloat()
        {
            return (float[])privateReadNodeAs(typeof(float[]));
        }

        public double[] ReadAsDouble()
        {
            return (double[])privateReadNodeAs(typeof(double[]));
        }

        public bool[] ReadAsBoolean()
        {
            return (bool[])privateReadNodeAs(typeof(bool[]));
        }

        /// <summary>
        /// Fast path: after stepping into the element, INT or SHORT algorithm data is read without
        /// going through text. If the end tag follows, it is consumed and the value returned.
        /// Otherwise, and when no such data is present, the element's text from the current
        /// position is parsed as a long and cast to int before the end tag is consumed.
        /// </summary>
        public override int ReadElementContentAsInt()
        {
            privateReadStartElement();
            int result;
            if (_internalParser.TryReadEAInt32(out result))
            {
                // The numeric chunk has been read, so the parser is moved past it to see whether
                // the end tag follows.
                _internalParser.next();
                if (TryReadEndElementAndRefreshState()) return result;
                // More content followed, so reader fields are brought in line with the parser
                // before the text path reads from here.
                refreshReaderState();
            }
            // Throws ArgumentOutOfRangeException when characters other than whitespace follow the
            // number.
            long temp = _internalParser.ReadElementStringAsLong();
            privateReadEndElement();
            return (int)temp;
        }

        /// <summary>
        /// Same pattern as the int reader, accepting SHORT data and INT data cast to short on the
        /// fast path.
        /// </summary>
        public short ReadElementContentAsShort()
        {
            privateReadStartElement();
            short result;
            if (_internalParser.TryReadEAInt16(out result))
            {
                _internalParser.next();
                if (TryReadEndElementAndRefreshState()) return result;
                refreshReaderState();
            }
            long temp = _internalParser.ReadElementStringAsLong();
            privateReadEndElement();
            return (short)temp;
        }

        /// <summary>
        /// The fast path accepts LONG, INT and SHORT data, each widened to long.
        /// </summary>
        public override long ReadElementContentAsLong()
        {
            privateReadStartElement();
            long result;
            if (_internalParser.TryReadEAInt64(out result))
            {
                _internalParser.next();
                if (TryReadEndElementAndRefreshState()) return result;
                refreshReaderState();
            }
            long temp = _internalParser.ReadElementStringAsLong();
            privateReadEndElement();
            return temp;
        }

        public override Double ReadElementContentAsDouble()
        {
            privateReadStartElement();
            double result;
            if (_internalParser.TryReadEADouble(out result))
            {
                _internalParser.next();
                if (TryReadEndElementAndRefreshState()) return result;
                refreshReaderState();
            }
            return XmlConvert.ToDouble(privateReadElementContentAsString());
        }

        /// <summary>
        /// The fast path accepts FLOAT, INT, SHORT and LONG data; text is parsed as a double and
        /// narrowed to float.
        /// </summary>
        public override Single ReadElementContentAsFloat()
        {
            privateReadStartElement();
            float result;
            if (_internalParser.TryReadEAFloat(out result))
            {
                _internalParser.next();
                if (TryReadEndElementAndRefreshState()) return result;
                refreshReaderState();
            }
            return (float)XmlConvert.ToDouble(privateReadElementContentAsString());
        }

        /// <summary>
        /// The fast path takes BOOLEAN data, or any integer data where nonzero means true; text
        /// goes through XmlConvert.ToBoolean, which accepts true, false, 1 and 0.
        /// </summary>
        public override bool ReadElementContentAsBoolean()
        {
            privateReadStartElement();
            bool result;
            if (_internalParser.TryReadEABoolean(out result))
            {
                _internalParser.next();
                if (TryReadEndElementAndRefreshState()) return result;
                refreshReaderState();
            }
            return XmlConvert.ToBoolean(privateReadElementContentAsString());
        }

        /// <summary>
        /// TryReadDateTime always returns false, so the value always comes from the element's text
        /// through the parser's DateTime converter.
        /// </summary>
        public override DateTime ReadElementContentAsDateTime()
        {
            privateReadStartElement();
            DateTime result;
            if (_internalParser.TryReadDateTime(out result))
            {
                _internalParser.next();
                if (TryReadEndElementAndRefreshState()) return result;
                refreshReaderState();
            }
            DateTime temp = _internalParser.ReadElementStringAsDateTime();
            privateReadEndElement();
            return temp;
        }

        /// <summary>
        /// The fast path accepts DOUBLE, FLOAT, INT, SHORT and LONG data; an INT chunk of exactly
        /// four values is taken as the parts of a decimal.
        /// </summary>
        public override decimal ReadElementContentAsDecimal()
        {
            privateReadStartElement();
            decimal result;
            if (_internalParser.TryReadDecimal(out result))
            {
                _internalParser.next();
                if (TryReadEndElementAndRefreshState()) return result;
                refreshReaderState();
            }

            decimal temp = _internalParser.ReadElementStringAsDecimal();
            privateReadEndElement();
            return temp;
        }

        /// <summary>
        /// Reads the current content node as the given type and returns the converted object. It
        /// first moves from an element to its child or from an attribute to its text. A decoded
        /// value that already fits the type is returned as is; otherwise the text is parsed by the
        /// type code of the requested type, or of its element type for arrays. A one-element array
        /// is unwrapped for a non-array type, and longer arrays throw InvalidCastException.
        /// </summary>
        private object privateReadNodeAs(Type type)
        {
            object result = null;
            object converted = null;

            if (_nodeType == XmlNodeType.Element)
                if (!Read())
                    throw new XmlException("Invalid node type");

            if (_nodeType == XmlNodeType.Attribute)
                if (!this.ReadAttributeValue())
                    throw new XmlException("Invalid node type");

            // On content, non-content events such as comments are skipped first; an attribute's
            // text node is used where it is.
            if (_currentAttributeIndex < 0)
                MoveToContent();

            if (_nodeType != XmlNodeType.Text && _nodeType != XmlNodeType.Attribute)
                throw new XmlException("Invalid node type");

            // Algorithm data gives its decoded object; otherwise Data falls back to the text, and
            // Value is the final fallback.
            result = Data;
            if (result == null)
                result = Value;

            // Example: requesting typeof(int) from INT data holding [42] unwraps to 42, while data
            // holding [1, 2] throws.
            if (result is Array && !type.IsArray)
            {
                Array resultArray = (Array)result;
                if (resultArray.Length == 1)
                    result = resultArray.GetValue(0);
                else throw new InvalidCastException("Cannot cast data into requested data type");
            }

            // The decoded type does not fit, so the text form is parsed instead. Example:
            // typeof(double[]) picks the Double branch through its element type.
            if (!type.IsAssignableFrom(result.GetType()))
            {
                result = Value;
                TypeCode typeCode;
                if (type.HasElementType) typeCode = Type.GetTypeCode(type.GetElementType());
                else typeCode = Type.GetTypeCode(type);

                EncodingAlgorithm ea;
                // Value is always a string here, which the XmlConvert branches rely on as well.
                char[] chars = ((string)result).ToCharArray();
                switch (typeCode)
                {
                    // Boolean and the numeric types use the built-in encoding algorithms' text
                    // parsers, which return arrays of values; the other types use XmlConvert on
                    // the whole string.
                    case TypeCode.Boolean:
                        ea = BuiltInEncodingAlgorithmFactory.booleanEncodingAlgorithm;
                        converted = ea.ConvertFromCharacters(chars, 0, chars.Length);
                        break;
                    case TypeCode.Byte:
                        converted = XmlConvert.ToByte((string)result);
                        break;
                    case TypeCode.Char:
                        converted = XmlConvert.ToChar((string)result);
                        break;
                    case TypeCode.DateTime:
                        converted = XmlConvert.ToDateTime((string)result, XmlDateTimeSerializationMode.Unspecified);
                        break;
                    case TypeCode.Decimal:
                         converted = XmlConvert.ToDecimal((string)result);
                         break;
                    case TypeCode.Double:
                        ea = BuiltInEncodingAlgorithmFactory.doubleEncodingAlgorithm;
                        converted = ea.ConvertFromCharacters(chars, 0, chars.Length);
                        break;
                    case TypeCode.Int16:
                        ea = BuiltInEncodingAlgorithmFactory.shortEncodingAlgorithm;
                        converted = ea.ConvertFromCharacters(chars, 0, chars.Length);
                        break;
                    case TypeCode.Int32:
                        ea = BuiltInEncodingAlgorithmFactory.intEncodingAlgorithm;
                        converted = ea.ConvertFromCharacters(chars, 0, chars.Length);
                        break;
                    case TypeCode.Int64:
                        ea = BuiltInEncodingAlgorithmFactory.longEncodingAlgorithm;
                        converted = ea.ConvertFromCharacters(chars, 0, chars.Length);
                        break;
                    case TypeCode.SByte:
                        converted = XmlConvert.ToSByte((string)result);
                        break;
                    case TypeCode.String:
                        converted = result;
                        break;
                    case TypeCode.Single:
                        ea = BuiltInEncodingAlgorithmFactory.floatEncodingAlgorithm;
                        converted = ea.ConvertFromCharacters(chars, 0, chars.Length);
                        break;
                    case TypeCode.UInt16:
                        converted = XmlConvert.ToUInt16((string)result);
                        break;
                    case TypeCode.UInt32:
                        converted = XmlConvert.ToUInt32((string)result);
                        break;
                    case TypeCode.UInt64:
                        converted = XmlConvert.ToUInt64((string)result);
                        break;
                    default:
                        throw new InvalidCastException("Cannot cast data into requested data type");
                }
                // Text parsers can yield arrays, so a single value is unwrapped the same way as
                // decoded data.
                if (converted is Array && !type.IsArray)
                {
                    Array resultArray = (Array)converted;
                    if (resultArray.Length == 1)
                        converted = resultArray.GetValue(0);
                    else throw new InvalidCastException("Cannot cast data into requested data type");
                }
            }
            else converted = result;
            // Content nodes are consumed after reading, but the reader stays on an attribute.
            if (_currentAttributeIndex < 0) Read();
            return converted;
        }

        /// <summary>
        /// Copies hex-decoded bytes into buffer, keeping a partly used block between calls.
        /// Example: a 10-byte block read with count 4 gives 4, 4, then 2 bytes over three calls.
        /// The third call also tries the next block to fill the rest and returns 2 if none follows.
        /// </summary>
        public override int ReadContentAsBinHex(byte[] buffer, int index, int count)
        {
            int bytesCopied = 0;
            do
            {
                if (_base64Block == null)
                {
                    _base64Block = ReadBinHex();
                    _blockOffset = 0;
                    if (_base64Block == null)
                        return bytesCopied;
                }
                int copyBytes = _base64Block.Length - _blockOffset;
                if (copyBytes > count)
                    copyBytes = count;
                // Copies only what is left of the block or what the caller asked for, whichever is
                // smaller, and advances both positions.
                Buffer.BlockCopy(_base64Block, _blockOffset, buffer, index, copyBytes);
                _blockOffset += copyBytes;
                bytesCopied += copyBytes;
                index += copyBytes;
                count -= copyBytes;

                if (_blockOffset >= _base64Block.Length)
                {
                    // An attribute's block stays in place once used up, so later calls copy
                    // nothing instead of decoding the attribute again.
                    if (_currentAttributeIndex >= 0)
                        return bytesCopied;
                    _base64Block = null;
                    _blockOffset = 0;
                }
            }
            while (count > 0);
            return bytesCopied;
        }

        /// <summary>
        /// Copies base64-decoded bytes into buffer, keeping a partly used block between calls.
        /// </summary>
        public override int ReadContentAsBase64(byte[] buffer, int index, int count)
        {
            int bytesCopied = 0;
            do
            {
                if (_base64Block == null)
                {
                    _blockOffset = 0;
                    _base64Block = ReadBase64();
                    if (_base64Block == null)
                    {
                        // An attribute has a single value, so nothing follows to search for.
                        if (NodeType == XmlNodeType.Attribute)
                            return bytesCopied;

                        // Non-text events such as comments between text chunks are skipped until a
                        // decodable block or the end tag is found.
                        while (MoveToContent() != XmlNodeType.EndElement && _base64Block == null)
                        {
                            _base64Block = ReadBase64();
                        }
                        if (_base64Block == null)
                            return bytesCopied;
                    }
                }

                int copyBytes = _base64Block.Length - _blockOffset;
                if (copyBytes > count)
                    copyBytes = count;
                Buffer.BlockCopy(_base64Block, _blockOffset, buffer, index, copyBytes);
                _blockOffset += copyBytes;
                bytesCopied += copyBytes;
                index += copyBytes;
                count -= copyBytes;

                if (_blockOffset >= _base64Block.Length)
                {
                    // An attribute's value is read once: its used-up block is kept, so later
                    // calls return 0 instead of decoding the same bytes again.
                    if (_currentAttributeIndex >= 0)
                        return bytesCopied;
                    _base64Block = null;
                    _blockOffset = 0;
                }
            }
            while (count > 0);
            return bytesCopied;
        }

        /// <summary>
        /// Returns all decoded bytes of the element's content in one array. Example: blocks of 3
        /// and 5 bytes give one 8-byte array in document order. A single block is returned without
        /// copying, empty content gives a zero-length array, and on an attribute only its one value
        /// is decoded.
        /// </summary>
        public byte[] ReadContentAsBase64()
        {
            if (NodeType == XmlNodeType.Attribute)
            {
                return this.ReadBase64();
            }
            if (MoveToContent() == XmlNodeType.EndElement)
            {
                return new byte[0];
            }
            if (this._base64Block == null)
            {
                this._blockOffset = 0;
                _base64Block = ReadBase64();
                // When the end tag follows the first block, that block is returned directly and
                // the shared field cleared, so the next call starts fresh.
                if (MoveToContent() == XmlNodeType.EndElement)
                {
                    byte[] retVal = this._base64Block;
                    this._base64Block = null;
                    return retVal;
                }
            }

            int totalLength = 0;
            do
            {
                if (this._base64Block == null)
                {
                    this._blockOffset = 0;
                    this._base64Block = this.ReadBase64();
                    if (this._base64Block == null)
                    {
                        while (this.MoveToContent() != XmlNodeType.EndElement && this._base64Block == null)
                            this._base64Block = this.ReadBase64();
                        if (this._base64Block == null)
                            break;
                    }
                }

                // Each pass stores one decoded block and clears the field so the next pass decodes
                // a new one.
                _base64Buffers.Add(this._base64Block);
                totalLength += this._base64Block.Length;
                _base64Block = null;
            } while (this.MoveToContent() != XmlNodeType.EndElement || this.EOF);

            switch (_base64Buffers.Count)
            {
                case 0:
                    return new byte[0];
                case 1:
                    byte[] retVal = _base64Buffers[0];
                    _base64Buffers.Clear();
                    return retVal;
            }

            // Several blocks: lengths were summed while collecting, so one array of the exact size
            // is filled in order.
            byte[] result = new byte[totalLength];
            int offset = 0;
            for (int ii = 0; ii < _base64Buffers.Count; ii++)
            {
                Buffer.BlockCopy(_base64Buffers[ii], 0, result, offset, _base64Buffers[ii].Length);
                offset += _base64Buffers[ii].Length;
                // References are dropped and the list emptied so large blocks are not held after
                // returning.
                _base64Buffers[ii] = null;
            }
            _base64Buffers.Clear();
            return result;
        }

        public override string ReadContentAsString()
        {
            return privateReadContentAsString();
        }

        /// <summary>
        /// On content, a typed decimal is returned only when its chunk is followed directly by the
        /// end tag, which stays unread. Otherwise, and on attributes, the text is parsed with
        /// XmlConvert.ToDecimal.
        /// </summary>
        public override decimal ReadContentAsDecimal()
        {
            if (_nodeType != XmlNodeType.Attribute)
            {
                int originalXmlNodeType = privateMoveToContent();

                decimal result;
                if (_internalParser.TryReadDecimal(out result))
                {
                    _internalParser.next();
                    // Reader fields are refreshed on both outcomes because the parser moved.
                    if (privateMoveToContent() == StAXDocumentParser.END_ELEMENT)
                    {
                        refreshReaderState();
                        return result;
                    }
                    else
                    {
                        refreshReaderState();
                    }
                }
            }

            return XmlConvert.ToDecimal(privateReadContentAsString());
        }

        /// <summary>
        /// TryReadDateTime always fails, so the value always comes from text parsed with
        /// RoundtripKind, which keeps the time zone information in the string.
        /// </summary>
        public override DateTime ReadContentAsDateTime()
        {
            if (_nodeType != XmlNodeType.Attribute)
            {
                int originalXmlNodeType = privateMoveToContent();

                DateTime result;
                if (_internalParser.TryReadDateTime(out result))
                {
                    _internalParser.next();
                    if (privateMoveToContent() == StAXDocumentParser.END_ELEMENT)
                    {
                        refreshReaderState();
                        return result;
                    }
                    else
                        refreshReaderState();
                }
            }

            return XmlConvert.ToDateTime(privateReadContentAsString(), XmlDateTimeSerializationMode.RoundtripKind);
        }

        /// <summary>
        /// The typed path takes only data encoded with exactly the DOUBLE algorithm; FLOAT or INT
        /// data falls back to parsing text.
        /// </summary>
        public override double ReadContentAsDouble()
        {
            double result;
            if(TryReadContentAsValue<double>(EncodingAlgorithmIndexes.DOUBLE, out result))
                return result;
            return XmlConvert.ToDouble(privateReadContentAsString());
        }

        /// <summary>
        /// Only BOOLEAN-encoded data takes the typed path; other content is parsed by
        /// XmlConvert.ToBoolean.
        /// </summary>
        public override bool ReadContentAsBoolean()
        {
            bool result;
            if (TryReadContentAsValue(EncodingAlgorithmIndexes.BOOLEAN, out result))
                return result;
            return XmlConvert.ToBoolean(privateReadContentAsString());
        }

        /// <summary>
        /// Only FLOAT-encoded data takes the typed path; text is parsed as a double and narrowed.
        /// </summary>
        public override float ReadContentAsFloat()
        {
            float result;
            if (TryReadContentAsValue<Single>(EncodingAlgorithmIndexes.FLOAT, out result))
                return result;
            return (float)XmlConvert.ToDouble(privateReadContentAsString());
        }

        /// <summary>
        /// Only INT-encoded data takes the typed path, unlike ReadElementContentAsInt, which also
        /// takes SHORT.
        /// </summary>
        public override int ReadContentAsInt()
        {
            int result;
            if (TryReadContentAsValue<int>(EncodingAlgorithmIndexes.INT, out result))
                return result;
            return XmlConvert.ToInt32(privateReadContentAsString());
        }

        public override long ReadContentAsLong()
        {
            long result;
            if (TryReadContentAsValue<long>(EncodingAlgorithmIndexes.LONG, out result))
                return result;
            return XmlConvert.ToInt64(privateReadContentAsString());
        }

        public short ReadContentAsShort()
        {
            short result;
            if (TryReadContentAsValue<short>(EncodingAlgorithmIndexes.SHORT, out result))
                return result;
            return XmlConvert.ToInt16(privateReadContentAsString());
        }

        /// <summary>
        /// An empty element has its end tag consumed and gives 0 bytes. A block left from an
        /// earlier call still counts as content, so it is handed out before the end tag is read.
        /// </summary>
        public override int ReadElementContentAsBase64(byte[] buffer, int index, int count)
        {
            if (this.MoveToContent() == XmlNodeType.EndElement && this._base64Block == null)
            {
                Read();
                return 0;
            }
            return ReadContentAsBase64(buffer, index, count);
        }

        /// <summary>
        /// Unlike the base64 variant, the end tag is consumed after the copy whenever it comes
        /// next.
        /// </summary>
        public override int ReadElementContentAsBinHex(byte[] buffer, int index, int count)
        {
            if (this.MoveToContent() == XmlNodeType.EndElement)
            {
                Read();
                return 0;
            }
            int result = ReadContentAsBinHex(buffer, index, count);
            if (this.MoveToContent() == XmlNodeType.EndElement)
                Read();
            return result;
        }

        /// <summary>
        /// Reads the element's hex content as one array. The first block is read, then following
        /// text or CDATA blocks are joined while the end tag is not reached. Example: with
        /// maxArrayLength 10, blocks of 6 and 5 bytes make 11 and throw XmlException.
        /// </summary>
        public byte[] ReadElementContentAsBinHex(int maxArrayLength)
        {
            byte[] result = ReadBinHex();
            this.MoveToContent();
            XmlNodeType nt = NodeType;
            if (nt == XmlNodeType.EndElement)
            {
                Read();
                return result;
            }
            int length = result.Length;
            byte[] combined = result;
            while (true)
            {
                XmlNodeType nodeType = nt;
                if (nodeType != XmlNodeType.Text && nodeType != XmlNodeType.CDATA)
                    break;

                result = ReadBinHex();
                if (result == null)
                    break;

                int newLength = length + result.Length;
                if (newLength > maxArrayLength)
                    throw new XmlException();

                // Each added block allocates a new array of the summed length and copies both
                // parts into it.
                byte[] newCombined = new byte[newLength];
                Buffer.BlockCopy(combined, 0, newCombined, 0, length);
                combined = newCombined;
                Buffer.BlockCopy(result, 0, combined, length, result.Length);
                length = newLength;

                if (MoveToContent() == XmlNodeType.EndElement)
                {
                    Read();
                    break;
                }
            }
            return combined;
        }

        /// <summary>
        /// Base64 counterpart of the hex method above, with the same joining and the same length
        /// limit.
        /// </summary>
        public byte[] ReadElementContentAsBase64(int maxArrayLength)
        {
            byte[] result = ReadBase64();
            MoveToContent();
            XmlNodeType nt = NodeType;
            if (nt == XmlNodeType.EndElement)
            {
                Read();
                return result;
            }

            int length = result.Length;
            byte[] combined = result;
            while (true)
            {
                XmlNodeType nodeType = nt;
                if (nodeType != XmlNodeType.Text && nodeType != XmlNodeType.CDATA)
                    break;

                result = ReadBase64();
                if (result == null)
                    break;

                int newLength = length + result.Length;
                if (newLength > maxArrayLength)
                    throw new XmlException();

                byte[] newCombined = new byte[newLength];
                Buffer.BlockCopy(combined, 0, newCombined, 0, length);
                combined = newCombined;
                Buffer.BlockCopy(result, 0, combined, length, result.Length);
                length = newLength;

                if (MoveToContent() == XmlNodeType.EndElement)
                {
                    Read();
                    break;
                }
            }
            return combined;
        }

        public override string ReadElementContentAsString()
        {
            return privateReadElementContentAsString();
        }

        /// <summary>
        /// On an attribute the value is returned without moving; other nodes use the base
        /// implementation.
        /// </summary>
        public override string ReadString()
        {
            if (_nodeType == XmlNodeType.Attribute)
                return Value;
            return base.ReadString();
        }

        /// <summary>
        /// On an attribute returns its value without moving. On an end tag returns empty without
        /// moving. Otherwise the parser gathers text from the current position and reader fields
        /// are refreshed where it stopped.
        /// </summary>
        private string privateReadContentAsString()
        {
            if (_nodeType == XmlNodeType.Attribute)
                return Value;

            int xmlNodeType = _internalParser._eventType;
            if (xmlNodeType == StAXDocumentParser.END_ELEMENT)
                return String.Empty;

            string text = _internalParser.ReadElementString();
            refreshReaderState();
            return text;
        }

        /// <summary>
        /// Steps into the element and returns its text, consuming the end tag. An empty element
        /// gives the empty string after its end tag is read.
        /// </summary>
        private string privateReadElementContentAsString()
        {
            int tempXmlNodeType = _internalParser._eventType;
            if (tempXmlNodeType == StAXDocumentParser.START_ELEMENT)
                tempXmlNodeType = _internalParser.next();

            if (tempXmlNodeType == StAXDocumentParser.END_ELEMENT)
            {
                privateReadEndElement();
                return String.Empty;
            }

            string text = _internalParser.ReadElementString();
            privateReadEndElement();
            return text;
        }

        /// <summary>
        /// Moves the parser past a start element and over non-content events, and returns the event
        /// reached. Reader fields are not refreshed here, so callers must refresh before relying on
        /// them.
        /// </summary>
        private int privateReadStartElement()
        {
            int nodeType = _internalParser._eventType;
            if (nodeType == StAXDocumentParser.START_ELEMENT)
                nodeType = _internalParser.next();
            return privateMoveToContent();
        }

        /// <summary>
        /// Consumes an end tag when one is current or is reached after skipping non-content.
        /// Otherwise the reader is refreshed so the base ReadEndElement sees the real node and
        /// throws its usual XmlException.
        /// </summary>
        private void privateReadEndElement()
        {
            //Check current node first
            int nodeType = _internalParser._eventType;
            if (nodeType == StAXDocumentParser.END_ELEMENT || privateMoveToContent() == StAXDocumentParser.END_ELEMENT)
            {
                _internalParser.next();
                refreshReaderState();
                return;
            }
            refreshReaderState();
            base.ReadEndElement();
        }

        /// <summary>
        /// Consumes the end tag when it comes next and reports whether it did; reader fields are
        /// refreshed only in that case.
        /// </summary>
        private bool TryReadEndElementAndRefreshState()
        {
            if (privateMoveToContent() == StAXDocumentParser.END_ELEMENT)
            {
                _internalParser.next();
                refreshReaderState();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Skips comments, PIs, whitespace, DTD and document-start events by calling next() until
        /// it reaches a start element, end element, text, CDATA, entity reference or end of
        /// document. Reader fields are refreshed only when at least one event was skipped, or on an
        /// element reached from an attribute through MoveToElement. Any failure marks the reader as
        /// errored and rethrows.
        /// </summary>
        private int privateMoveToContentWithRefresh()
        {
            try
            {
                int changes = 0;
                int type = _internalParser._eventType;
                do
                {
                    switch (type)
                    {
                        case StAXDocumentParser.START_ELEMENT:
                            {
                                // The parser did not move when the reader is on an attribute of
                                // this element, so only the element fields need restoring.
                                if (_currentAttributeIndex > -1)
                                {
                                    MoveToElement();
                                }
                                else if (changes != 0)
                                {
                                    refreshReaderState();
                                }
                                return type;
                            }
                        case StAXDocumentParser.END_ELEMENT:
                        case StAXDocumentParser.CHARACTERS:
                        case StAXDocumentParser.END_DOCUMENT:
                        case StAXDocumentParser.ENTITY_REFERENCE:
                        case StAXDocumentParser.ATTRIBUTE:
                        case StAXDocumentParser.CDATA:
                            {
                                if (changes != 0)
                                    refreshReaderState();
                                return type;
                            }
                        default:
                            {
                                type = _internalParser.next();
                                changes++;
                                // End of document sets EndOfFile before the refresh, which also
                                // sets it.
                                if (type == StAXDocumentParser.END_DOCUMENT)
                                {
                                    _readState = ReadState.EndOfFile;
                                    refreshReaderState();
                                    return type;
                                }
                            }
                            break;
                    }
                }
                while (true);
            }
            catch
            {
                _readState = ReadState.Error;
                throw;
            }
        }

        /// <summary>
        /// Same skipping as the refreshing variant, but reader fields are left stale except at end
        /// of document, so the caller must refresh.
        /// </summary>
        private int privateMoveToContent()
        {
            try
            {
                int type = _internalParser._eventType;
                do
                {
                    switch (type)
                    {
                        case StAXDocumentParser.START_ELEMENT:
                            {
                                if (_currentAttributeIndex > -1)
                                {
                                    MoveToElement();
                                }
                                return type;
                            }
                        case StAXDocumentParser.END_ELEMENT:
                        case StAXDocumentParser.CHARACTERS:
                        case StAXDocumentParser.END_DOCUMENT:
                        case StAXDocumentParser.ENTITY_REFERENCE:
                        case StAXDocumentParser.ATTRIBUTE:
                        case StAXDocumentParser.CDATA:
                            {
                                return type;
                            }
                        default:
                            {
                                type = _internalParser.next();
                                if (type == StAXDocumentParser.END_DOCUMENT)
                                {
                                    _readState = ReadState.EndOfFile;
                                    refreshReaderState();
                                    return type;
                                }
                            }
                            break;
                    }
                }
                while (true);
            }
            catch
            {
                _readState = ReadState.Error;
                throw;
            }
        }

        /// <summary>
        /// Reads an attribute value typed as T. It succeeds only when the attribute was encoded
        /// with exactly algoID and decodes to one value; otherwise result is default and false is
        /// returned.
        /// </summary>
        private bool TryReadAttributeAsValue<T>(int algoID, out T result)
        {
            if (_currentAttributeIndex < 0 || _currentAttributeIndex > _attributeCount)
            {
                result = default(T);
                return false;
            }
            if (_internalParser._attributes.getAlgorithmIndex(_currentAttributeIndex) == algoID)
            {
                // decodeAlgorithmData caches the decoded array in the holder, so repeated typed
                // reads do not decode again.
                T[] data = (T[])_internalParser._attributes.decodeAlgorithmData(_currentAttributeIndex);
                if (data.Length == 1)
                {
                    result = data[0];
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Returns true only when the current chunk uses algoID, holds one value and is followed
        /// directly by the end tag, on which the reader then stands. After a consumed chunk that is
        /// not followed by the end tag it returns false, and the caller reads text from the new
        /// position.
        /// </summary>
        private bool TryReadContentAsValue<T>(int algoID, out T result)
        {
            if(_nodeType == XmlNodeType.Attribute)
                return TryReadAttributeAsValue<T>(algoID, out result);

            int originalXmlNodeType =  privateMoveToContent();
            if (_internalParser._algorithmData  != null && _internalParser._algorithmId == algoID)
            {
                T[] data = (T[])_internalParser.convertEncodingAlgorithmDataToObject();
                if (data.Length == 1)
                {
                    result = data[0];
                    _internalParser.next();
                    originalXmlNodeType = privateMoveToContent();
                    refreshReaderState();
                    if (originalXmlNodeType == StAXDocumentParser.END_ELEMENT)
                    {
                        return true;
                    }
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Element form of the typed read: steps past the start element, and on success also
        /// consumes the end tag before refreshing reader fields.
        /// </summary>
        private bool TryReadElementContentAsValue<T>(int algoID, out T result)
        {
            int nodeType = _internalParser._eventType;
            if (nodeType == StAXDocumentParser.START_ELEMENT)
                nodeType = _internalParser.next();

            int tempXmlNodeType = privateMoveToContent();
            if (_internalParser._algorithmData != null && _internalParser._algorithmId == algoID)
            {
                T[] data = (T[]) _internalParser.convertEncodingAlgorithmDataToObject();
                if (data.Length == 1)
                {
                    result = data[0];
                    _internalParser.next();

                    tempXmlNodeType = privateMoveToContent();
                    if (tempXmlNodeType == StAXDocumentParser.END_ELEMENT)
                    {
                        _internalParser.next();
                        refreshReaderState();
                        return true;
                    }
                    refreshReaderState();
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Moves to content first, so surrounding comments and whitespace are skipped.
        /// </summary>
        public override bool IsStartElement()
        {
            int moveToContentType = privateMoveToContentWithRefresh();
            return moveToContentType == StAXDocumentParser.START_ELEMENT;
        }

        /// <summary>
        /// Matches by local name and namespace with the reference-then-value checks below.
        /// </summary>
        public override bool IsStartElement(string localname, string ns)
        {
            if (privateMoveToContentWithRefresh() == StAXDocumentParser.START_ELEMENT)
            {
                if (IsLocalname(localname) && IsNamespaceUri(ns))
                {
                    return true;
                }
            }
            return false;
        }

        public override bool IsStartElement(string name)
        {
            if(privateMoveToContentWithRefresh() == StAXDocumentParser.START_ELEMENT)
            {
                 if (_qName.getQNameString(_nameTable) == name)
                 {
                     // The caller's string instance is stored as the name's qualified form.
                     _qName.qName = name;
                     return true;
                 }
            }
            return false;
        }

        /// <summary>
        /// Reference comparison first. On a value match the stored local name is replaced with the
        /// caller's instance, so the next call with the same instance succeeds by reference alone.
        /// </summary>
        private bool IsLocalname(string name)
        {
            if (object.ReferenceEquals(name, _qName.localName)) return true;

            if (name == _qName.localName)
            {
                _qName.localName = name;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same reference-then-value check for the namespace, storing the caller's instance on a
        /// match.
        /// </summary>
        private bool IsNamespaceUri(string ns)
        {
            if (object.ReferenceEquals(ns, _qName.namespaceUri)) return true;

            if (ns == _qName.namespaceUri)
            {
                _qName.namespaceUri = ns;
                return true;
            }
            return false;
        }

        /// <summary>
        /// On a start element with the given local name and namespace, reads past it. In any other
        /// case the reader is refreshed and the base method throws XmlException for the mismatch.
        /// </summary>
        public override void ReadStartElement(string localname, string ns)
        {
            int xmlNodeType = _internalParser._eventType;
            if (xmlNodeType == StAXDocumentParser.START_ELEMENT || privateMoveToContent() == StAXDocumentParser.START_ELEMENT)
            {
                // _qName is taken from the parser because privateMoveToContent does not refresh
                // reader fields.
                _qName = _internalParser._qualifiedName;
                if (IsLocalname(localname) && IsNamespaceUri(ns))
                {
                    Read();
                    return;
                }
            }
            refreshReaderState();
            base.ReadStartElement(localname, ns);
        }

        public override void ReadStartElement(string name)
        {
            int xmlNodeType = _internalParser._eventType;
            if (xmlNodeType == StAXDocumentParser.START_ELEMENT || privateMoveToContent() == StAXDocumentParser.START_ELEMENT)
            {
               _qName = _internalParser._qualifiedName;
                if (_qName.getQNameString(_nameTable) == name)
                {
                    _qName.qName = name;
                    Read();
                    return;
                }
            }
            refreshReaderState();
            base.ReadStartElement(name);
        }

        /// <summary>
        /// On a start element, the parser moves past it directly without a name check.
        /// </summary>
        public override void ReadStartElement()
        {
            int nodeType = _internalParser._eventType;
            if (nodeType == StAXDocumentParser.START_ELEMENT || privateMoveToContent() == StAXDocumentParser.START_ELEMENT)
            {
                _internalParser.next();
                refreshReaderState();
            }
            else
            {
                refreshReaderState();
                base.ReadStartElement();
            }
        }

        /// <summary>
        /// Consumes an end tag when one is current or follows after non-content; otherwise the base
        /// method reports the mismatch.
        /// </summary>
        public override void ReadEndElement()
        {
            //Check current node first
            int nodeType = _internalParser._eventType;
            if (nodeType == StAXDocumentParser.END_ELEMENT || privateMoveToContent() == StAXDocumentParser.END_ELEMENT)
            {
                _internalParser.next();
                refreshReaderState();
            }
            else
            {
                refreshReaderState();
                base.ReadEndElement();
            }
        }

        /// <summary>
        /// Advances one event. At END_DOCUMENT it returns false without calling the parser, whose
        /// next() would throw there. Attribute position and depth offset are cleared before the
        /// refresh so the new node starts from element level. A parser failure sets ReadState.Error
        /// and rethrows.
        /// </summary>
        public override bool Read()
        {
            if (_internalParser._eventType == StAXDocumentParser.END_DOCUMENT)
                return false;

            int ev;
            try
            {
                ev = _internalParser.next();
                _currentAttributeIndex = -1;
                _depthIncrement = 0;
                refreshReaderState();
            }
            catch
            {
                _readState = ReadState.Error;
                throw;
            }

            if (ev == StAXDocumentParser.END_DOCUMENT)
            {
                _readState = ReadState.EndOfFile;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps parser event codes to node types by position. Example: CHARACTERS (3) gives Text,
        /// END_DOCUMENT (6) gives None, DTD (9) gives DocumentType. The order must match the
        /// parser's event constants.
        /// </summary>
        private readonly XmlNodeType[] __eventNodeTypeMap = new XmlNodeType[]{
                                                                                  XmlNodeType.Element,
                                                                                  XmlNodeType.EndElement,
                                                                                  XmlNodeType.ProcessingInstruction,
                                                                                  XmlNodeType.Text,
                                                                                  XmlNodeType.Comment,
                                                                                  XmlNodeType.Document,
                                                                                  XmlNodeType.None,
                                                                                  XmlNodeType.EntityReference,
                                                                                  XmlNodeType.Attribute,
                                                                                  XmlNodeType.DocumentType,
                                                                                  XmlNodeType.CDATA,
                                                                                  XmlNodeType.Whitespace
                                                                              };
        /// <summary>
        /// Copies the parser's current event into the reader fields and drops cached values and
        /// attribute position. Event codes outside the map mark the reader as errored.
        /// </summary>
        private void refreshReaderState()
        {
            int ev = _internalParser._eventType;
            _dataAsString = null;
            _data = null;
            _currentAttributeIndex = -1;
            _attributeCount = 0;
            if (ev < 0 || ev > __eventNodeTypeMap.Length)
            {
                _nodeType = XmlNodeType.None;
                _readState = ReadState.Error;
                return;
            }
            else _nodeType = __eventNodeTypeMap[ev];

            // Events without a case, such as entity references and document start, keep the
            // previous name, value flag and read state and change only the node type.
            switch (ev)
            {
                // Attributes belong only to start elements, so _attributeCount is set only here.
                case StAXDocumentParser.START_ELEMENT:
                    _qName = _internalParser._qualifiedName;
                    _attributeCount = _internalParser.getAttributeCount();
                    _depthIncrement = 0;
                    _hasValue = false;
                    _readState = ReadState.Interactive;
                    return;
                case StAXDocumentParser.END_ELEMENT:
                    // The parser restored the element's name when it popped the stack, so the end
                    // tag reports the same name as its start tag.
                    _qName = _internalParser._qualifiedName;
                    _hasValue = false;
                    _depthIncrement = 1;
                    _readState = ReadState.Interactive;
                    return;
                case StAXDocumentParser.CHARACTERS:
                case StAXDocumentParser.COMMENT:
                case StAXDocumentParser.CDATA:
                case StAXDocumentParser.WHITESPACE:
                    _depthIncrement = 1;
                    // Text is present when the parser holds characters, algorithm data or PI data.
                    _hasValue = _internalParser.hasValue();
                    _readState = ReadState.Interactive;
                    return;
                case StAXDocumentParser.END_DOCUMENT:
                    _depthIncrement = 0;
                    _qName = __emptyQName;
                    _readState = ReadState.EndOfFile;
                    _hasValue = false;
                    return;
                // The DTD is named "dtd"; its identifiers are kept by the parser as SYSTEM and
                // PUBLIC attributes, read with GetAttribute.
                case StAXDocumentParser.DTD:
                    _qName = new QualifiedName(String.Empty, String.Empty, "dtd");
                    _data = _dataAsString = null;
                    _hasValue = false;
                    _depthIncrement = 1;
                    _readState = ReadState.Interactive;
                    break;
                case StAXDocumentParser.PROCESSING_INSTRUCTION:
                    _qName = new QualifiedName(String.Empty, String.Empty, _internalParser._piTarget);
                    _dataAsString = _internalParser._piData;
                    _data = _dataAsString;
                    // A PI with empty data still has a value, and only a null data string means
                    // none.
                    _hasValue = null == _dataAsString ? false : true;
                    _depthIncrement = 1;
                    _readState = ReadState.Interactive;
                    break;
            }
        }

        /// <summary>
        /// Entity references cannot be expanded by this reader.
        /// </summary>
        public override void ResolveEntity()
        {
            throw new NotSupportedException();
        }


        //
        // XmlFastInfosetReader specific methods
        //

        public ReaderVocabulary Vocabulary
        {
            // Get and set go to the parser. Setting null gives the parser a new internal
            // vocabulary, which is cleared on each reset, while a caller's vocabulary is kept
            // across documents.
            get
            {
                return _internalParser.getVocabulary();
            }
            set
            {
                _internalParser.setVocabulary(value);
            }
        }

        /// <summary>
        /// Copies the current node and everything below it to writer. Every branch writes one node
        /// and advances the reader. The loop stops on the end tag at the starting depth, or once
        /// the depth falls below it or the node type becomes None.
        /// </summary>
        internal void WriteNode(XmlWriter writer)
        {
            int startDepth = Depth;
            do
            {
                switch (NodeType)
                {
                    case XmlNodeType.Text:
                        WriteTextNode(writer);
                        break;
                    case XmlNodeType.Whitespace:
                    case XmlNodeType.SignificantWhitespace:
                        writer.WriteWhitespace(Value);
                        Read();
                        break;
                    case XmlNodeType.Element:
                        WriteStartElementNode(writer);
                        break;
                    case XmlNodeType.CDATA:
                        writer.WriteCData(Value);
                        Read();
                        break;

                    case XmlNodeType.EntityReference:
                        writer.WriteEntityRef(Name);
                        Read();
                        break;
                    case XmlNodeType.ProcessingInstruction:
                    case XmlNodeType.XmlDeclaration:
                        writer.WriteProcessingInstruction(Name, Value);
                        Read();
                        break;
                    case XmlNodeType.Comment:
                        writer.WriteComment(Value);
                        Read();
                        break;
                    case XmlNodeType.DocumentType:
                        // The DTD is written under the name "dtd" with the identifiers the parser
                        // exposes as attributes.
                        writer.WriteDocType("dtd", GetAttribute("PUBLIC"), GetAttribute("SYSTEM"), null);
                        Read();
                        break;
                    case XmlNodeType.EndElement:
                        writer.WriteFullEndElement();
                        // Returns without reading past the end tag of the starting element, which
                        // is left for the caller.
                        if (Depth == startDepth && NodeType == XmlNodeType.EndElement)
                            return;
                        Read();
                        break;
                }
            }
            while (Depth >= startDepth && NodeType != XmlNodeType.None);
        }

        /// <summary>
        /// Algorithm-encoded text goes through WriteEAData so binary data keeps its binary form;
        /// plain text is written as a string.
        /// </summary>
        private void WriteTextNode(XmlWriter writer)
        {
            if (_internalParser._algorithmData != null)
            {
                WriteEAData(writer, _internalParser._algorithmId);
            }
            else
            {
                writer.WriteString(Value);
                Read();
            }
        }

        /// <summary>
        /// BASE64 and HEXADECIMAL data are both written with WriteBase64, so hex content comes out
        /// as base64 text. Empty data writes nothing but still advances. Other algorithms are
        /// written in their text form.
        /// </summary>
        private void WriteEAData(XmlWriter writer, int algorithmId)
        {
            switch (algorithmId)
            {
                case EncodingAlgorithmIndexes.BASE64:
                    byte[] data = (byte[])_internalParser.convertEncodingAlgorithmDataToObject();
                    if (data != null && data.Length > 0) writer.WriteBase64(data, 0, data.Length);
                    Read();
                    break;

                case EncodingAlgorithmIndexes.HEXADECIMAL:
                    data = (byte[])_internalParser.convertEncodingAlgorithmDataToObject();
                    if (data != null && data.Length > 0) writer.WriteBase64(data, 0, data.Length);
                    Read();
                    break;
                default:
                    writer.WriteString(Value);
                    Read();
                    break;
            }
        }

        /// <summary>
        /// Writes the start tag and every attribute, including the xmlns pseudo-attributes the
        /// parser adds for namespace declarations. Read then leaves the last attribute and moves to
        /// the element's first child.
        /// </summary>
        private void WriteStartElementNode(XmlWriter writer)
        {
            writer.WriteStartElement(Prefix, LocalName, NamespaceURI);
            if (MoveToFirstAttribute())
            {
                do
                {
                    writer.WriteStartAttribute(Prefix, LocalName, NamespaceURI);
                    writer.WriteString(Value);
                    writer.WriteEndAttribute();
                } while (MoveToNextAttribute());
            }
            Read();
        }

        private delegate void ProvideVocabularyCallback(string uri, Decoder decoder);

        /// <summary>
        /// Gives the URI and this reader to VocabularyProvider, so the provider can set Vocabulary
        /// before decoding goes on. The decoder argument is not passed on.
        /// </summary>
        private void OnExternalVocabulary(string uri, Decoder decoder)
        {
            if (VocabularyProvider != null)
            {
                VocabularyProvider.ProvideVocabulary(uri, this);
            }
            else
                throw new IOException("No external vocabularies registered");
        }

        /// <summary>
        /// Low-level Fast Infoset decoding. All reads go through one octet buffer, and decoded text
        /// goes to a shared char buffer. Vocabulary tables live in _v and are aliased in fields for
        /// speed, so any vocabulary change must reassign those fields.
        /// </summary>
        private class Decoder
        {
            /// <summary>
            /// Result codes of decodeNonIdentifyingStringOnFirstBit: a literal string now in
            /// _charBuffer, an index now in _integer, encoding-algorithm octets now in the octet
            /// buffer, or an empty string.
            /// </summary>
            public const int NISTRING_STRING = 0;
            public const int NISTRING_INDEX = 1;
            public const int NISTRING_ENCODING_ALGORITHM = 2;
            public const int NISTRING_EMPTY_STRING = 3;

            public const String STRING_INTERNING_SYSTEM_PROPERTY = "Sysalin.FastInfoset.parser.string-interning";
            public const String BUFFER_SIZE_SYSTEM_PROPERTY = "Sysalin.FastInfoset.parser.buffer-size";
            /// <summary>
            /// Initial octet buffer size, replaced by the buffer-size system property when it
            /// parses as a positive integer.
            /// </summary>
            protected static int _bufferSizeSystemDefault = 1024;
            protected static QualifiedName DEFAULT_NAMESPACE_DECLARATION = new QualifiedName(String.Empty, EncodingConstants.XMLNS_NAMESPACE_NAME, EncodingConstants.XMLNS_NAMESPACE_PREFIX, EncodingConstants.XMLNS_NAMESPACE_PREFIX);

            /// <summary>
            /// Smallest size the octet buffer grows to in ensureOctetBufferSize.
            /// </summary>
            protected int _bufferSize;
            private Stream _s;
            private ProvideVocabularyCallback _provideVocabulary;
            protected EncodingAlgorithmInputStream _encodingAlgorithmInputStream;
            protected IDictionary<string, EncodingAlgorithm> _registeredEncodingAlgorithms;
            protected ReaderVocabulary _v;
            /// <summary>
            /// Aliases of tables in _v; setVocabulary and the constructor must update them whenever
            /// _v changes.
            /// </summary>
            protected PrefixArray _prefixTable;
            protected QualifiedNameArray _elementNameTable;
            protected QualifiedNameArray _attributeNameTable;
            protected ContiguousCharArrayArray _characterContentChunkTable;
            protected StringArray _attributeValueTable;
            /// <summary>
            /// reset clears _v only when it is internal, so a caller's vocabulary is kept across
            /// documents.
            /// </summary>
            protected bool _vIsInternal;
            protected List<Notation> _notations;
            protected List<UnparsedEntity> _unparsedEntities;
            /// <summary>
            /// Octet currently being read bit by bit in readBits; decodeEIIIndexMedium and
            /// decodeEIIIndexLarge also read its low bits.
            /// </summary>
            protected int _b;
            protected bool _terminate;
            protected bool _doubleTerminate;
            /// <summary>
            /// Set from the add-to-table bit of the last non-identifying string, telling the caller
            /// to add the value to its table.
            /// </summary>
            protected bool _addToTable;
            /// <summary>
            /// Table index produced when a non-identifying string is encoded as an index.
            /// </summary>
            protected int _integer;
            /// <summary>
            /// Identifier produced by the last decode: an index into a table, a restricted alphabet
            /// id or an encoding algorithm id, depending on the caller.
            /// </summary>
            protected int _identifier;
            protected int _prefixIndex;
            /// <summary>
            /// Holds raw input. Bytes from _octetBufferOffset up to _octetBufferEnd have not been
            /// read yet. It may be the caller's own array after setInput.
            /// </summary>
            protected byte[] _octetBuffer;
            /// <summary>
            /// True while _octetBuffer is a caller's array, so clear() puts the default buffer
            /// back.
            /// </summary>
            protected bool _releaseOctetBuffer;
            private byte[] _defaultOctetBuffer;
            /// <summary>
            /// Start of the last octet string whose bytes were skipped, not decoded; restricted
            /// alphabet decoding and the algorithm stream read from here.
            /// </summary>
            protected int _octetBufferStart;
            protected int _octetBufferOffset;
            protected int _octetBufferEnd;
            protected int _octetBufferLength;
            /// <summary>
            /// Scratch text for the last decoded string, overwritten by the next decode, so callers
            /// copy it or use it before decoding again.
            /// </summary>
            protected char[] _charBuffer;
            protected int _charBufferLength;
            protected DuplicateAttributeVerifier _duplicateAttributeVerifier;
            /// <summary>
            /// Made with throwOnInvalidBytes true, so malformed UTF-8 throws instead of being
            /// replaced.
            /// </summary>
            protected System.Text.Decoder _utf8decoder;
            protected XmlNameTable _nameTable;
            protected int _namespaceUriIndex;
            protected int _bitsLeftInOctet;
            protected int _maxBlockLength = int.MaxValue;

            /// <summary>
            /// A value that does not parse as an integer is ignored and the default of 1024 stays;
            /// zero and negative values are ignored too.
            /// </summary>
            static Decoder()
            {
                string bufferSize = SystemProperties.getProperty(BUFFER_SIZE_SYSTEM_PROPERTY, Convert.ToString(_bufferSizeSystemDefault));
                try
                {
                    int size = int.Parse(bufferSize);
                    if (size > 0)
                    {
                        _bufferSizeSystemDefault = size;
                    }
                }
                catch (FormatException)
                {
                }
            }

            /// <summary>
            /// Allocates the buffers; the default octet buffer is remembered so clear() can restore
            /// it after an array input.
            /// </summary>
            private void InitBlock()
            {
                _charBuffer = new char[512];
                _octetBuffer = new byte[_bufferSizeSystemDefault];
                _defaultOctetBuffer = _octetBuffer;
                _releaseOctetBuffer = true;
                _bufferSize = _bufferSizeSystemDefault;
                _registeredEncodingAlgorithms = new Dictionary<string, EncodingAlgorithm>();
                _encodingAlgorithmInputStream = new EncodingAlgorithmInputStream(this);
                _duplicateAttributeVerifier = new DuplicateAttributeVerifier();
            }

            /// <summary>
            /// Starts with a fresh internal vocabulary and aliases its tables. _releaseOctetBuffer
            /// is set false again because the buffer is the decoder's own.
            /// </summary>
            public Decoder(XmlNameTable nameTable)
            {
                System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding(true, true);
                _utf8decoder = utf8.GetDecoder();

                _nameTable = nameTable;
                InitBlock();

                _v = new ReaderVocabulary();

                _prefixTable = _v.prefix;
                _elementNameTable = _v.elementName;
                _attributeNameTable = _v.attributeName;
                _characterContentChunkTable = _v.characterContentChunk;
                _attributeValueTable = _v.attributeValue;

                _vIsInternal = true;
                _releaseOctetBuffer = false;
            }

            public void setProvideVocabularyCallback(ProvideVocabularyCallback callback)
            {
                _provideVocabulary = callback;
            }

            public void setNameTable(XmlNameTable nt)
            {
                _nameTable = nt;
            }

            public void setBufferSize(int bufferSize)
            {
                if (_bufferSize > _octetBuffer.Length)
                {
                    _bufferSize = bufferSize;
                }
            }

            public int getBufferSize()
            {
                return _bufferSize;
            }

            /// <summary>
            /// Largest octet count ensureOctetBufferSize accepts for one block; larger lengths
            /// throw FastInfosetException.
            /// </summary>
            public void setMaxBlockLength(int value)
            {
                _maxBlockLength = value;
            }

            public int getMaxBlockLength()
            {
                return _maxBlockLength;
            }

            /// <summary>
            /// Maps the URI to the algorithm, finds the URI in the vocabulary's algorithm table or
            /// appends it, and returns its position plus 32. Example: a URI appended as the third
            /// entry makes Add return 3, so the position is 2 and 34 is returned.
            /// </summary>
            protected int registerEncodingAlgorithm(string uri, EncodingAlgorithm algorithm)
            {
                if (_registeredEncodingAlgorithms == null)
                    _registeredEncodingAlgorithms = new Dictionary<string, EncodingAlgorithm>();

                _registeredEncodingAlgorithms[uri] = algorithm;

                int index = -1;
                for (int i = 0; i < _v.encodingAlgorithm._size; i++)
                {
                    if (_v.encodingAlgorithm._array[i] == uri)
                    {
                        index = i;
                        break;
                    }
                }
                if (index == -1)
                    index = _v.encodingAlgorithm.Add(uri) - 1;

                return index + 32;
            }

            /// <summary>
            /// Clears terminator flags and, for an internal vocabulary, every table, so indexes
            /// from an earlier document cannot be reused.
            /// </summary>
            public virtual void reset()
            {
                _terminate = _doubleTerminate = false;
                if (_vIsInternal)
                {
                    _v.Clear();
                }
            }

            /// <summary>
            /// Resets, and stops using a caller's array as the octet buffer.
            /// </summary>
            public void clear()
            {
                reset();
                if (_releaseOctetBuffer)
                    _octetBuffer = _defaultOctetBuffer;
            }


            /// <summary>
            /// A null argument makes a new internal vocabulary; any other vocabulary is kept
            /// through resets. The table aliases are reassigned in both cases.
            /// </summary>
            public void setVocabulary(ReaderVocabulary v)
            {
                _vIsInternal = false;
                if (v == null)
                {
                    v = _v = new ReaderVocabulary();
                    _vIsInternal = true;
                }
                _v = v;

                _prefixTable = _v.prefix;
                _elementNameTable = _v.elementName;
                _attributeNameTable = _v.attributeName;
                _characterContentChunkTable = _v.characterContentChunk;
                _attributeValueTable = _v.attributeValue;
            }

            public ReaderVocabulary getVocabulary()
            {
                return _v;
            }


            /// <summary>
            /// Uses the caller's array slice as the octet buffer without copying. Reading past the
            /// slice reaches Stream.Null, which gives no bytes, so it ends in EndOfStreamException.
            /// </summary>
            public void setInput(byte[] input, int offset, int length)
            {
                _s = Stream.Null;
                _releaseOctetBuffer = true;
                _octetBuffer = input;
                _octetBufferOffset = offset;
                _octetBufferEnd = offset + length;
                reset();
            }

            /// <summary>
            /// Empties the buffer window so the next read pulls from the new stream, and resets
            /// decoding state.
            /// </summary>
            public void setInputStream(Stream s)
            {
                _s = s;
                _octetBufferOffset = 0;
                _octetBufferEnd = 0;
                _releaseOctetBuffer = false;
                reset();
            }

            /// <summary>
            /// After the header, an octet of zero means no optional properties; any other value
            /// except one that selects only the initial vocabulary throws IOException.
            /// </summary>
            protected void decodeDII()
            {
                int b = read();
                if (b == 0x20)
                {
                    decodeInitialVocabulary();
                }
                else if (b != 0)
                {
                    throw new IOException("Optional values (other than initial vocabulary) of DII not supported");
                }
            }

            /// <summary>
            /// Reads and discards each additional-data item: an identifier string and a
            /// length-prefixed octet string skipped by moving the offset past it.
            /// </summary>
            protected void decodeAdditionalData()
            {
                int numberOfItems = decodeNumberOfItemsOfSequence();
                for (int i = 0; i < numberOfItems; i++)
                {
                    decodeNonEmptyOctetStringOnSecondBitAsUtf8String();

                    // Decode length
                    decodeNonEmptyOctetStringLengthOnSecondBit();

                    ensureOctetBufferSize();

                    _octetBufferStart = _octetBufferOffset;
                    _octetBufferOffset += _octetBufferLength;
                }
            }

            /// <summary>
            /// Reads two flag octets and decodes each table they select, in the fixed order tested
            /// below. When only the external vocabulary flag is set, that vocabulary is loaded and
            /// nothing else is read.
            /// </summary>
            protected void decodeInitialVocabulary()
            {
                int refMask = read();
                int tableMask = read();

                if (refMask == 0x10 && tableMask == 0)
                {
                    decodeExternalVocabularyURI();
                    return;
                }

                if ((refMask & 0x10) > 0)
                {
                    decodeExternalVocabularyURI();
                }

                // Restricted Alphabet
                if ((refMask & 0x08) > 0)
                {
                    decodeTableItems(_v.restrictedAlphabet);
                }

                // Encodings
                if ((refMask & 0x04) > 0)
                {
                    decodeTableItems(_v.encodingAlgorithm);
                }

                // Prefixes
                if ((refMask & 0x02) > 0)
                {
                    decodeTableItems(_v.prefix);
                }

                // Namespace Name
                if ((refMask & 0x01) > 0)
                {
                    decodeTableItems(_v.namespaceUri);
                }

                // Local Names
                if ((tableMask & 0x80) > 0)
                {
                    decodeTableItems(_v.localName);
                }

                // Other NCNames
                if ((tableMask & 0x40) > 0)
                {
                    decodeTableItems(_v.otherNCName);
                }

                // Other URIs
                if ((tableMask & 0x20) > 0)
                {
                    decodeTableItems(_v.otherURI);
                }

                // Attribute Values
                if ((tableMask & 0x10) > 0)
                {
                    decodeNIStringTableItems(_v.attributeValue);
                }

                // Character Content Chunk
                if ((tableMask & 0x08) > 0)
                {
                    decodeTableItems(_v.characterContentChunk);
                }

                // Other Strings
                if ((tableMask & 0x04) > 0)
                {
                    decodeTableItems(_v.otherString);
                }

                // Element Name Surrogates
                if ((tableMask & 0x02) > 0)
                {
                    decodeTableItems(_v.elementName, false);
                }

                // Attribute Name Surrogates
                if ((tableMask & 0x01) > 0)
                {
                    decodeTableItems(_v.attributeName, true);
                }
            }

            /// <summary>
            /// Decodes the vocabulary URI and hands it to the callback, which may swap the
            /// vocabulary before the other tables are read into it.
            /// </summary>
            protected void decodeExternalVocabularyURI()
            {
                if (_provideVocabulary == null)
                {
                    throw new IOException("No external vocabularies registered");
                }
                else
                {
                    String uri = decodeNonEmptyOctetStringOnSecondBitAsUtf8String();
                    _provideVocabulary(uri, this);
                }
            }

            /// <summary>
            /// Each item is a length-prefixed UTF-8 string appended to the table in order, so its
            /// position becomes its index.
            /// </summary>
            protected void decodeTableItems(StringArray array)
            {
                int numberOfItems = decodeNumberOfItemsOfSequence();
                for (int i = 0; i < numberOfItems; i++)
                {
                    array.Add(decodeNonEmptyOctetStringOnSecondBitAsUtf8String());
                }
            }

            /// <summary>
            /// Items use the non-identifying string form; only literal and empty strings are
            /// accepted, and indexes or algorithm data throw.
            /// </summary>
            protected void decodeNIStringTableItems(StringArray array)
            {
                int numberOfItems = decodeNumberOfItemsOfSequence();
                for (int i = 0; i < numberOfItems; i++)
                {
                    switch (decodeNonIdentifyingStringOnFirstBit())
                    {
                        case NISTRING_STRING:
                            array.Add(new string(_charBuffer, 0, _charBufferLength));
                            break;
                        case NISTRING_EMPTY_STRING:
                            array.Add("");
                            break;
                        default:
                            throw new FastInfosetException("Illegal state for decoding of EncodedCharacterString");
                    }
                }
            }
            protected void decodeTableItems(PrefixArray array)
            {
                int numberOfItems = decodeNumberOfItemsOfSequence();
                for (int i = 0; i < numberOfItems; i++)
                {
                    array.Add(decodeNonEmptyOctetStringOnSecondBitAsUtf8String());
                }
            }

            /// <summary>
            /// Character chunks are appended with their decoded chars, which the table holds itself
            /// so they survive the next decode.
            /// </summary>
            protected void decodeTableItems(ContiguousCharArrayArray array)
            {
                int numberOfItems = decodeNumberOfItemsOfSequence();
                for (int i = 0; i < numberOfItems; i++)
                {
                    switch (decodeNonIdentifyingStringOnFirstBit())
                    {
                        case NISTRING_STRING:
                            array.Add(_charBuffer, _charBufferLength);
                            break;
                        case NISTRING_EMPTY_STRING:
                            array.Add(_charBuffer, 0);
                            break;
                        default:
                            throw new FastInfosetException("Illegal state for decoding of EncodedCharacterString");
                    }
                }
            }

            protected void decodeTableItems(CharArrayArray array)
            {
                int numberOfItems = decodeNumberOfItemsOfSequence();
                for (int i = 0; i < numberOfItems; i++)
                {
                    switch (decodeNonIdentifyingStringOnFirstBit())
                    {
                        case NISTRING_STRING:
                            array.Add(new CharArray(_charBuffer, 0, _charBufferLength, true));
                            break;
                        case NISTRING_EMPTY_STRING:
                            array.Add(new CharArray(_charBuffer, 0, 0, false));
                            break;
                        default:
                            throw new FastInfosetException("Illegal state for decoding of EncodedCharacterString");
                    }
                }
            }

            /// <summary>
            /// Each name surrogate starts with an octet whose two low bits say whether prefix and
            /// namespace indexes follow. Index 0 means the xml prefix or XML namespace, and larger
            /// values are table positions plus one. A prefix with namespace index other than 0
            /// after prefix 0, or a prefix without a namespace, throws.
            /// </summary>
            protected void decodeTableItems(QualifiedNameArray array, bool isAttribute)
            {
                int numberOfItems = decodeNumberOfItemsOfSequence();
                for (int i = 0; i < numberOfItems; ++i)
                {
                    int b = read();

                    String p = "";
                    int pi = -1;
                    String n = "";
                    int nsi = -1;
                    if ((b & 0x02) > 0)
                        pi = decodeIntegerIndexOnSecondBit();
                    if ((b & 0x01) > 0)
                        nsi = decodeIntegerIndexOnSecondBit();

                    if (pi == 0 && nsi != 0)
                    {
                        throw new FastInfosetException("\"xml\" prefix  with a namespace name other than XML namespace name");
                    }
                    else if (pi == 0)
                    {
                        p = "xml";
                    }
                    else if (pi > 0)
                    {
                        p = _v.prefix.Get(pi - 1);
                    }

                    if (nsi == 0)
                    {
                        n = "http://www.w3.org/XML/1998/namespace";
                    }
                    else if (nsi > 0)
                    {
                        n = _v.namespaceUri.Get(nsi - 1);
                    }

                    if (n == "" && p != "")
                    {
                        throw new FastInfosetException("Name surrogate prefix is present when namespace name is absent");
                    }

                    int li = decodeIntegerIndexOnSecondBit();
                    String l = _v.localName.Get(li);

                    // Names come from the vocabulary's pool; attribute names also get value
                    // storage for the duplicate check.
                    QualifiedName q = _v._qnamePool.Take();
                    q.Init(p, n, l, pi, nsi, li, _nameTable);

                    if (isAttribute)
                    {
                        q.createAttributeValues(256);
                    }

                    array.Add(q);
                }
            }

            /// <summary>
            /// Decodes a count of at least one. Example: octet 5 gives 6; octet 0x80 followed by
            /// 0x00 and 0x01 gives 1 + 129 = 130.
            /// </summary>
            protected int decodeNumberOfItemsOfSequence()
            {
                int b = read();
                if (b < 128)
                {
                    return b + 1;
                }
                else
                {
                    return ((((b & 0x0F) << 16) | (read() << 8) | read())) + 129;
                }
            }

            /// <summary>
            /// Reads notation entries while the leading octet's top six bits match, then requires
            /// 0xF0 after the last one. The two low flag bits say whether the public and system
            /// identifiers follow.
            /// </summary>
            protected void decodeNotations()
            {
                if (_notations == null)
                {
                    _notations = new List<Notation>();
                }
                else
                {
                    _notations.Clear();
                }

                int b;
                while (((b = read()) & 0xFC) == 0xC0)
                {
                    String n = decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherNCName);

                    String p = (b & 2) > 0 ? decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherURI) : "";
                    String s = (b & 1) > 0 ? decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherURI) : "";

                    Notation notation = new Notation(n, p, s);
                    _notations.Add(notation);
                }

                if (b != 0xF0)
                {
                    throw new FastInfosetException("Notation IIs not terminated correctly");
                }
            }

            /// <summary>
            /// Same loop for unparsed entities; the system identifier is required and the public
            /// one optional, followed by the notation name.
            /// </summary>
            protected void decodeUnparsedEntities()
            {
                if (_unparsedEntities == null)
                {
                    _unparsedEntities = new List<UnparsedEntity>();
                }
                else
                {
                    _unparsedEntities.Clear();
                }

                int b;
                while (((b = read()) & 0xFE) == 0xD0)
                {
                    String n = decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherNCName);

                    String p = decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherURI);
                    String s = (b & 1) > 0 ? decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherURI) : "";

                    String name = decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherNCName);

                    UnparsedEntity unparsedEntity = new UnparsedEntity(n, p, s, name);
                    _unparsedEntities.Add(unparsedEntity);
                }

                if (b != 0xF0)
                {
                    throw new FastInfosetException("Unparsed entities not terminated correctly");
                }
            }

            protected String decodeCharacterEncodingScheme()
            {
                return decodeNonEmptyOctetStringOnSecondBitAsUtf8String();
            }

            /// <summary>
            /// Returns the version string. A literal may be added to the otherString table for
            /// later index references, and an index returns that table's entry.
            /// </summary>
            protected String decodeVersion()
            {
                switch (decodeNonIdentifyingStringOnFirstBit())
                {
                    case NISTRING_STRING:
                        {
                            String version = new String(_charBuffer, 0, _charBufferLength);
                            if (_addToTable)
                            {
                                _v.otherString.Add(new CharArrayString(version));
                            }

                            return version;
                        }
                    case NISTRING_ENCODING_ALGORITHM:
                        throw new FastInfosetException("Document version with encoding algorithm decoding not supported");
                    case NISTRING_INDEX:
                        return _v.otherString.Get(_integer).ToString();
                    case NISTRING_EMPTY_STRING:
                        break;
                }

                return "";
            }

            /// <summary>
            /// Example: low three bits of _b equal 1 and a next octet of 2 give (256 + 2) + 32 =
            /// 290.
            /// </summary>
            protected QualifiedName decodeEIIIndexMedium()
            {
                int i = ((_b & 0x07) << 8 | read()) + 32;
                return _v.elementName._array[i];
            }

            protected QualifiedName decodeEIIIndexLarge()
            {
                int i;
                if ((_b & 0x30) == 0x20)
                {
                    i = ((_b & 0x07) << 16 | read() << 8 | read()) + 2080;
                }
                else
                {
                    i = ((read() & 0x0F) << 16 | read() << 8 | read()) + 526368;
                }

                return _v.elementName._array[i];
            }

            /// <summary>
            /// The state is the two low bits of the name header: 0 is local name only, 1 adds a
            /// namespace, 3 adds prefix and namespace, and 2 throws.
            /// </summary>
            protected QualifiedName decodeLiteralQualifiedName(int state)
            {
                switch (state)
                {
                    case 0:
                        return _v._qnamePool.Take("", "", decodeIdentifyingNonEmptyStringOnFirstBit(_v.localName), -1, -1, _identifier, _nameTable);
                    case 1:
                        return _v._qnamePool.Take("", decodeIdentifyingNonEmptyStringIndexOnFirstBitAsNamespaceName(false), decodeIdentifyingNonEmptyStringOnFirstBit(_v.localName), -1, _namespaceUriIndex, _identifier, _nameTable);
                    case 2:
                        throw new FastInfosetException("Literal qualified name with prefix but no namespace name");
                    case 3:
                        return _v._qnamePool.Take(decodeIdentifyingNonEmptyStringIndexOnFirstBitAsPrefix(true), decodeIdentifyingNonEmptyStringIndexOnFirstBitAsNamespaceName(true), decodeIdentifyingNonEmptyStringOnFirstBit(_v.localName), _prefixIndex, _namespaceUriIndex, _identifier, _nameTable);
                    default:
                        throw new FastInfosetException("Illegal state when decoding literal qualified name of EII");
                }
            }

            /// <summary>
            /// Decodes a string whose encoding begins at the first bit of the next octet and
            /// reports its kind. Literal lengths are 1 to 8, 9 to 264, or a four-octet value plus
            /// 265, for example a medium length octet of 3 gives 12 octets. Index forms give 0 to
            /// 63, 64 upward, or 8256 upward. Literal text is left in _charBuffer.
            /// </summary>
            protected int decodeNonIdentifyingStringOnFirstBit()
            {
                int b = read();
                switch (DecoderStateTables.NISTRING[b])
                {
                    case 0:
                        _addToTable = (b & 0x40) > 0;
                        _octetBufferLength = (b & 0x07) + 1;
                        decodeUtf8StringAsCharBuffer();
                        return NISTRING_STRING;
                    case 1:
                        _addToTable = (b & 0x40) > 0;
                        _octetBufferLength = read() + 9;
                        decodeUtf8StringAsCharBuffer();
                        return NISTRING_STRING;
                    case 2:
                        {
                            _addToTable = (b & 0x40) > 0;
                            int i = (read() << 24 | read() << 16 | read() << 8 | read());
                            _octetBufferLength = i + 265;
                            decodeUtf8StringAsCharBuffer();
                            return NISTRING_STRING;
                        }
                    case 3:
                        _addToTable = (b & 0x40) > 0;
                        _octetBufferLength = (b & 0x07) + 1;
                        decodeUtf16StringAsCharBuffer();
                        return NISTRING_STRING;
                    case 4:
                        _addToTable = (b & 0x40) > 0;
                        _octetBufferLength = read() + 9;
                        decodeUtf16StringAsCharBuffer();
                        return NISTRING_STRING;
                    case 5:
                        {
                            _addToTable = (b & 0x40) > 0;
                            int i = (read() << 24 | read() << 16 | read() << 8 | read());
                            _octetBufferLength = i + 265;
                            decodeUtf16StringAsCharBuffer();
                            return NISTRING_STRING;
                        }
                    case 6:
                        _addToTable = (b & 0x40) > 0;
                        // The restricted alphabet id is split across two octets: four low bits of
                        // this octet and the high nibble of the next.
                        _identifier = ((b & 0x0F) << 4);
                        int bv = read();
                        _identifier |= (bv & 0xF0) >> 4;
                        decodeOctetsOnFifthBitOfNonIdentifyingStringOnFirstBit(bv);
                        decodeRestrictedAlphabetAsCharBuffer();
                        return NISTRING_STRING;
                    case 7:
                        _addToTable = (b & 0x40) > 0;
                        _identifier = ((b & 0x0F) << 4);
                        bv = read();
                        _identifier |= (bv & 0xF0) >> 4;
                        decodeOctetsOnFifthBitOfNonIdentifyingStringOnFirstBit(bv);
                        return NISTRING_ENCODING_ALGORITHM;
                    case 8:
                        _integer = (b & 0x3F);
                        return NISTRING_INDEX;
                    case 9:
                        _integer = (((b & 0x1F) << 8 | read()) + 64);
                        return NISTRING_INDEX;
                    case 10:
                        _integer = (((b & 0x0F) << 16 | read() << 8 | read()) + 8256);
                        return NISTRING_INDEX;
                    case 11:
                        return NISTRING_EMPTY_STRING;
                }

                throw new FastInfosetException("Illegal state when decoding non identifying string");
            }

            /// <summary>
            /// Reads an octet length from the low nibble and the following octets, makes sure the
            /// bytes are buffered, and skips over them. _octetBufferStart keeps their position for
            /// later decoding.
            /// </summary>
            protected void decodeOctetsOnFifthBitOfNonIdentifyingStringOnFirstBit(int b)
            {
                b &= 0x0F;
                switch (DecoderStateTables.NISTRING[b])
                {
                    case 0:
                        _octetBufferLength = b + 1;
                        break;
                    case 1:
                        _octetBufferLength = read() + 9;
                        break;
                    case 2:
                        int i = (read() << 24 | read() << 16 | read() << 8 | read());
                        _octetBufferLength = i + 265;
                        break;
                    default:
                        throw new FastInfosetException("Illegal state when decoding octets");
                }

                ensureOctetBufferSize();

                _octetBufferStart = _octetBufferOffset;
                _octetBufferOffset += _octetBufferLength;
            }

            /// <summary>
            /// Two low bits give the length: 1, 2, next octet plus 3, or a four-octet value plus
            /// 259. The octets are buffered and skipped the same way.
            /// </summary>
            protected void decodeOctetsOnSeventhBitOfNonIdentifyingStringOnThirdBit(int b)
            {
                switch (b & 0x03)
                {
                    case 0:
                        _octetBufferLength = 1;
                        break;
                    case 1:
                        _octetBufferLength = 2;
                        break;
                    case 2:
                        _octetBufferLength = read() + 3;
                        break;
                    case 3:
                        _octetBufferLength = read() << 24 | read() << 16 | read() << 8 | read();
                        _octetBufferLength += 259;
                        break;
                }

                ensureOctetBufferSize();

                _octetBufferStart = _octetBufferOffset;
                _octetBufferOffset += _octetBufferLength;
            }

            /// <summary>
            /// Decodes a name-like string. A literal is interned in the name table, appended to
            /// table, and its new position left in _identifier. Literal lengths are 1 to 64, next
            /// octet plus 65, or four octets plus 321. Index forms return an existing entry, for
            /// example index 70 from the medium form.
            /// </summary>
            protected String decodeIdentifyingNonEmptyStringOnFirstBit(StringArray table)
            {
                int b = read();
                switch (DecoderStateTables.ISTRING[b])
                {
                    case 0:
                        {
                            _octetBufferLength = b + 1;
                            decodeUtf8StringAsCharBuffer();
                            // Interning makes equal names share one instance, which the reader's
                            // reference checks rely on.
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _identifier = table.Add(s) - 1;
                            return s;
                        }
                    case 1:
                        {
                            _octetBufferLength = read() + 65;
                            decodeUtf8StringAsCharBuffer();
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _identifier = table.Add(s) - 1;
                            return s;
                        }
                    case 2:
                        {
                            int i = (read() << 24 | read() << 16 | read() << 8 | read());
                            _octetBufferLength = i + 321;
                            decodeUtf8StringAsCharBuffer();
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _identifier = table.Add(s) - 1;
                            return s;
                        }
                    case 3:
                        _identifier = b & 0x3F;
                        return table._array[_identifier];
                    case 4:
                        _identifier = ((b & 0x1F) << 8 | read()) + 64;
                        return table._array[_identifier];
                    case 5:
                        _identifier = ((b & 0x0F) << 16 | read() << 8 | read()) + 8256;
                        return table._array[_identifier];
                }

                throw new FastInfosetException("Illegal state when decoding identifying string on first bit");
            }

            /// <summary>
            /// Decodes a prefix, literal or indexed. Prefix indexes are one-based because 0 means
            /// the xml prefix, which is allowed only together with the XML namespace and only when
            /// the next octet holds that namespace's index form.
            /// </summary>
            protected String decodeIdentifyingNonEmptyStringOnFirstBitAsPrefix(bool namespaceUriPresent)
            {
                int b = read();
                switch (DecoderStateTables.ISTRING_PREFIX_NAMESPACE[b])
                {
                    case 6:
                        _octetBufferLength = EncodingConstants.XML_NAMESPACE_PREFIX_LENGTH;
                        decodeUtf8StringAsCharBuffer();

                        // A literal spelling of the reserved prefix is refused; that prefix may
                        // only appear in its index form.
                        if (_charBuffer[0] == 'x' && _charBuffer[1] == 'm' && _charBuffer[2] == 'l')
                        {
                            throw new FastInfosetException("The literal identifying string for the \"xml\" prefix is illegal");
                        }

                        {
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _prefixIndex = _v.prefix.Add(s);
                            return s;
                        }
                    case 7:
                        _octetBufferLength = EncodingConstants.XMLNS_NAMESPACE_PREFIX_LENGTH;
                        decodeUtf8StringAsCharBuffer();

                        if (_charBuffer[0] == 'x' && _charBuffer[1] == 'm' && _charBuffer[2] == 'l' && _charBuffer[3] == 'n' && _charBuffer[4] == 's')
                        {
                            throw new FastInfosetException("The prefix \"xmlns\" cannot be bound to any namespace explicitly");
                        }

                        {
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _prefixIndex = _v.prefix.Add(s);
                            return s;
                        }
                    case 0:
                    case 8:
                    case 9:
                        _octetBufferLength = b + 1;
                        decodeUtf8StringAsCharBuffer();
                        {
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _prefixIndex = _v.prefix.Add(s);
                            return s;
                        }
                    case 1:
                        _octetBufferLength = read() + 65;
                        decodeUtf8StringAsCharBuffer();
                        {
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _prefixIndex = _v.prefix.Add(s);
                            return s;
                        }
                    case 2:
                        {
                            int i = (read() << 24 | read() << 16 | read() << 8 | read());
                            _octetBufferLength = i + 321;
                            decodeUtf8StringAsCharBuffer();
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _prefixIndex = _v.prefix.Add(s);
                            return s;
                        }
                    case 10:
                        if (namespaceUriPresent)
                        {
                            _prefixIndex = 0;

                            if (DecoderStateTables.ISTRING_PREFIX_NAMESPACE[peak()] != 10)
                            {
                                throw new FastInfosetException("\"xml\" prefix  with a namespace name other than XML namespace name");
                            }

                            return "xml";
                        }
                        else
                        {
                            throw new FastInfosetException("\"xml\" prefix without an XML namespace name");
                        }
                    case 3:
                        _prefixIndex = b & 0x3F;
                        // Stored prefixes start at position 1, so the array index is one less than
                        // the decoded index.
                        return _v.prefix._array[_prefixIndex - 1];
                    case 4:
                        _prefixIndex = ((b & 0x1F) << 8 | read()) + 64;
                        return _v.prefix._array[_prefixIndex - 1];
                    case 5:
                        _prefixIndex = ((b & 0x0F) << 16 | read() << 8 | read()) + 8256;
                        return _v.prefix._array[_prefixIndex - 1];
                }

                throw new FastInfosetException("Illegal state when decoding identifying string for prefix on first bit");
            }

            /// <summary>
            /// Accepts only the indexed prefix forms; any literal octet falls through to the
            /// exception.
            /// </summary>
            protected String decodeIdentifyingNonEmptyStringIndexOnFirstBitAsPrefix(bool namespaceUriPresent)
            {
                int b = read();
                switch (DecoderStateTables.ISTRING_PREFIX_NAMESPACE[b])
                {
                    case 10:
                        if (namespaceUriPresent)
                        {
                            _prefixIndex = 0;

                            if (DecoderStateTables.ISTRING_PREFIX_NAMESPACE[peak()] != 10)
                            {
                                throw new FastInfosetException("\"xml\" prefix  with a namespace name other than XML namespace name");
                            }

                            return "xml";
                        }
                        else
                        {
                            throw new FastInfosetException("\"xml\" prefix without an XML namespace name");
                        }
                    case 3:
                        _prefixIndex = b & 0x3F;
                        return _v.prefix._array[_prefixIndex - 1];
                    case 4:
                        _prefixIndex = ((b & 0x1F) << 8 | read()) + 64;
                        return _v.prefix._array[_prefixIndex - 1];
                    case 5:
                        _prefixIndex = ((b & 0x0F) << 16 | read() << 8 | read()) + 8256;
                        return _v.prefix._array[_prefixIndex - 1];
                }

                throw new FastInfosetException("Illegal state when decoding identifying string for prefix on first bit");
            }

            /// <summary>
            /// Decodes a namespace name; literals are interned and appended to the namespace table,
            /// and indexes are one-based because 0 stands for the XML namespace.
            /// </summary>
            protected String decodeIdentifyingNonEmptyStringOnFirstBitAsNamespaceName(bool prefixPresent)
            {
                int b = read();
                switch (DecoderStateTables.ISTRING_PREFIX_NAMESPACE[b])
                {
                    case 0:
                    case 6:
                    case 7:
                        _octetBufferLength = b + 1;
                        decodeUtf8StringAsCharBuffer();
                        {
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _namespaceUriIndex = _v.namespaceUri.Add(s);
                            return s;
                        }
                    case 8:
                        _octetBufferLength = EncodingConstants.XMLNS_NAMESPACE_NAME_LENGTH;
                        decodeUtf8StringAsCharBuffer();

                        // A literal spelling of the xmlns namespace cannot be bound to a prefix
                        // and throws.
                        if (compareCharsWithCharBufferFromEndToStart(EncodingConstants.XMLNS_NAMESPACE_NAME_CHARS))
                        {
                            throw new FastInfosetException("The namespace \"http://www.w3.org/2000/xmlns/\" cannot be bound to any prfix explicitly");
                        }

                        {
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _namespaceUriIndex = _v.namespaceUri.Add(s);
                            return s;
                        }
                    case 9:
                        _octetBufferLength = EncodingConstants.XML_NAMESPACE_NAME_LENGTH;
                        decodeUtf8StringAsCharBuffer();

                        if (compareCharsWithCharBufferFromEndToStart(EncodingConstants.XML_NAMESPACE_NAME_CHARS))
                        {
                            throw new FastInfosetException("The literal identifying string for the \"http://www.w3.org/XML/1998/namespace\" namespace name is illegal");
                        }

                        {
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _namespaceUriIndex = _v.namespaceUri.Add(s);
                            return s;
                        }
                    case 1:
                        _octetBufferLength = read() + 65;
                        decodeUtf8StringAsCharBuffer();
                        {
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _namespaceUriIndex = _v.namespaceUri.Add(s);
                            return s;
                        }
                    case 2:
                        {
                            int i = (read() << 24 | read() << 16 | read() << 8 | read());
                            _octetBufferLength = i + 321;
                            decodeUtf8StringAsCharBuffer();
                            String s = _nameTable.Add(_charBuffer, 0, _charBufferLength);
                            _namespaceUriIndex = _v.namespaceUri.Add(s);
                            return s;
                        }
                    // Index 0 gives the XML namespace, accepted only when a prefix comes with it.
                    case 10:
                        if (prefixPresent)
                        {
                            _namespaceUriIndex = 0;
                            return "http://www.w3.org/XML/1998/namespace";
                        }
                        else
                        {
                            throw new FastInfosetException("The XML namespace is not allowed without the XML prefix");
                        }
                    case 3:
                        _namespaceUriIndex = b & 0x3F;
                        return _v.namespaceUri._array[_namespaceUriIndex - 1];
                    case 4:
                        _namespaceUriIndex = ((b & 0x1F) << 8 | read()) + 64;
                        return _v.namespaceUri._array[_namespaceUriIndex - 1];
                    case 5:
                        _namespaceUriIndex = ((b & 0x0F) << 16 | read() << 8 | read()) + 8256;
                        return _v.namespaceUri._array[_namespaceUriIndex - 1];
                }

                throw new FastInfosetException("Illegal state when decoding identifying string for namespace name on first bit");
            }

            /// <summary>
            /// Index-only form of the namespace decoder, used in literal qualified names where a
            /// literal is not accepted.
            /// </summary>
            protected String decodeIdentifyingNonEmptyStringIndexOnFirstBitAsNamespaceName(bool prefixPresent)
            {
                int b = read();
                switch (DecoderStateTables.ISTRING_PREFIX_NAMESPACE[b])
                {
                    case 10:
                        if (prefixPresent)
                        {
                            _namespaceUriIndex = 0;
                            return "http://www.w3.org/XML/1998/namespace";
                        }
                        else
                        {
                            throw new FastInfosetException("The XML namespace is not allowed without the XML prefix");
                        }
                    case 3:
                        _namespaceUriIndex = b & 0x3F;
                        return _v.namespaceUri._array[_namespaceUriIndex - 1];
                    case 4:
                        _namespaceUriIndex = ((b & 0x1F) << 8 | read()) + 64;
                        return _v.namespaceUri._array[_namespaceUriIndex - 1];
                    case 5:
                        _namespaceUriIndex = ((b & 0x0F) << 16 | read() << 8 | read()) + 8256;
                        return _v.namespaceUri._array[_namespaceUriIndex - 1];
                }

                throw new FastInfosetException("Illegal state when decoding identifying string for namespace name on first bit");
            }

            /// <summary>
            /// Compares the first _charBufferLength chars from the last to the first; c must be at
            /// least that long.
            /// </summary>
            protected bool compareCharsWithCharBufferFromEndToStart(char[] c)
            {
                int i = _charBufferLength;
                while (--i >= 0)
                {
                    if (c[i] != _charBuffer[i])
                    {
                        return false;
                    }
                }

                return true;
            }

            protected String decodeNonEmptyOctetStringOnSecondBitAsUtf8String()
            {
                decodeNonEmptyOctetStringOnSecondBitAsUtf8CharArray();
                return new String(_charBuffer, 0, _charBufferLength);
            }

            protected void decodeNonEmptyOctetStringOnSecondBitAsUtf8CharArray()
            {
                decodeNonEmptyOctetStringLengthOnSecondBit();
                decodeUtf8StringAsCharBuffer();
            }

            /// <summary>
            /// Reads only the length of a literal octet string into _octetBufferLength: octet plus
            /// 1, next octet plus 65, or four octets plus 321.
            /// </summary>
            protected void decodeNonEmptyOctetStringLengthOnSecondBit()
            {
                int b = read();
                switch (DecoderStateTables.ISTRING[b])
                {
                    case 0:
                        _octetBufferLength = b + 1;
                        break;
                    case 1:
                        _octetBufferLength = read() + 65;
                        break;
                    case 2:
                        int i = (read() << 24 | read() << 16 | read() << 8 | read());
                        _octetBufferLength = i + 321;
                        break;
                    default:
                        throw new FastInfosetException("Illegal state when decoding non empty octet string on second bit");
                }
            }

            /// <summary>
            /// Reads an index that starts at the second bit, with the same ranges as the other
            /// index decoders: 0 to 63, 64 upward and 8256 upward.
            /// </summary>
            protected int decodeIntegerIndexOnSecondBit()
            {
                int b = read() | 0x80;
                switch (DecoderStateTables.ISTRING[b])
                {
                    case 3:
                        return (b & 0x3F);
                    case 4:
                        return ((b & 0x1F) << 8 | read()) + 64;
                    case 5:
                        return ((b & 0x0F) << 16 | read() << 8 | read()) + 8256;
                    default:
                        throw new FastInfosetException("Illegal state when decoding index on second bit");
                }
            }
            public void decodeHeader()
            {
                if (!_isFastInfosetDocument())
                {
                    throw new FastInfosetException("Input stream is not a fast infoset document");
                }
            }

            /// <summary>
            /// Ids 0 and 1 pick built-in four-bit alphabets, ids from 32 upward read the
            /// vocabulary's restricted alphabet at id - 32, and ids 2 to 31 throw.
            /// </summary>
            protected void decodeRestrictedAlphabetAsCharBuffer()
            {
                if (_identifier <= 1)
                {
                    decodeFourBitAlphabetOctetsAsCharBuffer(BuiltInRestrictedAlphabets.table[_identifier]);
                }
                else if (_identifier >= 32)
                {
                    CharArray ra = _v.restrictedAlphabet.Get(_identifier - 32);
                    if (ra == null)
                    {
                        throw new FastInfosetException("Restricted alphabet not present for identifier " + _identifier);
                    }

                    decodeAlphabetOctetsAsCharBuffer(ra._ch);
                }
                else
                {
                    throw new FastInfosetException("Restricted alphabet identifiers 2 up to and including 31 are reserved for future use");
                }
            }

            protected String decodeRestrictedAlphabetAsString()
            {
                decodeRestrictedAlphabetAsCharBuffer();
                return new String(_charBuffer, 0, _charBufferLength);
            }

            /// <summary>
            /// Four-bit alphabets give two chars per octet. Example: 2 octets give 4 chars, or 3
            /// when the last low nibble is 0x0F, which ends the string.
            /// </summary>
            protected void decodeFourBitAlphabetOctetsAsCharBuffer(char[] restrictedAlphabet)
            {
                int l = _octetBufferLength * 2;
                if (l == 0)
                {
                    throw new IOException("");
                }

                _charBufferLength = 0;
                if (_charBuffer.Length < l)
                {
                    _charBuffer = new char[l];
                }
                _charBufferLength = decodeFourBitAlphabetOctetsAsCharBuffer(restrictedAlphabet, _charBuffer, _charBufferLength);
            }

            private int decodeFourBitAlphabetOctetsAsCharBuffer(char[] restrictedAlphabet, char[] ch, int offset)
            {
                int co = offset;
                int b = 0;
                for (int i = 0; i < _octetBufferLength - 1; ++i)
                {
                    b = _octetBuffer[_octetBufferStart++] & 0xFF;
                    ch[offset++] = restrictedAlphabet[b >> 4];
                    ch[offset++] = restrictedAlphabet[b & 0x0F];
                }
                b = _octetBuffer[_octetBufferStart++] & 0xFF;
                ch[offset++] = restrictedAlphabet[b >> 4];
                b &= 0x0F;
                if (b != 0x0F)
                    ch[offset++] = restrictedAlphabet[b & 0x0F];
                return offset - co;
            }

            /// <summary>
            /// Finds the smallest bits-per-char where 2^bits exceeds the alphabet size. Example: 10
            /// chars test 2, 4 and 8, which are at most 10, then stop at 16, so 4 bits. A code of
            /// all ones ends the string but must fall in the last octet.
            /// </summary>
            protected void decodeAlphabetOctetsAsCharBuffer(char[] restrictedAlphabet)
            {
                if (restrictedAlphabet.Length < 2)
                {
                    throw new ArgumentException("Restricted Alphabet must contain 2 or more characters");
                }

                int bpc = 1;
                while (1 << bpc <= restrictedAlphabet.Length)
                {
                    ++bpc;
                }

                int mask = (1 << bpc) - 1;

                int l = (_octetBufferLength * 8) / bpc;
                if (l == 0)
                {
                    throw new IOException("");
                }

                _charBufferLength = 0;
                if (_charBuffer.Length < l)
                {
                    _charBuffer = new char[l];
                }

                resetBits();
                for (int i = 0; i < l; ++i)
                {
                    int b = readBits(bpc);
                    if (bpc < 8 && b == mask)
                    {
                        int o = (i * bpc) / 8;
                        if (o != _octetBufferLength - 1)
                        {
                            throw new FastInfosetException("Restricted alphabet incorrectly terminated");
                        }
                        break;
                    }
                    _charBuffer[_charBufferLength++] = restrictedAlphabet[b];
                }
            }

            protected void resetBits()
            {
                _bitsLeftInOctet = 0;
            }

            /// <summary>
            /// Returns the next bits MSB first, loading a new octet from _octetBufferStart whenever
            /// the current one is used up.
            /// </summary>
            protected int readBits(int bits)
            {
                int v = 0;
                while (--bits >= 0)
                {
                    if (_bitsLeftInOctet == 0)
                    {
                        _b = _octetBuffer[_octetBufferStart++] & 0xFF;
                        _bitsLeftInOctet = 8;
                    }

                    int bv = (_b & (1 << --_bitsLeftInOctet)) > 0 ? 1 : 0;
                    v |= bv << bits;
                }
                return v;
            }

            protected void decodeUtf8StringAsCharBuffer()
            {
                ensureOctetBufferSize();
                decodeUtf8StringIntoCharBuffer();
            }

            protected int decodeUtf8StringAsCharBuffer(char[] ch, int offset)
            {
                ensureOctetBufferSize();
                return decodeUtf8StringIntoCharBuffer(ch, offset);
            }

            protected String decodeUtf8StringAsString()
            {
                decodeUtf8StringAsCharBuffer();
                return new String(_charBuffer, 0, _charBufferLength);
            }

            protected void decodeUtf16StringAsCharBuffer()
            {
                ensureOctetBufferSize();
                decodeUtf16StringIntoCharBuffer();
            }

            protected String decodeUtf16StringAsString()
            {
                decodeUtf16StringAsCharBuffer();
                return new String(_charBuffer, 0, _charBufferLength);
            }

            /// <summary>
            /// Makes sure requiredLength unread bytes sit in the buffer. Unread bytes are first
            /// moved to the front, then the stream is read, growing the buffer only when full, to
            /// the larger of double its size and _bufferSize, capped at what is needed. Offsets
            /// saved into the buffer before this call may point at other bytes afterwards.
            /// </summary>
            protected void ensureOctetBufferSize()
            {
                ensureOctetBufferSize(_octetBufferLength);
            }
            protected void ensureOctetBufferSize(int requiredLength)
            {
                // Checked before any allocation so an encoded length cannot make the buffer grow
                // past the limit.
                if (requiredLength < 0 || requiredLength > _maxBlockLength)
                    throw new FastInfosetException("The length of the encoded content violates the max bytes per read limit.");

                int remainingBytes = _octetBufferEnd - _octetBufferOffset;
                if (remainingBytes < requiredLength)
                {
                    Buffer.BlockCopy(_octetBuffer, _octetBufferOffset, _octetBuffer, 0, remainingBytes);
                    _octetBufferEnd = remainingBytes;
                    _octetBufferOffset = 0;

                    // Grow the buffer only as content actually arrives from the stream
                    while (_octetBufferEnd < requiredLength)
                    {
                        if (_octetBufferEnd >= _octetBuffer.Length)
                        {
                            long grown = Math.Max((long)_octetBuffer.Length * 2, (long)_bufferSize);
                            int newLength = (int)Math.Min((long)requiredLength, grown);
                            byte[] newOctetBuffer = new byte[newLength];
                            Buffer.BlockCopy(_octetBuffer, 0, newOctetBuffer, 0, _octetBufferEnd);
                            _octetBuffer = newOctetBuffer;
                        }

                        int b = _s.Read(_octetBuffer, _octetBufferEnd, _octetBuffer.Length - _octetBufferEnd);
                        if (b <= 0)
                        {
                            throw new EndOfStreamException("Unexpeceted EOF");
                        }
                        _octetBufferEnd += b;
                    }
                }
            }

            /// <summary>
            /// Reads until _octetBufferEnd reaches _octetBufferLength, throwing
            /// EndOfStreamException if the stream ends first.
            /// </summary>
            private void repeatedRead()
            {
                while (_octetBufferEnd < _octetBufferLength)
                {
                    int r = SupportClass.ReadInput(_s, _octetBuffer, _octetBufferEnd, _octetBuffer.Length - _octetBufferEnd);
                    if (r <= 0)
                    {
                        throw new EndOfStreamException("Unexpeceted EOF");
                    }
                    _octetBufferEnd += r;
                }
            }

            /// <summary>
            /// The char buffer needs no more chars than octets, because UTF-8 never yields more
            /// UTF-16 units than bytes.
            /// </summary>
            protected void decodeUtf8StringIntoCharBuffer()
            {
                if (_charBuffer.Length < _octetBufferLength)
                {
                    _charBuffer = new char[_octetBufferLength];
                }

                _charBufferLength = decodeUtf8StringIntoCharBuffer(_charBuffer, 0);
            }

            /// <summary>
            /// ASCII bytes are copied directly. From the first byte of 0x80 or more, the rest goes
            /// to the UTF-8 decoder with flush set, and Reset keeps state from carrying into the
            /// next string. Example: "aé" copies 'a', then decodes the two bytes of é, giving 2
            /// chars.
            /// </summary>
            private int decodeUtf8StringIntoCharBuffer(char[] buffer, int offset)
            {
                int i = _octetBufferOffset;
                for (int c = 0; c < _octetBufferLength; ++c)
                {
                    byte b = _octetBuffer[i];
                    if (b >= 0x80)
                    {
                        int len = c + _utf8decoder.GetChars(_octetBuffer, i, _octetBufferLength - c, buffer, c + offset, true);
                        _octetBufferOffset += _octetBufferLength;
                        _utf8decoder.Reset();
                        return len;
                    }

                    buffer[c + offset] = unchecked((char)b);
                    i++;
                }

                _octetBufferOffset += _octetBufferLength;

                return _octetBufferLength;
            }

            /// <summary>
            /// Each char is two octets read big-endian, so 0x00 then 0x41 gives 'A'. An odd octet
            /// count drops the last octet.
            /// </summary>
            protected void decodeUtf16StringIntoCharBuffer()
            {
                _charBufferLength = _octetBufferLength / 2;
                if (_charBuffer.Length < _charBufferLength)
                {
                    _charBuffer = new char[_charBufferLength];
                }

                for (int i = 0; i < _charBufferLength; ++i)
                {
                    char c = unchecked((char)(read() << 8 | read()));
                    _charBuffer[i] = c;
                }
            }

            /// <summary>
            /// Builds "first:second" in the char buffer when it fits. The BlockCopy count is in
            /// bytes, hence twice the char count.
            /// </summary>
            protected virtual String createQualifiedNameString(char[] first, String second)
            {
                int l1 = first.Length;
                int l2 = second.Length;
                int l = l1 + l2 + 1;
                if (l < _charBuffer.Length)
                {

                    Buffer.BlockCopy(first, 0, _charBuffer, 0, l1 * 2);
                    _charBuffer[l1] = ':';
                    second.CopyTo(0, _charBuffer, l1 + 1, l2);

                    return new string(_charBuffer, 0, l);
                }
                else
                {
                    return new string(first) + ":" + second;
                }
            }

            /// <summary>
            /// Returns the next octet as 0 to 255. When the buffer is empty, the stream refills it
            /// from the start, and an empty read throws EndOfStreamException.
            /// </summary>
            protected int read()
            {
                if (_octetBufferOffset < _octetBufferEnd)
                {
                    return _octetBuffer[_octetBufferOffset++];
                }
                int result;
                result = _s.Read(_octetBuffer, 0, _octetBuffer.Length);
                if (result <= 0)
                {
                    _octetBufferEnd = -1;
                    throw new EndOfStreamException("Unexpeceted EOF");
                }
                _octetBufferEnd = result;
                _octetBufferOffset = 1;
                return _octetBuffer[0];
            }

            protected int peak()
            {
                return peak(0);
            }

            /// <summary>
            /// Looks at the next octet without reading from the stream, so buffered positions never
            /// move.
            /// </summary>
            protected bool tryPeek(out int value)
            {
                if (_octetBufferOffset < _octetBufferEnd)
                {
                    value = _octetBuffer[_octetBufferOffset] & 0xFF;
                    return true;
                }
                value = -1;
                return false;
            }
            /// <summary>
            /// Looks ahead without consuming; when the octet is not buffered yet,
            /// ensureOctetBufferSize may move the buffer contents before it is returned.
            /// </summary>
            protected int peak(int offset)
            {
                if (_octetBufferOffset + offset < _octetBufferEnd)
                {
                    return _octetBuffer[_octetBufferOffset + offset] & 0xFF;
                }
                else
                {
                    ensureOctetBufferSize(offset + 1);

                    if (_octetBufferEnd < offset)
                    {
                        throw new EndOfStreamException("Unexpeceted EOF");
                    }

                    return _octetBuffer[_octetBufferOffset + offset] & 0xFF;
                }
            }

            /// <summary>
            /// Checks the four header octets. When they do not match, it tries each allowed XML
            /// declaration followed by the header and rejects anything else.
            /// </summary>
            protected bool _isFastInfosetDocument()
            {
                // Peak first byte to force read from stream
                peak();

                int headerStart = _octetBufferOffset;
                _octetBufferLength = EncodingConstants.BINARY_HEADER.Length;
                ensureOctetBufferSize();
                _octetBufferOffset += _octetBufferLength;
                if (_octetBuffer[headerStart] != EncodingConstants.BINARY_HEADER[0] || _octetBuffer[headerStart + 1] != EncodingConstants.BINARY_HEADER[1] || _octetBuffer[headerStart + 2] != EncodingConstants.BINARY_HEADER[2] || _octetBuffer[headerStart + 3] != EncodingConstants.BINARY_HEADER[3])
                {
                    for (int i = 0; i < EncodingConstants.XML_DECLARATION_VALUES.Length; i++)
                    {
                        _octetBufferLength = EncodingConstants.XML_DECLARATION_VALUES[i].Length - _octetBufferOffset;
                        ensureOctetBufferSize();
                        _octetBufferOffset += _octetBufferLength;
                        if (arrayEquals(_octetBuffer, 0, EncodingConstants.XML_DECLARATION_VALUES[i], EncodingConstants.XML_DECLARATION_VALUES[i].Length))
                        {

                            _octetBufferLength = EncodingConstants.BINARY_HEADER.Length;
                            ensureOctetBufferSize();
                            if (_octetBuffer[_octetBufferOffset++] != EncodingConstants.BINARY_HEADER[0] || _octetBuffer[_octetBufferOffset++] != EncodingConstants.BINARY_HEADER[1] || _octetBuffer[_octetBufferOffset++] != EncodingConstants.BINARY_HEADER[2] || _octetBuffer[_octetBufferOffset++] != EncodingConstants.BINARY_HEADER[3])
                            {
                                return false;
                            }
                            return true;
                        }
                    }
                    return false;
                }


                return true;
            }

            protected bool arrayEquals(byte[] b1, int offset, byte[] b2, int length)
            {
                for (int i = 0; i < length; ++i)
                {
                    if (b1[offset + i] != b2[i])
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Consumes four octets from the stream and compares them with the header; the stream
            /// is not rewound.
            /// </summary>
            public static bool isFastInfosetDocument(Stream s)
            {
                byte[] buffer = new byte[4];
                SupportClass.ReadInput(s, buffer, 0, buffer.Length);
                if (buffer[0] != EncodingConstants.BINARY_HEADER[0] || buffer[1] != EncodingConstants.BINARY_HEADER[1] || buffer[2] != EncodingConstants.BINARY_HEADER[2] || buffer[3] != EncodingConstants.BINARY_HEADER[3])
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Read-only view of the octets between _octetBufferStart and _octetBufferOffset, the
            /// last octet string that was skipped rather than decoded. Reading advances
            /// _octetBufferStart.
            /// </summary>
            protected class EncodingAlgorithmInputStream : Stream
            {
                private void InitBlock(Decoder enclosingInstance)
                {
                    this.enclosingInstance = enclosingInstance;
                }
                private Decoder enclosingInstance;
                public Decoder Enclosing_Instance
                {
                    get
                    {
                        return enclosingInstance;
                    }

                }

                /// <summary>
                /// Determines if this stream supports reading
                /// </summary>
                /// <returns>true </returns>
                public override bool CanRead
                {
                    get
                    {
                        return true;
                    }
                }
                /// <summary>
                /// Determines if this stream supports writing
                /// </summary>
                /// <returns>false</returns>
                public override bool CanWrite
                {
                    get
                    {
                        return false;
                    }
                }

                /// <summary>
                /// Determines if the stream supports seeking.
                /// </summary>
                /// <returns>false</returns>
                public override bool CanSeek
                {
                    get
                    {
                        return false;
                    }
                }

                public override void Write(byte[] buffer, int offset, int count)
                {
                    throw new NotSupportedException();
                }

                public override void Close()
                {
                    base.Close();
                }

                public override long Length
                {
                    get
                    {
                        throw new NotSupportedException();
                    }
                }

                public override void Flush()
                {
                }

                public override void SetLength(long value)
                {
                    throw new NotSupportedException();
                }

                public override long Position
                {
                    get
                    {
                        throw new NotSupportedException();
                    }
                    set
                    {
                        throw new NotSupportedException();
                    }
                }

                public override long Seek(long offset, System.IO.SeekOrigin origin)
                {
                    throw new NotSupportedException();
                }

                public EncodingAlgorithmInputStream(Decoder enclosingInstance)
                {
                    InitBlock(enclosingInstance);
                }

                public override int ReadByte()
                {
                    if (Enclosing_Instance._octetBufferStart < Enclosing_Instance._octetBufferOffset)
                    {
                        return Enclosing_Instance._octetBuffer[Enclosing_Instance._octetBufferStart++] & 0xFF;
                    }
                    else
                    {
                        return -1;
                    }
                }

                public int Read(byte[] b)
                {
                    return SupportClass.ReadInput(this, b, 0, b.Length);
                }

                /// <summary>
                /// Copies up to len octets and returns how many; when the octets are used up it
                /// returns -1 rather than 0.
                /// </summary>
                public override int Read(byte[] b, int off, int len)
                {
                    if (b == null)
                    {
                        throw new System.NullReferenceException();
                    }
                    else if (off < 0 || off > b.Length || len < 0 || off + len > b.Length || off + len < 0)
                    {
                        throw new System.IndexOutOfRangeException();
                    }
                    if (len == 0)
                    {
                        return 0;
                    }

                    int newBufferStart = Enclosing_Instance._octetBufferStart + len;
                    if (newBufferStart < Enclosing_Instance._octetBufferOffset)
                    {
                        Buffer.BlockCopy(Enclosing_Instance._octetBuffer, Enclosing_Instance._octetBufferStart, b, off, len);
                        Enclosing_Instance._octetBufferStart = newBufferStart;
                        return len;
                    }
                    else if (Enclosing_Instance._octetBufferStart < Enclosing_Instance._octetBufferOffset)
                    {
                        int actualLength = Enclosing_Instance._octetBufferOffset - Enclosing_Instance._octetBufferStart;
                        Buffer.BlockCopy(Enclosing_Instance._octetBuffer, Enclosing_Instance._octetBufferStart, b, off, actualLength);
                        Enclosing_Instance._octetBufferStart += actualLength;
                        return actualLength;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
        }

        /// <summary>
        /// Attribute list of the current element, kept as parallel arrays by index. It is a struct,
        /// so it must be used through the parser's field; a local copy would share the arrays but
        /// not the count.
        /// </summary>
        private struct AttributesHolder
        {
            /// <summary>
            /// The registered algorithms dictionary is shared by reference, so later registrations
            /// are visible here.
            /// </summary>
            public AttributesHolder(XmlNameTable nameTable, IDictionary<string, EncodingAlgorithm> registeredEncodingAlgorithms)
            {
                _textBuilder = new StringBuilder();


                _nameTable = nameTable;
                _names = new QualifiedName[DEFAULT_CAPACITY];
                _values = new String[DEFAULT_CAPACITY];
                _attributeCount = 0;
                _registeredEncodingAlgorithms = registeredEncodingAlgorithms;
                _algorithmURIs = new string[DEFAULT_CAPACITY];
                _algorithmIds = new int[DEFAULT_CAPACITY];
                _algorithmData = new object[DEFAULT_CAPACITY];
                _decodedAlgorithmData = new object[DEFAULT_CAPACITY];
                _encodingAlgorithm = new EncodingAlgorithm[DEFAULT_CAPACITY];
            }

            private IDictionary<String, EncodingAlgorithm> _registeredEncodingAlgorithms;

            private int _attributeCount;
            private QualifiedName[] _names;
            private String[] _values;
            private string[] _algorithmURIs;
            private int[] _algorithmIds;
            private object[] _algorithmData;
            private object[] _decodedAlgorithmData;
            private EncodingAlgorithm[] _encodingAlgorithm;
            private XmlNameTable _nameTable;

            /// <summary>
            /// The number of attributes in the list.
            ///  
            /// </summary> 
            /// <returns> The number of attributes in the list.
            /// </returns>
            public int getLength()
            {
                return _attributeCount;
            }

            /// <summary>
            /// The local name of an attribute.
            ///  
            /// </summary> 
            /// <returns> The local name, or the empty string if Namespace
            /// processing is not being performed.
            /// </returns>
            public string getLocalName(int index)
            {
                return _names[index].localName;
            }


            /// <summary>
            /// The qualified name of an attribute.
            ///  
            /// </summary> 
            /// <returns> The qualified name, or the empty string 
            /// if qualified names are not available.
            /// </returns>
            public string getQName(int index)
            {
                return _names[index].getQNameString(_nameTable);
            }


            /// <summary>
            /// The type of an attribute.
            /// 
            /// </summary> 
            /// <returns> The attribute type as a string ("CDATA").
            /// </returns>
            public string getType(int index)
            {
                return "CDATA";
            }

            /// <summary>
            /// The namespace URI of an attribute.
            /// 
            /// </summary> 
            /// <returns> The Namespace URI, or the empty string if
            /// none is available.
            /// </returns>
            public string getURI(int index)
            {
                return _names[index].namespaceUri;
            }
            /// <summary>
            /// The character data of an attribute.
            /// This method will convert data value by the encoding algorithm,
            /// if it has not done so already.
            /// </summary> 
            /// <returns> The attribute value as a string or null
            /// </returns>
            public string getText(int index)
            {
                string val = _values[index];
                if (val != null)
                {
                    return val;
                }
                else if (_algorithmData[index] == null || _registeredEncodingAlgorithms == null)
                {
                    return null;
                }
                else
                {
                    try
                    {
                        return (_values[index] = convertEncodingAlgorithmDataToString(index).ToString());
                    }
                    catch (System.IO.IOException)
                    {
                        throw;
                    }
                    catch (FastInfosetException)
                    {
                        throw;
                    }
                }
            }


            /// <summary>
            /// The character data of an attribute.
            /// This method returns the encodingAlgorithm encoded data, if 
            /// any.
            /// </summary>
            /// <returns> The attribute value or null
            /// </returns>
            public object getData(int index)
            {
                if (index < 0 || index > _algorithmData.Length)
                    throw new ArgumentException("Invalid attribute index", "index");
                return _algorithmData[index];
            }


            /// <summary>
            /// Decodes the encoding algorithm data
            /// Stores it an object that is of type decoded from libraries 
            /// </summary>
            /// <returns> The decoded encoding algorithm data o null
            /// </returns>
            public object decodeAlgorithmData(int index)
            {
                if (index < 0 || index > _algorithmData.Length)
                    throw new ArgumentException("Invalid attribute index", "index");

                if (_decodedAlgorithmData[index] != null)
                {
                    return _decodedAlgorithmData[index];
                }
                else if (_algorithmData[index] != null)
                {
                    return decodeEncodingAlgorithmData(index);
                }
                return null;
            }

            /// <summary>
            /// Look up the index of an attribute by XML 1.0 qualified name.
            /// <p>Note that, if Namespace processing is enabled, the behavior
            /// of this method is undefined.</p>
            /// </summary>
            /// <param name="">qName The qualified name.
            /// </param>
            /// <returns> The index of the attribute, or -1 if it does not
            /// appear in the list.
            /// </returns>
            public int getIndex(string qName)
            {
                int len = qName.IndexOf(':');
                string prefix = String.Empty;

                string localName = qName;

                if (len >= 0)
                {
                    prefix = qName.Substring(0, len);
                    localName = qName.Substring(len + 1);
                }

                for (int i = 0; i < _attributeCount; i++)
                {
                    QualifiedName name = _names[i];
                    if (localName == name.localName && prefix == name.prefix)
                    {
                        return i;
                    }
                }
                return -1;
            }


            /// <summary>
            /// Look up the type of an attribute by XML 1.0 qualified name.
            /// </summary> 
            /// <returns> The attribute type as a string ("CDATA"), or 
            /// null if the named attribute is not in the list or if the
            /// parser is not processing Namespace names.
            /// </returns>
            public string getType(string qName)
            {
                int i = getIndex(qName);
                if (i >= 0)
                {
                    return "CDATA";
                }
                return null;
            }

            /// <summary>
            /// Look up the value of an attribute by XML 1.0 qualified name.
            /// <p>Note that, if Namespace processing is enabled, the behavior
            /// of this method is undefined.</p> 
            /// </summary> 
            /// <returns> The attribute value as a string, or null if the
            /// named attribute is not in the list or if qualified names
            /// are not available.
            /// </returns>
            public string getText(string qName)
            {
                int i = getIndex(qName);
                if (i >= 0)
                {
                    return getText(i);
                }
                return null;
            }

            /// <summary>
            /// Look up the index of an attribute by Namespace name.
            /// </summary>
            /// <param name="">uri The Namespace URI, or the empty string if
            /// the name has no Namespace URI.
            /// </param>
            /// <param name="">localName The attribute's local name.  </param>
            /// <returns> The index of the attribute, or -1 if it does not
            /// appear in the list.
            /// </returns>
            public int getIndex(string uri, string localName)
            {
                for (int i = 0; i < _attributeCount; i++)
                {
                    QualifiedName name = _names[i];
                    if (localName == name.localName && uri == name.namespaceUri)
                    {
                        return i;
                    }
                }

                return -1;
            }

            /// <summary>
            /// Look up the type of an attribute by Namespace name.
            /// </summary>
            /// <param name="">uri The Namespace URI, or the empty String if the
            /// name has no Namespace URI.</param>
            /// <param name="">localName The local name of the attribute.</param>
            /// <returns> The attribute type as a string ("CDATA"), or
            /// null if the named attribute is not in the list or if the parser is not processing Namespace names.
            /// </returns>
            public string getType(string uri, string localName)
            {
                int i = getIndex(uri, localName);
                if (i >= 0)
                {
                    return "CDATA";
                }
                return null;
            }

            /// <summary>
            /// Look up the value of an attribute by Namespace name.
            /// </summary> 
            /// <returns> The attribute value as a string, or null if
            /// the named attribute is not in the list or if the parser is
            /// not processing Namespace names.
            /// </returns>
            public string getText(string uri, string localName)
            {
                int i = getIndex(uri, localName);
                if (i >= 0)
                {
                    return getText(i);
                }
                return null;
            }

            /// <summary>
            /// Clears only the used slots. Algorithm ids become -1 so no later slot looks encoded.
            /// Names are left in place.
            /// </summary>
            public void clear()
            {
                for (int i = 0; i < _attributeCount; ++i)
                {
                    _values[i] = null;
                    _algorithmData[i] = null;
                    _algorithmIds[i] = -1;
                    _algorithmURIs[i] = null;
                    _decodedAlgorithmData[i] = null;
                    _encodingAlgorithm[i] = null;
                }
                _attributeCount = 0;
            }

            public string getAlgorithmURI(int index)
            {
                return _algorithmURIs[index];
            }

            public int getAlgorithmIndex(int index)
            {
                return _algorithmIds[index];
            }

            public object getAlgorithmData(int index)
            {
                return _algorithmData[index];
            }

            /// <summary>
            /// Ids below CDATA use the built-in table, CDATA throws, and ids from 32 upward use the
            /// algorithm registered for the URI. Ids in between give null.
            /// </summary>
            public EncodingAlgorithm getAlgorithm(int i)
            {
                if (_algorithmData[i] == null || _registeredEncodingAlgorithms == null)
                {
                    return null;
                }
                int id = _algorithmIds[i];
                string URI = _algorithmURIs[i];
                EncodingAlgorithm ea = null;
                if (id < EncodingAlgorithmIndexes.CDATA)
                {
                    ea = BuiltInEncodingAlgorithmFactory.table[id];
                }
                else if (id == EncodingAlgorithmIndexes.CDATA)
                {
                    throw new EncodingAlgorithmException("CDATA encoding algorithm not supported for attribute values");
                }
                else if (id >= 32)
                {
                    if (URI == null)
                    {
                        throw new EncodingAlgorithmException("URI not present for encoding algorithm identifier {0}" + id);
                    }

                    ea = _registeredEncodingAlgorithms[URI];
                    if (ea == null)
                    {
                        throw new EncodingAlgorithmException("Encoding algorithm not registered for URI {0}" + URI);
                    }
                }
                return ea;
            }

            const int DEFAULT_CAPACITY = 16;

            /// <summary>
            /// The arrays grow before the write when full.
            /// </summary>
            public void addAttribute(QualifiedName name, String value)
            {
                if (_attributeCount == _names.Length)
                {
                    resize();
                }

                _names[_attributeCount] = name;
                _values[_attributeCount++] = value;
            }

            /// <summary>
            /// Stores the encoded octets without decoding and returns the new slot's index, which
            /// callers use to format the value later.
            /// </summary>
            public int addAttributeWithAlgorithmData(QualifiedName name, string URI, int id, object data)
            {
                if (_attributeCount == _names.Length)
                {
                    resize();
                }

                _names[_attributeCount] = name;
                _values[_attributeCount] = null;
                _algorithmURIs[_attributeCount] = URI;
                _algorithmIds[_attributeCount] = id;
                _algorithmData[_attributeCount] = data;

                return _attributeCount++;
            }

            public QualifiedName getQualifiedName(int index)
            {
                return _names[index];
            }

            public string getPrefix(int index)
            {
                return _names[index].prefix;
            }

            /// <summary>
            /// Grows every parallel array to count times 1.5 plus 1. Example: 16 slots become 25.
            /// </summary>
            private void resize()
            {
                int newCapacity = _attributeCount * 3 / 2 + 1;

                QualifiedName[] namesNewArray = new QualifiedName[newCapacity];
                String[] valuesNewArray = new String[newCapacity];
                string[] algorithmURIsNewArray = new string[newCapacity];
                int[] algorithmIdsNewArray = new int[newCapacity];
                object[] algorithmDataNewArray = new object[newCapacity];
                object[] decodedAlgorithmDataNewArray = new object[newCapacity];
                EncodingAlgorithm[] encodingAlgorithmNewArray = new EncodingAlgorithm[newCapacity];

                Array.Copy(_names, 0, namesNewArray, 0, _attributeCount);
                Array.Copy(_values, 0, valuesNewArray, 0, _attributeCount);
                Array.Copy(_algorithmURIs, 0, algorithmURIsNewArray, 0, _attributeCount);
                Array.Copy(_algorithmIds, 0, algorithmIdsNewArray, 0, _attributeCount);
                Array.Copy(_algorithmData, 0, algorithmDataNewArray, 0, _attributeCount);
                Array.Copy(_decodedAlgorithmData, 0, decodedAlgorithmDataNewArray, 0, _attributeCount);
                Array.Copy(_encodingAlgorithm, 0, encodingAlgorithmNewArray, 0, _attributeCount);

                _names = namesNewArray;
                _values = valuesNewArray;
                _algorithmURIs = algorithmURIsNewArray;
                _algorithmIds = algorithmIdsNewArray;
                _algorithmData = algorithmDataNewArray;
                _decodedAlgorithmData = decodedAlgorithmDataNewArray;
                _encodingAlgorithm = encodingAlgorithmNewArray;
            }

            StringBuilder _textBuilder;


            /// <summary>
            /// Decodes on first use and caches the object and algorithm, then formats through the
            /// shared builder, which is emptied before returning.
            /// </summary>
            internal string convertEncodingAlgorithmDataToString(int index)
            {
                int id = _algorithmIds[index];
                string URI = _algorithmURIs[index];
                byte[] b = _algorithmData[index] as byte[];

                EncodingAlgorithm ea = null;
                object decodedData = null;
                if (_decodedAlgorithmData[index] == null)
                {
                    if (id < EncodingAlgorithmIndexes.CDATA)
                    {
                        ea = BuiltInEncodingAlgorithmFactory.table[id];
                    }
                    else if (id == EncodingAlgorithmIndexes.CDATA)
                    {
                        throw new EncodingAlgorithmException("CDATA encoding algorithm not supported for attribute values");
                    }
                    else if (id >= 32)
                    {
                        if (URI == null)
                        {
                            throw new EncodingAlgorithmException("URI not present for encoding algorithm identifier {0}" + id);
                        }

                        ea = _registeredEncodingAlgorithms[URI];
                        if (ea == null)
                        {
                            throw new EncodingAlgorithmException("Encoding algorithm not registered for URI {0}" + URI);
                        }
                    }
                    else
                    {
                        throw new EncodingAlgorithmException("Encoding algorithm identifiers 10 up to and including 31 are reserved for future use");
                    }

                    decodedData = ea.DecodeFromBytes(b, 0, b.Length);

                    _decodedAlgorithmData[index] = decodedData;
                    _encodingAlgorithm[index] = ea;
                }
                else
                {
                    decodedData = _decodedAlgorithmData[index];
                    ea = _encodingAlgorithm[index];
                }

                ea.ConvertToCharacters(decodedData, _textBuilder);
                string returnString = _textBuilder.ToString();
                _textBuilder.Length = 0;
                return returnString;
            }

            /// <summary>
            /// Decodes the slot's octets with the algorithm chosen by id or URI and caches both.
            /// </summary>
            private object decodeEncodingAlgorithmData(int index)
            {
                int id = _algorithmIds[index];
                string URI = _algorithmURIs[index];
                byte[] b = _algorithmData[index] as byte[];

                EncodingAlgorithm ea = null;
                object decodedData = null;
                if (id < EncodingAlgorithmIndexes.CDATA)
                {
                    ea = BuiltInEncodingAlgorithmFactory.table[id];
                }
                else if (id == EncodingAlgorithmIndexes.CDATA)
                {
                    throw new EncodingAlgorithmException("CDATA encoding algorithm not supported for attribute values");
                }
                else if (id >= 32)
                {
                    if (URI == null)
                    {
                        throw new EncodingAlgorithmException("URI not present for encoding algorithm identifier {0}" + id);
                    }

                    ea = _registeredEncodingAlgorithms[URI];
                    if (ea == null)
                    {
                        throw new EncodingAlgorithmException("Encoding algorithm not registered for URI {0}" + URI);
                    }
                }
                else
                {
                    throw new EncodingAlgorithmException("Encoding algorithm identifiers 10 up to and including 31 are reserved for future use");
                }

                decodedData = ea.DecodeFromBytes(b, 0, b.Length);

                _decodedAlgorithmData[index] = decodedData;
                _encodingAlgorithm[index] = ea;

                return decodedData;
            }

        }

        /// <summary>
        /// Event-producing parser. Each next() call decodes one item and sets _eventType. Pending
        /// terminator work is kept in _internalState so an octet that closes two elements yields
        /// two END_ELEMENT events.
        /// </summary>
        private sealed class StAXDocumentParser : Decoder
        {
            //
            // Event types
            //

            internal const int START_ELEMENT = 0;
            /// <summary>
            /// These values index the reader's __eventNodeTypeMap, so values and map order must
            /// change together.
            /// </summary>
            internal const int END_ELEMENT = 1;
            internal const int PROCESSING_INSTRUCTION = 2;
            internal const int CHARACTERS = 3;
            internal const int COMMENT = 4;
            internal const int START_DOCUMENT = 5;
            internal const int END_DOCUMENT = 6;
            internal const int ENTITY_REFERENCE = 7;
            internal const int ATTRIBUTE = 8;
            internal const int DTD = 9;
            internal const int CDATA = 10;
            internal const int WHITESPACE = 11;

            //
            // Implementation of Decoder
            //

            private const int _defaultCharCacheCapacity = 2048;

            /// <summary>
            /// The base constructor has already made _nameTable and _registeredEncodingAlgorithms,
            /// so the attribute holder can share them. Namespace arrays start at 32 entries and
            /// grow on demand.
            /// </summary>
            private void InitBlock()
            {
                _decodingStateBufferEnd = 0;
                _decodingStateBuffer = new byte[3];
                _decodedAlgorithmData = null;

                _namespaceAIIsPrefixIndex = new int[32];
                _namespaceAIIsNamespaceName = new string[32];
                _namespaceAIIsPrefix = new string[32];
                _namespaceAIIsEndStack = new int[32];
                _namespaceAIIsStartStack = new int[32];
                _qNameStack = new QualifiedName[32];
                _attributes = new AttributesHolder(_nameTable, _registeredEncodingAlgorithms);
                _qnamesAttributePool = new EphemeralQNamePool();
                _textBuilder = new StringBuilder();
            }

            /// <summary>
            /// Work owed to the next call: the header at document start, an END_ELEMENT for an
            /// element closed by its attribute list, popping namespace scopes, a second
            /// END_ELEMENT, or no more events.
            /// </summary>
            internal enum InternalState
            {
                INTERNAL_STATE_START_DOCUMENT = 0,
                INTERNAL_STATE_START_ELEMENT_TERMINATE = 1,
                INTERNAL_STATE_SINGLE_TERMINATE_ELEMENT_WITH_NAMESPACES = 2,
                INTERNAL_STATE_DOUBLE_TERMINATE_ELEMENT = 3,
                INTERNAL_STATE_END_DOCUMENT = 4,
                INTERNAL_STATE_VOID = -1,
            }

            private InternalState _internalState;

           
            /// <summary>
            /// Current event code, read directly by the reader.
            /// </summary>
            internal int _eventType;

            /// <summary>
            /// Name and namespace range of each open element, indexed by _stackCount, so
            /// END_ELEMENT can restore them.
            /// </summary>
            private QualifiedName[] _qNameStack;
            private int[] _namespaceAIIsStartStack;
            private int[] _namespaceAIIsEndStack;
            private String[] _namespaceAIIsPrefix;
            private String[] _namespaceAIIsNamespaceName;
            private int[] _namespaceAIIsPrefixIndex;
            /// <summary>
            /// Next free slot in the namespace declaration arrays; nested elements' declarations
            /// stack up and are released when their element ends.
            /// </summary>
            private int _namespaceAIIsIndex;
            /// <summary>
            /// Pool for the xmlns and DTD pseudo-attribute names, cleared for each element.
            /// </summary>
            private EphemeralQNamePool _qnamesAttributePool;

            /// <summary>
            /// Current element's declarations occupy the slots from start up to end; an end of zero
            /// means none.
            /// </summary>
            private int _currentNamespaceAIIsStart;
            private int _currentNamespaceAIIsEnd;

            /// <summary>
            /// Qualified name of the current event
            /// </summary>
            internal QualifiedName _qualifiedName;
            internal AttributesHolder _attributes;

            /// <summary>
            /// Current text chunk. It may point into _charBuffer, the chunk table, a comment entry
            /// or converted algorithm data, so it is valid only until the next decode.
            /// </summary>
            private char[] _characters;
            private int _charactersOffset;
            private int _charactersLength;

            /// <summary>
            /// Chunk table index when text came by reference, -1 otherwise; ReadElementString uses
            /// it to reuse one cached string.
            /// </summary>
            private int _stringTableIndex;

            private StringBuilder _textBuilder;
            /// <summary>
            /// Buffer for element text made of several chunks, dropped when it grows past ten times
            /// the default size.
            /// </summary>
            private char[] _charCache;

            internal string _algorithmURI;
            internal int _algorithmId;
            /// <summary>
            /// Points into the octet buffer itself, not a copy, so it is valid only until the
            /// buffer is refilled or compacted.
            /// </summary>
            internal byte[] _algorithmData;
            internal int _algorithmDataOffset;
            internal int _algorithmDataLength;

            /// <summary>
            /// Holds up to two base64 bytes left over from one chunk so they can be joined with the
            /// next chunk into a whole group.
            /// </summary>
            private byte[] _decodingStateBuffer;
            private int _decodingStateBufferEnd;
            private object _decodedAlgorithmData;

            internal string _piTarget;
            internal string _piData;

            private String _characterEncodingScheme;

            public StAXDocumentParser() : this(null, new NameTable())
            {
            }

            public StAXDocumentParser(XmlNameTable nameTable) : this(null, nameTable)
            {
            }

            /// <summary>
            /// Index of the innermost open element, -1 outside the root.
            /// </summary>
            internal int _stackCount = -1;

            private int _maxDepth = int.MaxValue;
		
            /// <summary>
            /// Attributes stay readable while on the start element and are cleared only when the
            /// next element or DTD begins.
            /// </summary>
            internal bool _clearAttributes = false;

            /// <summary>
            /// Flag to check if DTD event has already occurred.
            /// </summary>
            private bool documentTypeDeclarationOccured;

            /// <summary>
            /// With a stream, setInputStream resets to document start; without one, reset does the
            /// same.
            /// </summary>
            public StAXDocumentParser(Stream s, XmlNameTable nameTable) : base(nameTable)
            {
                InitBlock();
                if (s != null)
                    setInputStream(s);
                else
                    reset();
            }

            /// <summary>
            /// Values of zero or less are ignored.
            /// </summary>
            public void setMaxDepth(int limit)
            {
                if (limit > 0)
                    _maxDepth = limit;
            }

            public int getMaxDepth()
            {
                return _maxDepth;
            }

            /// <summary>
            /// Before returning to document start, pops every namespace declaration still in scope
            /// from the prefix table, innermost first, and clears per-document state. At document
            /// start there is nothing to undo.
            /// </summary>
            public override void reset()
            {
                base.reset();

                _charCache = null;
                _qnamesAttributePool.Clear();

                if (_internalState != InternalState.INTERNAL_STATE_START_DOCUMENT)
                {
                    for (int i = _namespaceAIIsIndex - 1; i >= 0; --i)
                    {
                        _prefixTable.popScopeWithPrefixEntry(_namespaceAIIsPrefixIndex[i]);
                    }

                    _stackCount = -1;
                    _namespaceAIIsIndex = 0;

                    _characters = null;

                    _algorithmData = null;
                    _decodingStateBufferEnd = 0;
                }

                _characterEncodingScheme = "UTF-8";
                _eventType = START_DOCUMENT;
                _internalState = InternalState.INTERNAL_STATE_START_DOCUMENT;
                documentTypeDeclarationOccured = false;
            }

            /// <summary>
            /// After a failure, the prefix table is cleared entirely instead of popped scope by
            /// scope, and the parser restarts at document start.
            /// </summary>
            internal void resetOnError()
            {
                base.reset();

                if (_v != null)
                {
                    _prefixTable.clearCompletely();
                }

                _duplicateAttributeVerifier.Clear();

                _stackCount = -1;
                _namespaceAIIsIndex = 0;

                _characters = null;

                _algorithmData = null;

                _eventType = START_DOCUMENT;
                _internalState = InternalState.INTERNAL_STATE_START_DOCUMENT;
            }

            /// <summary>
            /// Decodes the next item and returns its event. Pending terminator work is done first
            /// without reading input where possible, then one octet is read and dispatched by the
            /// EII table. Any exception resets the parser, writes its stack trace to Console.Error
            /// and is rethrown as XmlException.
            /// </summary>
            public int next()
            {
                try
                {
                    // Checked before decoding, against the depth left by the previous event.
                    if (_stackCount > _maxDepth)
                        throw new FastInfosetException("Max depth limit has been reached.");

                    if (_internalState != InternalState.INTERNAL_STATE_VOID)
                    {
                        switch (_internalState)
                        {
                            case InternalState.INTERNAL_STATE_START_DOCUMENT:
                                // After the header and document properties the state becomes VOID
                                // and decoding goes on to the first child.
                                decodeHeader();
                                processDII();
                                _internalState = InternalState.INTERNAL_STATE_VOID;
                                break;
                            // The element was closed by its attribute list, so END_ELEMENT is
                            // reported without reading input after its namespace scopes are
                            // popped.
                            case InternalState.INTERNAL_STATE_START_ELEMENT_TERMINATE:
						            {
							            // Remove prefix mappings from scope
							            if (_currentNamespaceAIIsEnd > 0)
							            {
								            for (int i = _currentNamespaceAIIsEnd - 1; i >= _currentNamespaceAIIsStart; --i)
								            {
									            _prefixTable.popScopeWithPrefixEntry(_namespaceAIIsPrefixIndex[i]);
								            }
								            _namespaceAIIsIndex = _currentNamespaceAIIsStart;
							            }

							            popStack();

							            // The next state is INTERNAL_STATE_VOID
							            _internalState = InternalState.INTERNAL_STATE_VOID;
							            return _eventType = END_ELEMENT;
						            }
                            // Pops the namespace scopes of an element already reported as ended,
                            // then falls through to decode the next item.
                            case InternalState.INTERNAL_STATE_SINGLE_TERMINATE_ELEMENT_WITH_NAMESPACES:
						            {
							            // No need to check for namespace AIIs since we can
							            // only transition to this state from the single terminator I-state
							            for (int i = _currentNamespaceAIIsEnd - 1; i >= _currentNamespaceAIIsStart; --i)
							            {
								            _prefixTable.popScopeWithPrefixEntry(_namespaceAIIsPrefixIndex[i]);
							            }
							            _namespaceAIIsIndex = _currentNamespaceAIIsStart;

							            // The next state is INTERNAL_STATE_VOID
							            _internalState = InternalState.INTERNAL_STATE_VOID;
							            break;
						            }
                            // Reports the second end that a double terminator owes. At stack count
                            // -1 it is the end of the document instead.
                            case InternalState.INTERNAL_STATE_DOUBLE_TERMINATE_ELEMENT:
						            {
							            // Remove prefix mappings from scope
							            if (_currentNamespaceAIIsEnd > 0)
							            {
								            for (int i = _currentNamespaceAIIsEnd - 1; i >= _currentNamespaceAIIsStart; --i)
								            {
									            _prefixTable.popScopeWithPrefixEntry(_namespaceAIIsPrefixIndex[i]);
								            }
								            _namespaceAIIsIndex = _currentNamespaceAIIsStart;
							            }

							            // Last EII
							            if (_stackCount == -1)
							            {
								            _internalState = InternalState.INTERNAL_STATE_END_DOCUMENT;
								            return _eventType = END_DOCUMENT;
							            }

							            popStack();

							            // The next state depends on whether there are namespace AIIs
							            _internalState = (_currentNamespaceAIIsEnd > 0) ? InternalState.INTERNAL_STATE_SINGLE_TERMINATE_ELEMENT_WITH_NAMESPACES : InternalState.INTERNAL_STATE_VOID;
							            return _eventType = END_ELEMENT;
						            }
                            case InternalState.INTERNAL_STATE_END_DOCUMENT:
                                throw new ArgumentOutOfRangeException("No more events to report (EOF).");
                        }

                    }

                    // Per-event fields are cleared so values from the previous event cannot leak
                    // into this one.
                    _stringTableIndex = -1;
                    _characters = null;
                    _charactersLength = 0;

                    _algorithmData = null;
                    _decodedAlgorithmData = null;

                    // Zero means no declarations, which processEII records for elements without
                    // namespaces.
                    _currentNamespaceAIIsEnd = 0;

                    int b = read();

                    switch (DecoderStateTables.EII[b])
                    {
                        // The octet itself is the element name table index.
                        case DecoderStateTables.EII_INDEX_SMALL:
                            processEII(_elementNameTable._array[b], false);
                            return _eventType;
                        // The low five bits are the index, and attributes follow.
                        case DecoderStateTables.EII_INDEX_SMALL_W_ATTRIBUTES:
                            processEII(_elementNameTable._array[b & 0x1F], true);
                            return _eventType;
                        case DecoderStateTables.EII_INDEX_MEDIUM:
                            processEII(processEIIIndexMedium(b), ((b & 0x40) > 0));
                            return _eventType;
                        case DecoderStateTables.EII_INDEX_LARGE:
                            processEII(processEIIIndexLarge(b), ((b & 0x40) > 0));
                            return _eventType;
                        // A new literal name is appended to the element name table so later
                        // elements can refer to it by index.
                        case DecoderStateTables.EII_LITERAL:
                            {
                                QualifiedName q = processLiteralQualifiedName((b & 0x03));
                                _elementNameTable.Add(q);
                                processEII(q, ((b & 0x40) > 0));
                                return _eventType;
                            }
                        case DecoderStateTables.EII_NAMESPACES:
                            processEIIWithNamespaces(((b & 0x40) > 0));
                            return _eventType;
                        // Ends the current element now and owes one more end event through the
                        // double-terminate state.
                        case DecoderStateTables.TERMINATOR_DOUBLE:
                            if (_stackCount != -1)
                            {
                                popStack();
                                _internalState = InternalState.INTERNAL_STATE_DOUBLE_TERMINATE_ELEMENT;
                                return _eventType = END_ELEMENT;
                            }
                            _internalState = InternalState.INTERNAL_STATE_END_DOCUMENT;
                            return _eventType = END_DOCUMENT;
                        // Ends one element; when it declared namespaces, the next call pops their
                        // scopes first.
                        case DecoderStateTables.TERMINATOR_SINGLE_OR_NAMESPACES:
                            {
                                if (_stackCount != -1)
                                {
                                    popStack();

                                    // Depending on whether there are any namespace AIIs
                                    // we transition to the I-State where we report only
                                    // one EndElement event or we transition to
                                    // the I-State where we report on EndElement event
                                    // for the current EII and one more EndElement
                                    // event that will remove the namespace declarations
                                    if (_currentNamespaceAIIsEnd > 0)
                                    {
                                        _internalState = InternalState.INTERNAL_STATE_SINGLE_TERMINATE_ELEMENT_WITH_NAMESPACES;
                                    }
                                    return _eventType = END_ELEMENT;
                                }
                                _internalState = InternalState.INTERNAL_STATE_END_DOCUMENT;
                                return _eventType = END_DOCUMENT;
                            }
                        // Lowest bit plus one gives 1 or 2 octets; the medium form adds 3 to the
                        // next octet and the large form adds 259 to a four-octet value.
                        case DecoderStateTables.CII_UTF8_SMALL_LENGTH:
                            _octetBufferLength = (b & 0x01) + 1;
                            decodeUtf8StringContent(b);
                            return _eventType = CHARACTERS;
                        case DecoderStateTables.CII_UTF8_MEDIUM_LENGTH:
                            _octetBufferLength = read() + 3;
                            decodeUtf8StringContent(b);
                            return _eventType = CHARACTERS;
                        case DecoderStateTables.CII_UTF8_LARGE_LENGTH:
                            {
                                int i = (read() << 24) | (read() << 16) | (read() << 8) | read();
                                _octetBufferLength = i + 259;
                                decodeUtf8StringContent(b);
                                return _eventType = CHARACTERS;
                            }
                        case DecoderStateTables.CII_UTF16_SMALL_LENGTH:
                            processUTF16Small(b);
                            return _eventType;
                        case DecoderStateTables.CII_UTF16_MEDIUM_LENGTH:
                            processUTF16Medium(b);
                            return _eventType;
                        case DecoderStateTables.CII_UTF16_LARGE_LENGTH:
                            processUTF16Large(b);
                            return _eventType;
                        // The alphabet id combines one bit of this octet with six bits of the
                        // next. Example: bit 0x02 set and next octet 0x04 give 128 + 1 = 129.
                        case DecoderStateTables.CII_RA:
                            {
                                bool addToTable = (b & 0x10) > 0;

                                _identifier = ((b & 0x02) << 6);
                                int b2 = read();
                                _identifier |= (b2 & 0xFC) >> 2;

                                decodeOctetsOnSeventhBitOfNonIdentifyingStringOnThirdBit(b2);
                                decodeRestrictedAlphabetAsCharBuffer();

                                if (addToTable)
                                {
                                    _characterContentChunkTable.Add(_charBuffer, _charBufferLength);
                                }

                                _characters = _charBuffer;
                                _charactersOffset = 0;
                                _charactersLength = _charBufferLength;
                                return _eventType = CHARACTERS;
                            }
                        // The algorithm octets are referenced, not decoded. Conversion happens on
                        // demand, except when the chunk must enter the table, which needs its
                        // characters now.
                        case DecoderStateTables.CII_EA:
                            {
                                bool addToTable = (b & 0x10) > 0;

                                _algorithmId = ((b & 0x02) << 6);
                                int b2 = read();
                                _algorithmId |= (b2 & 0xFC) >> 2;

                                decodeOctetsOnSeventhBitOfNonIdentifyingStringOnThirdBit(b2);

                                processCIIEncodingAlgorithm();

                                if (addToTable)
                                {
                                    convertEncodingAlgorithmDataToCharacters();
                                    _characterContentChunkTable.Add(_characters, _charactersLength);
                                }

                                // The CDATA algorithm id turns this chunk into a CDATA event
                                // instead of characters.
                                if (_algorithmId == EncodingAlgorithmIndexes.CDATA)
                                {
                                    return _eventType = CDATA;
                                }

                                return _eventType = CHARACTERS;
                            }
                        // Indexed chunks point into the chunk table's shared array. Indexes run 0
                        // to 15, then 16, 1040 and 263184 upward.
                        case DecoderStateTables.CII_INDEX_SMALL:
                            {
                                int i = b & 0x0F;
                                _characters = _characterContentChunkTable._array;
                                _charactersOffset = _characterContentChunkTable._offset[i];
                                _charactersLength = _characterContentChunkTable._length[i];
                                _stringTableIndex = i;

                                return _eventType = CHARACTERS;
                            }
                        case DecoderStateTables.CII_INDEX_MEDIUM:
                            {
                                int i = ((b & 0x03) << 8 | read()) + 16;
                                _characters = _characterContentChunkTable._array;
                                _charactersOffset = _characterContentChunkTable._offset[i];
                                _charactersLength = _characterContentChunkTable._length[i];
                                _stringTableIndex = i;

                                return _eventType = CHARACTERS;
                            }
                        case DecoderStateTables.CII_INDEX_LARGE_1:
                            {
                                int i = ((b & 0x03) << 16 | read() << 8 | read()) + 1040;
                                _characters = _characterContentChunkTable._array;
                                _charactersOffset = _characterContentChunkTable._offset[i];
                                _charactersLength = _characterContentChunkTable._length[i];
                                _stringTableIndex = i;

                                return _eventType = CHARACTERS;
                            }
                        case DecoderStateTables.CII_INDEX_LARGE_2:
                            {
                                int i = (read() << 16 | read() << 8 | read()) + 263184;
                                _characters = _characterContentChunkTable._array;
                                _charactersOffset = _characterContentChunkTable._offset[i];
                                _charactersLength = _characterContentChunkTable._length[i];
                                _stringTableIndex = i;

                                return _eventType = CHARACTERS;
                            }
                        case DecoderStateTables.COMMENT_II:
                            processCommentII();
                            return _eventType;
                        case DecoderStateTables.PROCESSING_INSTRUCTION_II:
                            processProcessingII();
                            return _eventType;
                        case DecoderStateTables.DTD_II:
                            {
                                processDTD(b);
                                return _eventType;
                            }
                        // The name and identifiers are decoded so their literals still enter the
                        // vocabulary tables, but only the event is reported.
                        case DecoderStateTables.UNEXPANDED_ENTITY_REFERENCE_II:
                            {
                                String entity_reference_name = decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherNCName);

                                String p = ((b & 0x02) > 0) ? decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherURI) : "";
                                String s = ((b & 0x01) > 0) ? decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherURI) : "";

                                return _eventType = ENTITY_REFERENCE;
                            }
                        default:
                            throw new FastInfosetException("Illegal state when decoding a child of an EII");
                    }
                }
                catch (Exception e)
                {
                    resetOnError();
                    SupportClass.WriteStackTrace(e, Console.Error);
                    throw new XmlException(e.Message, e);
                }
            }

            /// <summary>
            /// Restores the name and namespace range saved when the element started, so END_ELEMENT
            /// reports the element's name and its declarations.
            /// </summary>
            private void popStack()
            {
                _qualifiedName = _qNameStack[_stackCount];
                _currentNamespaceAIIsStart = _namespaceAIIsStartStack[_stackCount];
                _currentNamespaceAIIsEnd = _namespaceAIIsEndStack[_stackCount];

                _qNameStack[_stackCount--] = null;
            }

            public void upgradeLocalNameRef(int index, String name)
            {
                _v.localName._array[index] = name;
            }

            /// <summary>
            /// Peeks two octets and repeats the algorithm id arithmetic of the CII_EA case to see
            /// whether the next chunk is also base64.
            /// </summary>
            private bool isBase64Follows()
            {
                int b1 = peak();
                int index = DecoderStateTables.EII[b1];
                if (index != DecoderStateTables.CII_EA)
                {
                    return false;
                }
                else
                {
                    int i = (b1 & 0x02) << 6;
                    int nextOctet = peak(1);
                    i |= (nextOctet & 0xFC) >> 2;
                    if (i == (int)EncodingAlgorithmIndexes.BASE64)
                        return true;
                    return false;
                }
            }

            /// <summary>
            /// Peeks without consuming; true when the next octet ends the current element.
            /// </summary>
            private bool unsafeIsTerminatorNext()
            {
                int b1 = peak();
                switch (DecoderStateTables.EII[b1])
                {
                    case DecoderStateTables.TERMINATOR_DOUBLE:
                        return true;
                    case DecoderStateTables.TERMINATOR_SINGLE_OR_NAMESPACES:
                        return true;
                    default:
                        return false;
                }
            }
            /// <summary>
            /// True when a start element ends right away. When the next octet is not buffered, the
            /// algorithm bytes are cloned before peeking, because peeking may move the buffer that
            /// _algorithmData points into.
            /// </summary>
            public bool IsEmptyElement()
            {
                if (_eventType == StAXDocumentParser.START_ELEMENT)
                {
                    if (_internalState == InternalState.INTERNAL_STATE_START_ELEMENT_TERMINATE)
                        return true;

                    int b;
                    if (!tryPeek(out b))
                    {
                        _algorithmData = getTextAlgorithmBytesClone();
                        _algorithmDataOffset = 0;
                        b = this.peak();
                    }

                    switch (DecoderStateTables.EII[b])
                    {
                        case DecoderStateTables.TERMINATOR_DOUBLE:
                            return true;
                        case DecoderStateTables.TERMINATOR_SINGLE_OR_NAMESPACES:
                            return true;
                        default:
                            return false;
                    }
                }
                return false;
            }

            public bool hasNext()
            {
                return _eventType != END_DOCUMENT;
            }

            /// <summary>
            /// Answers from the in-scope declarations; a null prefix with no match throws
            /// ArgumentException.
            /// </summary>
            public string getNamespaceURI(string prefix)
            {
                string uri = getNamespaceDecl(prefix);
                if (uri == null)
                {
                    if (prefix == null)
                    {
                        throw new ArgumentException("Prefix cannot be null.");
                    }
                    return null;
                }
                return uri;
            }

            public bool isStartElement()
            {
                return _eventType == START_ELEMENT;
            }

            public bool isEndElement()
            {
                return _eventType == END_ELEMENT;
            }

            public bool isCharacters()
            {
                return _eventType == CHARACTERS;
            }

            public bool isWhiteSpace()
            {
                if (isCharacters() || _eventType == CDATA)
                {
                    char[] data = getTextCharacters();
                    int l = getTextStart();
                    int end = getTextLength();
                    for (int i = l; i < end; i++)
                    {
                        if (!XMLChar.isSpace(data[i]))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Allowed on DTD events as well, so the SYSTEM and PUBLIC pseudo-attributes can be
            /// read.
            /// </summary>
            public String getAttributeText(String namespaceURI, String localName)
            {
                if (_eventType != START_ELEMENT && _eventType != DTD)
                    throw new SystemException("Method getAttributeValue() called in invalid state");
                for (int i = 0; i < _attributes.getLength(); i++)
                {
                    if (_attributes.getLocalName(i).Equals(localName) && _attributes.getURI(i).Equals(namespaceURI))
                        return _attributes.getText(i);
                }
                return null;
            }

            public EncodingAlgorithm getAttributeAlgorithm(int i)
            {
                return _attributes.getAlgorithm(i);
            }


            public object getAttributeData(int i)
            {
                if (_eventType == START_ELEMENT || _eventType == DTD)
                    return _attributes.getData(i);

                throw new SystemException("Method getAttributeValue() called in invalid state");
            }

            public String getAttributeAlgorithmURI(int i)
            {
                return _attributes.getAlgorithmURI(i);
            }

            public int getAttributeCount()
            {
                if (_eventType == START_ELEMENT || _eventType == DTD)
                    return _attributes.getLength();
                return 0;
            }

            public QualifiedName getAttributeQName(int index)
            {
                if (_eventType != START_ELEMENT)
                {
                    throw new SystemException("Method getAttributeValue() called in invalid state");
                }
                return _attributes.getQualifiedName(index);
            }
            public String getAttributeName(int index)
            {
                if (_eventType != START_ELEMENT)
                {
                    throw new SystemException("Method getAttributeValue() called in invalid state");
                }
                return _attributes.getQualifiedName(index).getQNameString(_nameTable);
            }

            public String getAttributeNamespace(int index)
            {
                if (_eventType != START_ELEMENT)
                {
                    throw new SystemException("Method getAttributeValue() called in invalid state");
                }
                return _attributes.getURI(index);
            }

            public String getAttributeLocalName(int index)
            {
                if (_eventType != START_ELEMENT)
                {
                    throw new SystemException("Method getAttributeValue() called in invalid state");
                }
                return _attributes.getLocalName(index);
            }

            public String getAttributePrefix(int index)
            {
                if (_eventType != START_ELEMENT)
                {
                    throw new SystemException("Method getAttributeValue() called in invalid state");
                }
                return _attributes.getPrefix(index);
            }

            public String getAttributeType(int index)
            {
                if (_eventType != START_ELEMENT)
                {
                    throw new SystemException("Method getAttributeValue() called in invalid state");
                }
                return _attributes.getType(index);
            }

            public String getAttributeText(int index)
            {
                if (_eventType != START_ELEMENT)
                {
                    throw new SystemException("Method getAttributeValue() called in invalid state");
                }
                return _attributes.getText(index);
            }

            public bool isAttributeSpecified(int index)
            {
                return false;
            }

            /// <summary>
            /// Counts the declarations made by the current element on both its start and its end
            /// event.
            /// </summary>
            public int getNamespaceCount()
            {
                if (_eventType == START_ELEMENT || _eventType == END_ELEMENT)
                {
                    return (_currentNamespaceAIIsEnd > 0) ? _currentNamespaceAIIsEnd - _currentNamespaceAIIsStart : 0;
                }
                else
                {
                    throw new SystemException("Method getNamespaceCount() called in invalid state");
                }
            }

            public String getNamespacePrefix(int index)
            {
                if (_eventType == START_ELEMENT || _eventType == END_ELEMENT)
                {
                    return _namespaceAIIsPrefix[_currentNamespaceAIIsStart + index];
                }
                else
                {
                    throw new SystemException("Method getNamespacePrefix() called in invalid state");
                }
            }

            public String getNamespaceURI(int index)
            {
                if (_eventType == START_ELEMENT || _eventType == END_ELEMENT)
                {
                    return _namespaceAIIsNamespaceName[_currentNamespaceAIIsStart + index];
                }
                else
                {
                    throw new SystemException("Method getNamespacePrefix() called in invalid state");
                }
            }
            public int getEventType()
            {
                return _eventType;
            }

            /// <summary>
            /// Makes sure the cache holds charCacheIndex + length chars. The first allocation adds
            /// 2048 spare chars, and later growth doubles the required size, keeping the chars
            /// already gathered. Example: a 2548-char cache asked for 500 + 3000 grows to 7000.
            /// </summary>
            private void ensureCharCache(int charCacheIndex, int length)
            {
                int reqlength = charCacheIndex + length;
                if (_charCache == null)
                {
                    _charCache = new char[_defaultCharCacheCapacity + reqlength ];
                }
                else
                {
                    if (reqlength > _charCache.Length)
                    {
                        char[] newCharCache = new char[(charCacheIndex + length) * 2];
                        if (charCacheIndex > 0)
                            Buffer.BlockCopy(_charCache, 0, newCharCache, 0, charCacheIndex * 2);
                        _charCache = newCharCache;
                    }
                }
            }

            /// <summary>
            /// Builds a new string each call from the current chunk, converting algorithm data
            /// first if needed.
            /// </summary>
            public String getText()
            {
                if (_characters == null)
                    checkTextState();
                return new String(_characters, _charactersOffset, _charactersLength);
            }

            /// <summary>
            /// Copies at most the remaining chars and consumes them, so repeated calls read the
            /// chunk in pieces.
            /// </summary>
            public int readChars(char[] ch, int offset, int length)
            {
                if (_characters == null)
                    checkTextState();

                if (length > _charactersLength) length = _charactersLength;

                Buffer.BlockCopy(_characters, _charactersOffset * 2, ch, offset * 2, length * 2);

                _charactersOffset += length;
                _charactersLength -= length;

                return length;
            }

            /// <summary>
            /// Parses the element's text as a long. The position returned by Converter.ToLong
            /// counts the parsed chars, and anything after that must be whitespace or
            /// ArgumentOutOfRangeException is thrown.
            /// </summary>
            public long ReadElementStringAsLong()
            {
                ArraySegment<char> chars = ReadElementStringAsChars();
                long result;
                int pos = Converter.ToLong(chars.Array, chars.Offset, chars.Count, out result);
                if (pos < chars.Count)
                {
                    int start = chars.Offset + pos;
                    int end = chars.Offset + chars.Count;
                    for (int ii = start; ii < end; ii++)
                    {
                        if (!char.IsWhiteSpace(chars.Array[ii]))
                        {
                            throw new ArgumentOutOfRangeException(String.Format("Character string '{0}' is not an integer value.", new string(chars.Array, chars.Offset, chars.Count)));
                        }
                    }
                }
                return (long)result;
            }

            public decimal ReadElementStringAsDecimal()
            {
                ArraySegment<char> chars = ReadElementStringAsChars();
                decimal result;
                int pos = Converter.ToDecimal(chars.Array, chars.Offset, chars.Count, out result);
                if (pos < chars.Count)
                {
                    int start = chars.Offset + pos;
                    int end = chars.Offset + chars.Count;
                    for (int ii = start; ii < end; ii++)
                    {
                        if (!char.IsWhiteSpace(chars.Array[ii]))
                        {
                            throw new ArgumentOutOfRangeException(String.Format("Character string '{0}' is not a decimal value.", new string(chars.Array, chars.Offset, chars.Count)));
                        }
                    }
                }
                return (decimal)result;
            }

            public DateTime ReadElementStringAsDateTime()
            {
                ArraySegment<char> chars = ReadElementStringAsChars();
                DateTime result;
                int pos = Converter.ToDateTime(chars.Array, chars.Offset, chars.Count, out result);
                if (pos < chars.Count)
                {
                    int start = chars.Offset + pos;
                    int end = chars.Offset + chars.Count;
                    for (int ii = start; ii < end; ii++)
                    {
                        if (!char.IsWhiteSpace(chars.Array[ii]))
                        {
                            throw new ArgumentOutOfRangeException(String.Format("Character string '{0}' is not a DateTime value.", new string(chars.Array, chars.Offset, chars.Count)));
                        }
                    }
                }
                return (DateTime)result;
            }

            /// <summary>
            /// Returns the element's text and moves past it. A single chunk followed by a
            /// terminator is returned as a segment over the chunk itself. Otherwise chunks are
            /// gathered into _charCache until the stack depth changes, which happens at the end tag
            /// or at a child start tag. The returned segment is overwritten by the next call.
            /// </summary>
            public ArraySegment<char> ReadElementStringAsChars()
            {
                if (_characters == null)
                    checkTextState();

                if (unsafeIsTerminatorNext())
                {
                    ArraySegment<char> chars = new ArraySegment<char>(_characters, _charactersOffset, _charactersLength);
                    next();
                    return chars;
                }
                else
                {
                    int targetStackCount = _stackCount;
                    int strIndex = 0;

                    if (_charCache != null && _charCache.Length > (_defaultCharCacheCapacity * 10))
                        _charCache = null;

                    do
                    {
                        switch (_eventType)
                        {
                            case StAXDocumentParser.CHARACTERS:
                            case StAXDocumentParser.ENTITY_REFERENCE:
                            case StAXDocumentParser.CDATA:
                            case StAXDocumentParser.WHITESPACE:
                                {
                                    if (_characters == null)
                                        checkTextState();

                                    ensureCharCache(strIndex, _charactersLength);
                                    Buffer.BlockCopy(_characters, _charactersOffset * 2, _charCache, strIndex * 2, _charactersLength * 2);
                                    strIndex += _charactersLength;
                                    _charactersOffset = _charactersLength;
                                    _charactersLength = 0;
                                }
                                break;
                            case StAXDocumentParser.ATTRIBUTE:
                                break;
                            case StAXDocumentParser.DTD:
                                break;
                        }
                        next();
                    }
                    while (_stackCount == targetStackCount);

                    ArraySegment<char> chars;
                    if (strIndex > 0)
                    {
                        chars = new ArraySegment<char>(_charCache, 0, strIndex);
                    }
                    else
                        chars = new ArraySegment<char>(_charCache, 0, 0);
                    return chars;
                }
            }

            /// <summary>
            /// Same gathering as ReadElementStringAsChars, returned as a string. A single indexed
            /// chunk reuses the vocabulary's per-index string cache, so repeated chunks give one
            /// shared string.
            /// </summary>
            public String ReadElementString()
            {
                if (_characters == null)
                    checkTextState();
                String chars;
                if (unsafeIsTerminatorNext())
                {
                    if (_stringTableIndex == -1)
                    {
                        chars = new String(_characters, _charactersOffset, _charactersLength);
                        next();
                        return chars;
                    }
                    else
                    {
                        chars = _v.characterContentChunk._stringCache[_stringTableIndex];
                        if (chars == null)
                            chars = _v.characterContentChunk._stringCache[_stringTableIndex] = new String(_characters, _charactersOffset, _charactersLength);
                        next();
                        return chars;
                    }
                }
                else
                {
                    int targetStackCount = _stackCount;
                    chars = string.Empty;
                    int strIndex = 0;

                    do
                    {
                        switch (_eventType)
                        {
                            case StAXDocumentParser.CHARACTERS:
                            case StAXDocumentParser.ENTITY_REFERENCE:
                            case StAXDocumentParser.CDATA:
                            case StAXDocumentParser.WHITESPACE:
                                {
                                    if (_characters == null)
                                        checkTextState();

                                    ensureCharCache(strIndex, _charactersLength);
                                    Buffer.BlockCopy(_characters, _charactersOffset * 2, _charCache, strIndex * 2, _charactersLength * 2);
                                    strIndex += _charactersLength;
                                    _charactersOffset = _charactersLength;
                                    _charactersLength = 0;
                                }
                                break;
                            case StAXDocumentParser.ATTRIBUTE:
                                break;
                            case StAXDocumentParser.DTD:
                                break;
                        }
                        next();
                    }
                    while (_stackCount == targetStackCount);

                    if (strIndex > 0)
                    {
                        chars = new String(_charCache, 0, strIndex);
                        // A cache that grew past ten times the default is dropped when under half
                        // of it was used.
                        if (_charCache.Length > 10 * _defaultCharCacheCapacity && strIndex < (_charCache.Length / 2))
                            _charCache = null;
                    }
                    else
                        chars = string.Empty;
                    return chars;
                }
            }

            public char[] getTextCharacters()
            {
                if (_characters == null)
                    checkTextState();
                return _characters;
            }

            public int getTextStart()
            {
                if (_characters == null)
                    checkTextState();
                return _charactersOffset;
            }

            public int getTextLength()
            {
                if (_characters == null)
                    checkTextState();
                return _charactersLength;
            }

            /// <summary>
            /// Converts pending algorithm data to characters the first time text is asked for.
            /// </summary>
            internal void checkTextState()
            {
                if (_algorithmData != null)
                {
                    convertEncodingAlgorithmDataToCharacters();
                }
            }

            public String getEncoding()
            {
                return _characterEncodingScheme;
            }

            public bool hasText()
            {
                return _characters != null;
            }

            public bool hasValue()
            {
                if (_characters == null && _algorithmData == null && _piData == null)
                    return false;
                return true;
            }

            public QualifiedName getQName()
            {
                return _qualifiedName;
            }

            public String getName()
            {
                if (_eventType == START_ELEMENT || _eventType == END_ELEMENT)
                {
                    return _qualifiedName.getQNameString(_nameTable);
                }
                else
                {
                    return string.Empty;
                }
            }

            public String getLocalName()
            {
                if (_eventType == START_ELEMENT || _eventType == END_ELEMENT)
                {
                    return _qualifiedName.localName;
                }
                else
                {
                    return string.Empty;
                }
            }

            public bool hasName()
            {
                return _eventType == START_ELEMENT || _eventType == END_ELEMENT;
            }

            public String getNamespaceURI()
            {
                if (_eventType == START_ELEMENT || _eventType == END_ELEMENT)
                {
                    return _qualifiedName.namespaceUri;
                }
                else
                {
                    throw new SystemException("Method getNamespaceURI() called in invalid state");
                }
            }


            public String getPrefix()
            {
                if (_eventType == START_ELEMENT || _eventType == END_ELEMENT)
                {
                    return _qualifiedName.prefix;
                }
                else
                {
                    throw new SystemException("Method getPrefix() called in invalid state");
                }
            }
            /// <summary>
            /// These document properties are not tracked, so fixed answers are returned.
            /// </summary>
            public String getVersion()
            {
                return null;
            }
            public bool isStandalone()
            {
                return false;
            }

            public bool standaloneSet()
            {
                return false;
            }

            public String getCharacterEncodingScheme()
            {
                return null;
            }

            public String getPITarget()
            {
                if (_eventType != PROCESSING_INSTRUCTION)
                {
                    throw new SystemException("Method getPITarget() called in invalid state");
                }
                return _piTarget;
            }

            public String getPIData()
            {
                if (_eventType != PROCESSING_INSTRUCTION)
                {
                    throw new SystemException("Method getPIData() called in invalid state");
                }
                return _piData;
            }

            public String getNameString()
            {
                if (_eventType == START_ELEMENT || _eventType == END_ELEMENT)
                {
                    return _qualifiedName.getQNameString(_nameTable);
                }
                else
                {
                    throw new SystemException("Method getName() called in invalid state");
                }
            }

            public String getAttributeNameString(int index)
            {
                if (_eventType != START_ELEMENT)
                {
                    throw new SystemException("Method getAttributeValue() called in invalid state");
                }
                return _attributes.getQualifiedName(index).getQNameString(_nameTable);
            }

            public String getTextAlgorithmURI()
            {
                return _algorithmURI;
            }

            public int getTextAlgorithmIndex()
            {
                return _algorithmId;
            }

            public byte[] getTextAlgorithmBytes()
            {
                return _algorithmData;
            }

            /// <summary>
            /// Copies only the algorithm octets so they stay valid after the octet buffer moves.
            /// </summary>
            public byte[] getTextAlgorithmBytesClone()
            {
                if (_algorithmData == null)
                {
                    return null;
                }
                byte[] _algorithmDataClone = new byte[_algorithmDataLength];
                Buffer.BlockCopy(_algorithmData, _algorithmDataOffset, _algorithmDataClone, 0, _algorithmDataLength);
                return _algorithmDataClone;
            }

            public int getTextAlgorithmStart()
            {
                return _algorithmDataOffset;
            }

            public int getTextAlgorithmLength()
            {
                return _algorithmDataLength;
            }

            /// <summary>
            /// Copies from _algorithmData at absolute positions; an out-of-range request becomes
            /// XmlException.
            /// </summary>
            public int getTextAlgorithmBytes(int sourceStart, byte[] target, int targetStart, int length)
            {
                try
                {
                    Buffer.BlockCopy(_algorithmData, sourceStart, target, targetStart, length);
                    return length;
                }
                catch (IndexOutOfRangeException e)
                {
                    throw new XmlException(e.Message, e);
                }
            }

            /// <summary>
            /// Zero means no optional document properties.
            /// </summary>
            private void processDII()
            {
                int b = read();
                if (b > 0)
                {
                    processDIIOptionalProperties(b);
                }
            }

            /// <summary>
            /// Decodes the selected properties in fixed order. The standalone flag and version are
            /// read so decoding stays aligned, but their values are not kept.
            /// </summary>
            private void processDIIOptionalProperties(int b)
            {
                if (b == 0x20)
                {
                    decodeInitialVocabulary();
                }
                else
                {
                    if ((b & 0x40) > 0)
                    {
                        decodeAdditionalData();
                    }

                    if ((b & 0x20) > 0)
                    {
                        decodeInitialVocabulary();
                    }

                    if ((b & 0x10) > 0)
                    {
                        decodeNotations();
                    }

                    if ((b & 0x08) > 0)
                    {
                        decodeUnparsedEntities();
                    }

                    if ((b & 0x04) > 0)
                    {
                        _characterEncodingScheme = decodeCharacterEncodingScheme();
                    }

                    if ((b & 0x02) > 0)
                    {
                        bool standalone = (read() > 0) ? true : false;
                    }

                    if ((b & 0x01) > 0)
                    {
                        String version = decodeVersion();
                    }
                }
            }

            /// <summary>
            /// Doubles the three declaration arrays, keeping the used slots.
            /// </summary>
            private void resizeNamespaceAIIs()
            {
                string[] namespace_Prefix = new string[_namespaceAIIsIndex * 2];
                Array.Copy(_namespaceAIIsPrefix, 0, namespace_Prefix, 0, _namespaceAIIsIndex);
                _namespaceAIIsPrefix = namespace_Prefix;

                string[] namespace_NamespaceName = new string[_namespaceAIIsIndex * 2];
                Array.Copy(_namespaceAIIsNamespaceName, 0, namespace_NamespaceName, 0, _namespaceAIIsIndex);
                _namespaceAIIsNamespaceName = namespace_NamespaceName;

                int[] namespace_PrefixIndex = new int[_namespaceAIIsIndex * 2];
                Array.Copy(_namespaceAIIsPrefixIndex, 0, namespace_PrefixIndex, 0, _namespaceAIIsIndex);
                _namespaceAIIsPrefixIndex = namespace_PrefixIndex;
            }

            /// <summary>
            /// Decodes an element that starts with namespace declarations. Each declaration is
            /// pushed into the prefix table and also added as an xmlns attribute. After the 0xF0
            /// terminator the element header follows. The declaration id counter is cleared before
            /// it can overflow.
            /// </summary>
            private void processEIIWithNamespaces(bool hasAttributes)
            {
                if (_clearAttributes)
                {
                    _attributes.clear();
                    _clearAttributes = false;
                }
                _qnamesAttributePool.Clear();

                int declarationId = ++_prefixTable._declarationId;
                if (declarationId == int.MaxValue)
                {
                    _prefixTable.clearDeclarationIds();
                }


                // Element
                _currentNamespaceAIIsStart = _namespaceAIIsIndex;

                String prefix = string.Empty;
                String @namespace = string.Empty;
                int b = read();
                while ((b & 0xFC) == 0xCC)
                {
                    // Arrays grow before the slot is written.
                    if (_namespaceAIIsIndex == _namespaceAIIsPrefix.Length)
                        resizeNamespaceAIIs();

                    switch (b & 0x03)
                    {
                        case 0:
                            // neither prefix nor namespace name
                            _namespaceAIIsPrefix[_namespaceAIIsIndex] = _namespaceAIIsNamespaceName[_namespaceAIIsIndex] = string.Empty;
                            prefix = @namespace = string.Empty;
                            _prefixIndex = _namespaceUriIndex = _namespaceAIIsPrefixIndex[_namespaceAIIsIndex++] = -1;
                            break;
                        case 1:
                            {
                                // namespace name without a prefix
                                _namespaceAIIsPrefix[_namespaceAIIsIndex] = string.Empty;
                                prefix = string.Empty;
                                _namespaceAIIsNamespaceName[_namespaceAIIsIndex] = @namespace = decodeIdentifyingNonEmptyStringOnFirstBitAsNamespaceName(false);
                                _prefixIndex = _namespaceAIIsPrefixIndex[_namespaceAIIsIndex++] = -1;
                            }
                            break;
                        case 2:
                            {   // prefix without a namespace name
                                _namespaceAIIsPrefix[_namespaceAIIsIndex] = prefix = decodeIdentifyingNonEmptyStringOnFirstBitAsPrefix(false);
                                _namespaceAIIsNamespaceName[_namespaceAIIsIndex] = @namespace = string.Empty;
                                _namespaceUriIndex = -1;
                                _namespaceAIIsPrefixIndex[_namespaceAIIsIndex++] = _prefixIndex;
                            }
                            break;
                        case 3:
                            {
                                // prefix and namespace name
                                _namespaceAIIsPrefix[_namespaceAIIsIndex] = prefix = decodeIdentifyingNonEmptyStringOnFirstBitAsPrefix(true);
                                _namespaceAIIsNamespaceName[_namespaceAIIsIndex] = @namespace = decodeIdentifyingNonEmptyStringOnFirstBitAsNamespaceName(true);
                                _namespaceAIIsPrefixIndex[_namespaceAIIsIndex++] = _prefixIndex;
                            }
                            break;
                    }

                    // The binding is pushed right away, so the element's own name and attributes
                    // decoded below can be checked against it.
                    _prefixTable.pushScopeWithPrefixEntry(prefix, @namespace, _prefixIndex, _namespaceUriIndex);

                    QualifiedName q;
                    // A prefixed declaration becomes an xmlns:prefix attribute; a default one
                    // becomes an attribute named xmlns.
                    if (prefix != string.Empty)
                    {
                        q = _qnamesAttributePool.Take();
                        q.Init(EncodingConstants.XMLNS_NAMESPACE_PREFIX, EncodingConstants.XMLNS_NAMESPACE_NAME, prefix);
                    }
                    else
                    {
                        q = _qnamesAttributePool.Take();
                        q.Init(string.Empty, EncodingConstants.XMLNS_NAMESPACE_NAME, EncodingConstants.XMLNS_NAMESPACE_PREFIX);
                    }
                    _attributes.addAttribute(q, @namespace);

                    b = read();
                }

                if (b != 0xF0)
                {
                    throw new FastInfosetException("Namespace names of EII not terminated correctly");
                }

                // Closes the range of declarations made by this element.
                _currentNamespaceAIIsEnd = _namespaceAIIsIndex;

                b = read();
                // Only element name forms may follow the declarations; whether attributes follow
                // comes from the declaration header's flag.
                switch (DecoderStateTables.EII[b])
                {
                    case DecoderStateTables.EII_INDEX_SMALL:
                        processEII(_elementNameTable._array[b], hasAttributes);
                        break;
                    case DecoderStateTables.EII_INDEX_MEDIUM:
                        processEII(processEIIIndexMedium(b), hasAttributes);
                        break;
                    case DecoderStateTables.EII_INDEX_LARGE:
                        processEII(processEIIIndexLarge(b), hasAttributes);
                        break;
                    case DecoderStateTables.EII_LITERAL:
                        {
                            QualifiedName q = processLiteralQualifiedName((b & 0x03));
                            _elementNameTable.Add(q);
                            processEII(q, hasAttributes);
                            break;
                        }
                    default:
                        throw new FastInfosetException("Illegal state when decoding EII after the namespace AIIs");
                }

                // Set only after processEII, so the xmlns pseudo-attributes above stay in this
                // element's attribute list.
                _clearAttributes = true;
            }

            /// <summary>
            /// Starts an element. Its prefix must currently be bound to its namespace. Attributes
            /// are cleared from the previous element and new ones decoded, then the element is
            /// pushed with its name and namespace range. The stacks double when full.
            /// </summary>
            private void processEII(QualifiedName name, bool hasAttributes)
            {
                if (_prefixTable._currentInScope[name.prefixIndex] != name.namespaceUriIndex)
                {
                    throw new FastInfosetException("Qualified name of EII not in scope");
                }

                _eventType = START_ELEMENT;
                _qualifiedName = name;

                if (_clearAttributes)
                {
                    _attributes.clear();
                    _clearAttributes = false;
                }
                if (hasAttributes)
                {
                    processAIIs();
                }

                // Push element onto the stack
                if (++_stackCount == _qNameStack.Length)
                {
                    QualifiedName[] qNameNewStack = new QualifiedName[_qNameStack.Length * 2];
                    Array.Copy(_qNameStack, 0, qNameNewStack, 0, _qNameStack.Length);
                    _qNameStack = qNameNewStack;


                    int[] newNamespaceStartNewStack = new int[_namespaceAIIsStartStack.Length * 2];
                    Array.Copy(_namespaceAIIsStartStack, 0, newNamespaceStartNewStack, 0, _namespaceAIIsStartStack.Length);
                    _namespaceAIIsStartStack = newNamespaceStartNewStack;

                    int[] newNamespaceEndNewStack = new int[_namespaceAIIsEndStack.Length * 2];
                    Array.Copy(_namespaceAIIsEndStack, 0, newNamespaceEndNewStack, 0, _namespaceAIIsEndStack.Length);
                    _namespaceAIIsEndStack = newNamespaceEndNewStack;

                }
                _qNameStack[_stackCount] = _qualifiedName;
                _namespaceAIIsStartStack[_stackCount] = _currentNamespaceAIIsStart;
                _namespaceAIIsEndStack[_stackCount] = _currentNamespaceAIIsEnd;
            }

            /// <summary>
            /// Decodes attributes until a terminator. Each name comes by index or as a literal,
            /// prefixed names are checked for scope, duplicates are rejected, and the value is
            /// decoded by its string form.
            /// </summary>
            private void processAIIs()
            {
                // Reset duplicate attribute verifier
                if (++_duplicateAttributeVerifier._currentIteration == int.MaxValue)
                {
                    _duplicateAttributeVerifier.Clear();
                }

                _clearAttributes = true;

                QualifiedName qualifiedName;
                int b;
                bool end = false;
                do
                {
                    b = read();
                    switch (DecoderStateTables.AII[b])
                    {
                        case 0:
                            // 6 bit index
                            qualifiedName = _attributeNameTable._array[b];
                            break;
                        case 1:
                            {
                                int b1 = ((b & 0x1F) << 8 | read()) + 64;
                                qualifiedName = _attributeNameTable._array[b1];
                            }
                            break;
                        case 2:
                            {
                                int b1 = ((b & 0x0F) << 16 | read() << 8 | read()) + 8256;
                                qualifiedName = _attributeNameTable._array[b1];
                            }
                            break;
                        case 3:
                            // Literal attribute names get value storage and are appended to the
                            // attribute name table for later index use.
                            qualifiedName = processLiteralQualifiedName(b & 0x3);
                            // an attribute has a single (per AII) prefix, namespace name and local name
                            qualifiedName.createAttributeValues(256);
                            _attributeNameTable.Add(qualifiedName);
                            break;
                        // One terminator ends only the attributes; the other also closes the
                        // element, which next() reports at once.
                        case 4:
                            end = true;
                            continue;
                        case 5:
                            // end of the attributes and of the element
                            _internalState = InternalState.INTERNAL_STATE_START_ELEMENT_TERMINATE;
                            end = true;
                            continue;
                        default:
                            throw new FastInfosetException("Illegal state when decoding AIIs");
                    }

                    // Only prefixed names are checked, since unprefixed attributes are in no
                    // namespace.
                    if (qualifiedName.prefixIndex > 0 && _prefixTable._currentInScope[qualifiedName.prefixIndex] != qualifiedName.namespaceUriIndex)
                    {
                        throw new FastInfosetException("Qualified name of AII not in scope");
                    }

                    _duplicateAttributeVerifier.checkForDuplicateAttribute(qualifiedName.attributeHash, qualifiedName.attributeId);

                    b = read();
                    switch (DecoderStateTables.NISTRING[b])
                    {
                        // Literal value lengths follow the same three forms as
                        // decodeNonIdentifyingStringOnFirstBit.
                        case 0x00:
                            {
                                _octetBufferLength = (b & 0x07) + 1;
                                String value = decodeUtf8StringAsString();
                                if ((b & 0x40) > 0)
                                {
                                    _attributeValueTable.Add(value);
                                }
                                _attributes.addAttribute(qualifiedName, value);
                                break;
                            }
                        case 0x01:
                            {
                                _octetBufferLength = read() + 9;
                                String value = decodeUtf8StringAsString();
                                if ((b & 0x40) > 0)
                                {
                                    _attributeValueTable.Add(value);
                                }
                                _attributes.addAttribute(qualifiedName, value);
                                break;
                            }
                        case 0x02:
                            {
                                int i = (read() << 24 | read() << 16 | read() << 8 | read());
                                _octetBufferLength = i + 265;
                                String value = decodeUtf8StringAsString();
                                if ((b & 0x40) > 0)
                                {
                                    _attributeValueTable.Add(value);
                                }
                                _attributes.addAttribute(qualifiedName, value);
                                break;
                            }
                        case 0x03:
                            {
                                _octetBufferLength = (b & 0x07) + 1;
                                String value = decodeUtf16StringAsString();
                                if ((b & 0x40) > 0)
                                {
                                    _attributeValueTable.Add(value);
                                }
                                _attributes.addAttribute(qualifiedName, value);
                                break;
                            }
                        case 0x04:
                            {
                                _octetBufferLength = read() + 9;
                                String value = decodeUtf16StringAsString();
                                if ((b & 0x40) > 0)
                                {
                                    _attributeValueTable.Add(value);
                                }
                                _attributes.addAttribute(qualifiedName, value);
                                break;
                            }
                        case 0x05:
                            {
                                int i = (read() << 24 | read() << 16 | read() << 8 | read());
                                _octetBufferLength = i + 265;
                                String value = decodeUtf16StringAsString();
                                if ((b & 0x40) > 0)
                                {
                                    _attributeValueTable.Add(value);
                                }
                                _attributes.addAttribute(qualifiedName, value);
                                break;
                            }
                        case 0x06:
                            {
                                bool addToTable = (b & 0x40) > 0;

                                _identifier = ((b & 0x0F) << 4);
                                int b2 = read();
                                _identifier |= (b2 & 0xF0) >> 4;

                                decodeOctetsOnFifthBitOfNonIdentifyingStringOnFirstBit(b2);
                                String value = decodeRestrictedAlphabetAsString();
                                if (addToTable)
                                {
                                    _attributeValueTable.Add(value);
                                }
                                _attributes.addAttribute(qualifiedName, value);
                                break;
                            }
                        case 0x07:
                            {
                                bool addToTable = (b & 0x40) > 0;

                                _identifier = ((b & 0x0F) << 4);
                                int b2 = read();
                                _identifier |= (b2 & 0xF0) >> 4;

                                decodeOctetsOnFifthBitOfNonIdentifyingStringOnFirstBit(b2);
                                processAIIEncodingAlgorithm(qualifiedName, addToTable);
                                break;
                            }
                        // Indexed values are taken from the attribute value table without
                        // decoding.
                        case 0x08:
                            {
                                _attributes.addAttribute(qualifiedName, _attributeValueTable._array[b & 0x3F]);
                                break;
                            }
                        case 0x09:
                            {
                                int i = ((b & 0x1F) << 8 | read()) + 64;
                                _attributes.addAttribute(qualifiedName, _attributeValueTable._array[i]);
                                break;
                            }
                        case 0x0A:
                            {
                                int i = ((b & 0x0F) << 16 | read() << 8 | read()) + 8256;
                                _attributes.addAttribute(qualifiedName, _attributeValueTable._array[i]);
                                break;
                            }
                        case 0x0B:
                            {
                                _attributes.addAttribute(qualifiedName, string.Empty);
                                break;
                            }
                        default:
                            throw new FastInfosetException("Illegal state when decoding AII value");
                    }
                }
                while (!end);

                // Returns the verifier's pool to its head so its entries are reused for the next
                // element.
                _duplicateAttributeVerifier._poolCurrent = _duplicateAttributeVerifier._poolHead;
            }

            private QualifiedName processEIIIndexMedium(int b)
            {
                int i = ((b & 0x07) << 8 | read()) + 32;
                return _elementNameTable._array[i];
            }

            /// <summary>
            /// Example: when the tested bits select the first form, low three bits of 0 and next
            /// octets 0 and 5 give 5 + 2080 = 2085.
            /// </summary>
            private QualifiedName processEIIIndexLarge(int b)
            {
                int i;
                if ((b & 0x30) == 0x20)
                {
                    i = ((b & 0x07) << 16 | read() << 8 | read()) + 2080;
                }
                else
                {
                    i = ((read() & 0x0F) << 16 | read() << 8 | read()) + 526368;
                }

                return _elementNameTable._array[i];
            }

            private QualifiedName processLiteralQualifiedName(int state)
            {
                switch (state)
                {
                    case 0:
                        return _v._qnamePool.Take("", "", decodeIdentifyingNonEmptyStringOnFirstBit(_v.localName), null, 0, -1, -1, _identifier);
                    case 1:
                        return _v._qnamePool.Take("", decodeIdentifyingNonEmptyStringIndexOnFirstBitAsNamespaceName(false), decodeIdentifyingNonEmptyStringOnFirstBit(_v.localName), null, 0, -1, _namespaceUriIndex, _identifier);
                    case 2:
                        throw new FastInfosetException("Literal qualified name with prefix but no namespace name");
                    case 3:
                        return _v._qnamePool.Take(decodeIdentifyingNonEmptyStringIndexOnFirstBitAsPrefix(true), decodeIdentifyingNonEmptyStringIndexOnFirstBitAsNamespaceName(true), decodeIdentifyingNonEmptyStringOnFirstBit(_v.localName), null, 0, _prefixIndex, _namespaceUriIndex, _identifier);
                    default:
                        throw new FastInfosetException("Illegal state when decoding literal qualified name of EII");
                }
            }

            /// <summary>
            /// Comment text goes to _characters; a literal may also enter the otherString table for
            /// later index use.
            /// </summary>
            private void processCommentII()
            {
                _eventType = COMMENT;
                switch (decodeNonIdentifyingStringOnFirstBit())
                {
                    case NISTRING_STRING:
                        {
                            if (_addToTable)
                            {
                                _v.otherString.Add(new CharArray(_charBuffer, 0, _charBufferLength, true));
                            }
                            _characters = _charBuffer;
                            _charactersOffset = 0;
                            _charactersLength = _charBufferLength;
                            break;
                        }
                    case NISTRING_ENCODING_ALGORITHM:
                        throw new FastInfosetException("Comment II with encoding algorithm decoding not supported");
                    case NISTRING_INDEX:
                        {
                            CharArray ca = _v.otherString.Get(_integer);
                            _characters = ca._ch;
                            _charactersOffset = ca._start;
                            _charactersLength = ca._length;
                            break;
                        }
                    case NISTRING_EMPTY_STRING:
                        {
                            _characters = _charBuffer;
                            _charactersOffset = 0;
                            _charactersLength = 0;
                            break;
                        }
                }
            }

            /// <summary>
            /// Only one DTD is allowed. Its two optional identifiers become SYSTEM and PUBLIC
            /// pseudo-attributes. Internal processing instructions are read and dropped, and a
            /// terminator must follow them.
            /// </summary>
            private void processDTD(int b)
            {
                if (documentTypeDeclarationOccured)
                {
                    throw new FastInfosetException("A second occurence of a Document Type Declaration II is present");
                }
                documentTypeDeclarationOccured = true;

                String s = ((b & 0x02) > 0) ? decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherURI) : "";
                String p = ((b & 0x01) > 0) ? decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherURI) : "";

                b = read();
                while (b == 0xE1)
                {
                    switch (decodeNonIdentifyingStringOnFirstBit())
                    {
                        case NISTRING_STRING:
                            {
                                if (_addToTable)
                                {
                                    _v.otherString.Add(new CharArray(_charBuffer, 0, _charBufferLength, true));
                                }
                                break;
                            }
                        case NISTRING_ENCODING_ALGORITHM:
                            throw new FastInfosetException("Processing II with encoding algorithm decoding not supported");
                        case NISTRING_INDEX:
                            break;
                        case NISTRING_EMPTY_STRING:
                            break;
                    }

                    b = read();
                }

                if ((b & 0xF0) != 0xF0)
                {
                    throw new FastInfosetException("Processing instruction IIs of Document Type Declaraion II not terminated correctly");
                }

                if (b == 0xFF)
                {
                    _terminate = true;
                }

                // Attributes left from the previous element are cleared so only this DTD's
                // pseudo-attributes remain.
                if (_notations != null)
                    _notations.Clear();
                if (_unparsedEntities != null)
                    _unparsedEntities.Clear();
                if (_clearAttributes)
                    _attributes.clear();

                if (!string.IsNullOrEmpty(s))
                {
                    QualifiedName q = _qnamesAttributePool.Take();
                    q.Init("", "", "SYSTEM");
                    _attributes.addAttribute(q, s);
                    _clearAttributes = true;
                }

                if (!string.IsNullOrEmpty(p))
                {
                    QualifiedName q = _qnamesAttributePool.Take();
                    q.Init("", "", "PUBLIC");
                    _attributes.addAttribute(q, p);
                    _clearAttributes = true;
                }

                _eventType = DTD;
            }

            /// <summary>
            /// Reads the PI target as an identifying name and the data as a non-identifying string,
            /// possibly by index.
            /// </summary>
            private void processProcessingII()
            {
                _eventType = PROCESSING_INSTRUCTION;
                _piTarget = decodeIdentifyingNonEmptyStringOnFirstBit(_v.otherNCName);

                switch (decodeNonIdentifyingStringOnFirstBit())
                {
                    case NISTRING_STRING:
                        {
                            _piData = new String(_charBuffer, 0, _charBufferLength);
                            if (_addToTable)
                                _v.otherString.Add(new CharArrayString(_piData));
                            break;
                        }
                    case NISTRING_ENCODING_ALGORITHM:
                        throw new FastInfosetException("Processing II with encoding algorithm decoding not supported");
                    case NISTRING_INDEX:
                        _piData = _v.otherString.Get(_integer).ToString();
                        break;
                    case NISTRING_EMPTY_STRING:
                        _piData = string.Empty;
                        break;
                }
            }

            /// <summary>
            /// With the add-to-table bit, text is decoded straight into space reserved in the chunk
            /// table, saving a copy; otherwise it goes to _charBuffer.
            /// </summary>
            private void decodeUtf8StringContent(int b)
            {
                if ((b & 0x10) > 0)
                {
                    int offset;
                    char[] ch = _characterContentChunkTable.Reserve(_octetBufferLength, out offset);
                    int length = decodeUtf8StringAsCharBuffer(ch, offset);
                    _characterContentChunkTable.Add(length);

                    _characters = ch;
                    _charactersOffset = offset;
                    _charactersLength = length;
                }
                else
                {
                    decodeUtf8StringAsCharBuffer();

                    _characters = _charBuffer;
                    _charactersOffset = 0;
                    _charactersLength = _charBufferLength;
                }
            }

            /// <summary>
            /// Lowest bit plus one gives 1 or 2 octets, so 0 or 1 UTF-16 char.
            /// </summary>
            private void processUTF16Small(int b)
            {
                _octetBufferLength = (b & 0x01) + 1;
                decodeUtf16StringAsCharBuffer();
                if ((b & 0x10) > 0)
                {
                    _characterContentChunkTable.Add(_charBuffer, _charBufferLength);
                }

                _characters = _charBuffer;
                _charactersOffset = 0;
                _charactersLength = _charBufferLength;
                _eventType = CHARACTERS;
            }

            private void processUTF16Medium(int b)
            {
                _octetBufferLength = read() + 3;
                decodeUtf16StringAsCharBuffer();
                if ((b & 0x10) > 0)
                {
                    _characterContentChunkTable.Add(_charBuffer, _charBufferLength);
                }

                _characters = _charBuffer;
                _charactersOffset = 0;
                _charactersLength = _charBufferLength;
                _eventType = CHARACTERS;
            }

            private void processUTF16Large(int b)
            {
                int i = (read() << 24 | read() << 16 | read() << 8 | read());
                _octetBufferLength = i + 259;
                decodeUtf16StringAsCharBuffer();
                if ((b & 0x10) > 0)
                {
                    _characterContentChunkTable.Add(_charBuffer, _charBufferLength);
                }

                _characters = _charBuffer;
                _charactersOffset = 0;
                _charactersLength = _charBufferLength;
                _eventType = CHARACTERS;
            }

            /// <summary>
            /// Records where the algorithm octets lie, without copying. Ids from 32 upward need a
            /// URI in the vocabulary at id - 32, and ids above CDATA but under 32 throw.
            /// </summary>
            private void processCIIEncodingAlgorithm()
            {
                _algorithmData = _octetBuffer;
                _algorithmDataOffset = _octetBufferStart;
                _algorithmDataLength = _octetBufferLength;

                if (_algorithmId >= 32)
                {
                    _algorithmURI = _v.encodingAlgorithm.Get(_algorithmId - 32);
                    if (_algorithmURI == null)
                    {
                        throw new EncodingAlgorithmException("URI not present for encoding algorithm identifier " + _identifier);
                    }
                }
                else if (_algorithmId > EncodingAlgorithmIndexes.CDATA)
                {
                    throw new EncodingAlgorithmException("Encoding algorithm identifiers 10 up to and including 31 are reserved for future use");
                }
            }

            /// <summary>
            /// Copies the octets because attribute values must outlive buffer refills. Adding to
            /// the table formats the value as a string at once.
            /// </summary>
            private void processAIIEncodingAlgorithm(QualifiedName name, bool addToTable)
            {
                String URI = null;
                if (_identifier >= 32)
                {
                    URI = _v.encodingAlgorithm.Get(_identifier - 32);
                    if (URI == null)
                    {
                        throw new EncodingAlgorithmException("URI not present for encoding algorithm identifier " + _identifier);
                    }
                }
                else if (_identifier >= EncodingAlgorithmIndexes.CDATA)
                {
                    if (_identifier == EncodingAlgorithmIndexes.CDATA)
                    {
                        throw new EncodingAlgorithmException("CDATA encoding algorithm not supported for attribute values");
                    }

                    throw new EncodingAlgorithmException("Encoding algorithm identifiers 10 up to and including 31 are reserved for future use");
                }

                byte[] b = new byte[_octetBufferLength];
                Buffer.BlockCopy(_octetBuffer, _octetBufferStart, b, 0, _octetBufferLength);

                int index = _attributes.addAttributeWithAlgorithmData(name, URI, _identifier, b);
                if (addToTable)
                {
                    _attributeValueTable.Add(_attributes.convertEncodingAlgorithmDataToString(index).ToString());
                }
            }

            internal string getEncodingAlgorithmURI()
            {
                return _algorithmURI;
            }

            /// <summary>
            /// Built-in algorithms cover ids below CDATA; the argument is not used and the current
            /// _algorithmId decides.
            /// </summary>
            public EncodingAlgorithm getBuiltInEcodingAlgorithm(int algorithmID)
            {
                if (_algorithmId < EncodingAlgorithmIndexes.CDATA)
                {
                    return BuiltInEncodingAlgorithmFactory.table[_algorithmId];
                }
                return null;
            }

            public EncodingAlgorithm getEcodingAlgorithm()
            {
                if (_algorithmId < EncodingAlgorithmIndexes.CDATA)
                {
                    return BuiltInEncodingAlgorithmFactory.table[_algorithmId];
                }
                else if (_algorithmId == EncodingAlgorithmIndexes.CDATA)
                {
                    return BuiltInEncodingAlgorithmFactory.table[EncodingAlgorithmIndexes.CDATA];
                }
                else if (_algorithmId >= 32)
                {
                    EncodingAlgorithm ea = _registeredEncodingAlgorithms[_algorithmURI];
                    if (ea != null)
                    {
                        return ea;
                    }

                    throw new EncodingAlgorithmException("Document contains application-defined encoding algorithm data that cannot be reported");
                }
                else
                {
                    throw new EncodingAlgorithmException("Document contains application-defined encoding algorithm data that cannot be reported");
                }
            }

            /// <summary>
            /// BOOLEAN data is read as is; LONG, INT and SHORT data count as true when nonzero.
            /// </summary>
            public bool TryReadEABoolean(out bool result)
            {
                if (_algorithmData != null)
                {
                    bool isPrimitive;
                    switch (_algorithmId)
                    {
                        case EncodingAlgorithmIndexes.BOOLEAN:
                            return BuiltInEncodingAlgorithmFactory.booleanEncodingAlgorithm.TryReadBoolean(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out result);
                        case EncodingAlgorithmIndexes.LONG:
                            long longValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.longEncodingAlgorithm.TryReadInt64(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out longValue);
                            result = longValue != 0;
                            return isPrimitive;
                        case EncodingAlgorithmIndexes.INT:
                            int intValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.intEncodingAlgorithm.TryReadInt32(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out intValue);
                            result = intValue != 0;
                            return isPrimitive;
                        case EncodingAlgorithmIndexes.SHORT:
                            short shortValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.shortEncodingAlgorithm.TryReadInt16(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out shortValue);
                            result = shortValue != 0;
                            return isPrimitive;
                    }
                }
                result = false;
                return false;
            }

            /// <summary>
            /// SHORT data is read as is, and INT data is cast to short.
            /// </summary>
            public bool TryReadEAInt16(out short result)
            {
                if (_algorithmData != null)
                {
                    switch (_algorithmId)
                    {
                        case EncodingAlgorithmIndexes.SHORT:
                            return BuiltInEncodingAlgorithmFactory.shortEncodingAlgorithm.TryReadInt16(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out result);
                        case EncodingAlgorithmIndexes.INT:
                            int intValue;
                            bool isPrimitive = BuiltInEncodingAlgorithmFactory.intEncodingAlgorithm.TryReadInt32(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out intValue);
                            result = (short)intValue;
                            return isPrimitive;
                    }
                }
                result = 0;
                return false;
            }

            public bool TryReadEAInt32(out int result)
            {
                if (_algorithmData != null)
                {
                    switch (_algorithmId)
                    {
                        case EncodingAlgorithmIndexes.INT:
                            return BuiltInEncodingAlgorithmFactory.intEncodingAlgorithm.TryReadInt32(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out result);
                        case EncodingAlgorithmIndexes.SHORT:
                            short shortValue;
                            bool isPrimitive = BuiltInEncodingAlgorithmFactory.shortEncodingAlgorithm.TryReadInt16(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out shortValue);
                            result = shortValue;
                            return isPrimitive;
                    }
                }
                result = 0;
                return false;
            }

            /// <summary>
            /// LONG, INT and SHORT data are all accepted and widened.
            /// </summary>
            public bool TryReadEAInt64(out long result)
            {
                if (_algorithmData != null)
                {
                    if (_algorithmData != null)
                    {
                        bool isPrimitive;
                        switch (_algorithmId)
                        {
                            case EncodingAlgorithmIndexes.LONG:
                                return BuiltInEncodingAlgorithmFactory.longEncodingAlgorithm.TryReadInt64(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out result);
                            case EncodingAlgorithmIndexes.INT:
                                int intValue;
                                isPrimitive = BuiltInEncodingAlgorithmFactory.intEncodingAlgorithm.TryReadInt32(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out intValue);
                                result = intValue;
                                return isPrimitive;
                            case EncodingAlgorithmIndexes.SHORT:
                                short shortValue;
                                isPrimitive = BuiltInEncodingAlgorithmFactory.shortEncodingAlgorithm.TryReadInt16(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out shortValue);
                                result = shortValue;
                                return isPrimitive;
                        }
                    }
                }
                result = 0;
                return false;
            }

            public bool TryReadEAFloat(out float result)
            {
                if (_algorithmData != null)
                {
                    bool isPrimitive;
                    switch (_algorithmId)
                    {
                        case EncodingAlgorithmIndexes.FLOAT:
                            return BuiltInEncodingAlgorithmFactory.floatEncodingAlgorithm.TryReadFloat(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out result);
                        case EncodingAlgorithmIndexes.INT:
                            int intValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.intEncodingAlgorithm.TryReadInt32(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out intValue);
                            result = intValue;
                            return isPrimitive;
                        case EncodingAlgorithmIndexes.SHORT:
                            short shortValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.shortEncodingAlgorithm.TryReadInt16(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out shortValue);
                            result = shortValue;
                            return isPrimitive;
                        case EncodingAlgorithmIndexes.LONG:
                            long longValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.longEncodingAlgorithm.TryReadInt64(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out longValue);
                            result = (int)longValue;
                            return isPrimitive;
                    }
                }
                result = 0;
                return false;
            }

            public bool TryReadEADouble(out double result)
            {
                if (_algorithmData != null)
                {
                    bool isPrimitive;
                    switch (_algorithmId)
                    {
                        case EncodingAlgorithmIndexes.DOUBLE:
                            return BuiltInEncodingAlgorithmFactory.doubleEncodingAlgorithm.TryReadDouble(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out result);
                        case EncodingAlgorithmIndexes.FLOAT:
                            float floatValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.floatEncodingAlgorithm.TryReadFloat(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out floatValue);
                            result = floatValue;
                            return isPrimitive;
                        case EncodingAlgorithmIndexes.INT:
                            int intValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.intEncodingAlgorithm.TryReadInt32(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out intValue);
                            result = intValue;
                            return isPrimitive;
                        case EncodingAlgorithmIndexes.SHORT:
                            short shortValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.shortEncodingAlgorithm.TryReadInt16(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out shortValue);
                            result = shortValue;
                            return isPrimitive;
                        case EncodingAlgorithmIndexes.LONG:
                            long longValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.longEncodingAlgorithm.TryReadInt64(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out longValue);
                            result = (int)longValue;
                            return isPrimitive;
                    }
                }
                result = 0;
                return false;
            }

            /// <summary>
            /// Always reports failure, so DateTime reads use their text paths.
            /// </summary>
            public bool TryReadDateTime(out DateTime result)
            {
                result = default(DateTime);
                return false;
            }

            public bool TryReadDecimal(out decimal result)
            {
                if (_algorithmData != null)
                {
                    bool isPrimitive;
                    switch (_algorithmId)
                    {
                        case EncodingAlgorithmIndexes.DOUBLE:
                            double doubleValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.doubleEncodingAlgorithm.TryReadDouble(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out doubleValue);
                            result = (decimal)doubleValue;
                            return isPrimitive;
                        case EncodingAlgorithmIndexes.FLOAT:
                            float floatValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.floatEncodingAlgorithm.TryReadFloat(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out floatValue);
                            result = (decimal)floatValue;
                            return isPrimitive;
                        case EncodingAlgorithmIndexes.INT:
                            int intValue;
                            int primitiveLength = BuiltInEncodingAlgorithmFactory.intEncodingAlgorithm.GetPrimtiveLengthFromOctetLength(_algorithmDataLength);
                            if (primitiveLength == 4){ // This is decimal.
									// new decimal(int[]) throws ArgumentException when the fourth
									// value is not a valid decimal flags word.
									int[] bits = (int[])BuiltInEncodingAlgorithmFactory.intEncodingAlgorithm.DecodeFromBytes(_algorithmData, _algorithmDataOffset, _algorithmDataLength);
									result = new decimal(bits);
									return true;
                            }
                            else{
                            	isPrimitive = BuiltInEncodingAlgorithmFactory.intEncodingAlgorithm.TryReadInt32(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out intValue);
                            	result = (decimal)intValue;
                            	return isPrimitive;
                            }
                        case EncodingAlgorithmIndexes.SHORT:
                            short shortValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.shortEncodingAlgorithm.TryReadInt16(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out shortValue);
                            result = (decimal)shortValue;
                            return isPrimitive;
                        case EncodingAlgorithmIndexes.LONG:
                            long longValue;
                            isPrimitive = BuiltInEncodingAlgorithmFactory.longEncodingAlgorithm.TryReadInt64(_algorithmData, _algorithmDataOffset, _algorithmDataLength, out longValue);
                            result = (decimal)longValue;
                            return isPrimitive;
                    }
                }
            
                result = new decimal(0);
                return false;
            }

            /// <summary>
            /// Decodes the current chunk's algorithm data once and caches it. CDATA is decoded
            /// again as UTF-8 by stepping the offset back over its octets, which works only while
            /// those octets are still the last ones read. Registered algorithms are found through
            /// the URI.
            /// </summary>
            public object convertEncodingAlgorithmDataToObject()
            {
                if (_decodedAlgorithmData != null)
                    return _decodedAlgorithmData;
                else if (_algorithmId < EncodingAlgorithmIndexes.CDATA)
                {
                    _decodedAlgorithmData = BuiltInEncodingAlgorithmFactory.table[_algorithmId].DecodeFromBytes(_algorithmData, _algorithmDataOffset, _algorithmDataLength);
                    return _decodedAlgorithmData;
                }
                else if (_algorithmId == EncodingAlgorithmIndexes.CDATA)
                {
                    _octetBufferOffset -= _octetBufferLength;
                    decodeUtf8StringIntoCharBuffer();

                    _characters = _charBuffer;
                    _charactersOffset = 0;
                    _charactersLength = _charBufferLength;

                    // A copy is cached because _charBuffer is reused by the next decode.
                    char[] _temp = new char[_charactersLength];
                    Buffer.BlockCopy(_characters, 0, _temp, 0, _charactersLength * 2);
                    _decodedAlgorithmData = _temp;

                    return _temp;
                }
                else
                {
                    if (_algorithmId >= 32)
                    {
                        EncodingAlgorithm ea = _registeredEncodingAlgorithms[_algorithmURI];
                        if (ea != null)
                        {
                            _decodedAlgorithmData = ea.DecodeFromBytes(_algorithmData, _algorithmDataOffset, _algorithmDataLength);
                            return _decodedAlgorithmData;
                        }

                        throw new EncodingAlgorithmException("Document contains application-defined encoding algorithm data that cannot be reported");
                    }
                    else
                    {
                        throw new EncodingAlgorithmException("Document contains application-defined encoding algorithm data that cannot be reported");
                    }
                }
            }

            /// <summary>
            /// Formats algorithm data as text in _characters. For base64, bytes are carried between
            /// consecutive base64 chunks so groups of three stay whole. Example: chunks of 7 and 5
            /// bytes give 8 chars from 6 bytes, then 4 chars once 2 more bytes complete the held
            /// group, then 4 from the last 3.
            /// </summary>
            private void convertEncodingAlgorithmDataToCharacters()
            {
                _textBuilder.Length = 0;

                if (_algorithmId < EncodingAlgorithmIndexes.CDATA)
                {
                    convertEncodingAlgorithmDataToObject();
                    if (_algorithmId == EncodingAlgorithmIndexes.BASE64)
                    {
                        byte[] temp = (byte[])_decodedAlgorithmData;
                        int length = temp.Length;
                        int startOffset = 0;
                        if (_decodingStateBufferEnd > 0)
                        {
                            int k = 3 - _decodingStateBufferEnd;
                            if (k > 0)
                            {
                                if (k > length)
                                    k = length;
                                Array.Copy(temp, startOffset, _decodingStateBuffer, _decodingStateBufferEnd, k);
                                _decodingStateBufferEnd += k;
                                length -= k;
                                startOffset += k;
                                if (_decodingStateBufferEnd == 3)
                                {
                                    BuiltInEncodingAlgorithmFactory.base64EncodingAlgorithm.ConvertToCharacters(_decodingStateBuffer, _textBuilder);
                                    _decodingStateBufferEnd = 0;
                                }
                                else
                                {
                                    // The held bytes still lack a full group, so this chunk shows
                                    // no text.
                                    _characters = new char[0];
                                    _charactersOffset = 0;
                                    _charactersLength = 0;

                                    return;
                                }
                            }
                        }

                        // The bytes after the last full group of three are held back when another
                        // base64 chunk follows.
                        if (isBase64Follows())
                        {
                            int _tempLength = length % 3;
                            if (_tempLength > 0)
                            {
                                Array.Copy(temp, startOffset + length - _tempLength, _decodingStateBuffer, _decodingStateBufferEnd, _tempLength);
                                _decodingStateBufferEnd += _tempLength;
                                length -= _tempLength;
                            }
                        }

                        BuiltInEncodingAlgorithmFactory.base64EncodingAlgorithm.convertToCharacters(temp, startOffset, length, _textBuilder);
                    }
                    else
                        BuiltInEncodingAlgorithmFactory.table[_algorithmId].ConvertToCharacters(_decodedAlgorithmData, _textBuilder);
                }
                else
                {
                    if (_algorithmId == EncodingAlgorithmIndexes.CDATA)
                    {
                        _octetBufferOffset -= _octetBufferLength;
                        decodeUtf8StringIntoCharBuffer();

                        _characters = _charBuffer;
                        _charactersOffset = 0;
                        _charactersLength = _charBufferLength;

                        return;
                    }
                    else
                    {
                        if (_algorithmId >= 32)
                        {
                            EncodingAlgorithm ea = _registeredEncodingAlgorithms[_algorithmURI];
                            if (ea == null)
                                throw new EncodingAlgorithmException("Document contains application-defined encoding algorithm data that cannot be reported");
                            if (_decodedAlgorithmData == null)
                                _decodedAlgorithmData = ea.DecodeFromBytes(_algorithmData, _algorithmDataOffset, _algorithmDataLength);
                            ea.ConvertToCharacters(_decodedAlgorithmData, _textBuilder);
                        }
                    }
                }

                // The formatted text is copied into _charBuffer when it fits, otherwise into a new
                // array.
                if (_charBuffer.Length >= _textBuilder.Length)
                {
                    _characters = _charBuffer;
                    _charBufferLength = _textBuilder.Length;
                }
                else
                    _characters = new char[_textBuilder.Length];
                

                for (int i = 0; i < _textBuilder.Length; i++)
                {
                    _characters[i] = _textBuilder[i];
                }
                
                _charactersOffset = 0;
                _charactersLength = _textBuilder.Length;
                _textBuilder.Length = 0;
            }

            /// <summary>
            /// Answers from the prefix table, which reflects the declarations in scope now.
            /// </summary>
            public String getNamespaceDecl(String prefix)
            {
                return _prefixTable.getNamespaceFromPrefix(prefix);
            }


            /// <summary>
            /// Debug names for event codes; WHITESPACE has no case and reports UNKNOWN_EVENT_TYPE.
            /// </summary>
            public static String getEventTypeString(int eventType)
            {
                switch (eventType)
                {
                    case START_ELEMENT:
                        return "START_ELEMENT";
                    case END_ELEMENT:
                        return "END_ELEMENT";
                    case PROCESSING_INSTRUCTION:
                        return "PROCESSING_INSTRUCTION";
                    case CHARACTERS:
                        return "CHARACTERS";
                    case COMMENT:
                        return "COMMENT";
                    case START_DOCUMENT:
                        return "START_DOCUMENT";
                    case END_DOCUMENT:
                        return "END_DOCUMENT";
                    case ENTITY_REFERENCE:
                        return "ENTITY_REFERENCE";
                    case ATTRIBUTE:
                        return "ATTRIBUTE";
                    case DTD:
                        return "DTD";
                    case CDATA:
                        return "CDATA";
                    default:
                        return "UNKNOWN_EVENT_TYPE";
                }
            }
        }
    }
}
