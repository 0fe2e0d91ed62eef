/*
 * Turns XmlWriter calls into a Fast Infoset binary stream. The outer writer tracks WriteState and
 * gathers each attribute's value until WriteEndAttribute: text goes into _textBuffer and typed
 * data into _attributeAlgorithmData. For every typed WriteValue it picks an encoding from the
 * current Profile and forwards the call to the nested StAXDocumentSerializer. The serializer holds
 * each start element, with its namespace declarations and attributes, until content, a child, a
 * comment or the end tag arrives, and only then encodes the element header. Its base Encoder owns
 * the vocabulary tables, the partly built octet in _b, any pending terminator and the octet buffer
 * that is written to the stream. XmlScopeStack keeps xml:lang and xml:space values per open
 * element; a stream must be bound by a constructor or Init before writing, and WriteEndDocument
 * (also run by Close and by closing the root element) flushes the octet buffer.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.IO;

namespace Sysalin.FastInfoset
{
    public sealed class XmlFastInfosetWriter : XmlWriter
    {
        /// <summary>
        /// Does every byte-level encoding; built once in the main constructor and reused by Init
        /// and Clear, so vocabulary limits set on it carry over from one document to the next.
        /// </summary>
        StAXDocumentSerializer _internalWriter = null;
        /// <summary>
        /// The stream handed to the serializer, possibly a compression wrapper made by
        /// FastInfosetCompressionFactory; Close closes it when Settings.CloseOutput or _compression
        /// is set.
        /// </summary>
        Stream _output = null;
        /// <summary>
        /// Decides where each write goes: Attribute buffers into the pending attribute, Element and
        /// Content send data to the serializer, and Start means no document is open.
        /// WriteEndDocument sets it back to Start, so only Close ever sets Closed.
        /// </summary>
        System.Xml.WriteState _state = System.Xml.WriteState.Start;
        /// <summary>
        /// Non-null from WriteStartAttribute until WriteEndAttribute; privateWriteString tests this
        /// field, not _state, to decide whether text is buffered for the attribute.
        /// </summary>
        string _attributeLocalName = null;
        string _attributeNamespace = null;
        string _attributePrefix = null;
        /// <summary>
        /// Typed attribute value collected by writeAlgorithmData; when it is non-null at
        /// WriteEndAttribute the attribute is written as algorithm data under _attribueAlgorithmID
        /// and _attributeEncodingAlgorithm, and _textBuffer is not used.
        /// </summary>
        object _attributeAlgorithmData = null;
        int _attribueAlgorithmID = -1;
        EncodingAlgorithm _attributeEncodingAlgorithm = null;
        /// <summary>
        /// Built-in alphabet id for the buffered attribute text, or -1 for plain characters;
        /// WriteChars and pieces with a different alphabet reset it to -1.
        /// </summary>
        int _attribueRaID = -1;
        /// <summary>
        /// Collects the current attribute's text, and for WriteValue(decimal[]) the space-separated
        /// numbers; WriteEndAttribute and Clear empty it.
        /// </summary>
        StringBuilder _textBuffer = new StringBuilder();
        System.Xml.XmlWriterSettings _settings;
        /// <summary>
        /// Strings longer than this are not added to the vocabulary tables by the serializer; the
        /// same number sizes the scratch char buffer and the starting capacity of both scope
        /// stacks.
        /// </summary>
        const int DefaultMaxVocabularyStringLength = 64;
        /// <summary>
        /// Table size, 128 * 1024 = 131072 entries, below which new strings are still added; at or
        /// past it TryGetIndex only finds existing entries.
        /// </summary>
        const int DefualtMaxVocabularyStringIndex = 128 * 1024;
        bool _ignoreComments = false;
        /// <summary>
        /// Scratch space of 64 chars for formatted DateTime values, WriteCharEntity and
        /// WriteSurrogateCharEntity; its contents only hold until the next call that uses it.
        /// </summary>
        char[] _tempCharBuffer = new char[DefaultMaxVocabularyStringLength];
        bool _ignoreProcessingInstructions = false;
        /// <summary>
        /// Pool the writer came from, if any; Close hands the writer back through ReturnWriter.
        /// </summary>
        readonly XmlFastInfosetFactory _factory;
        XmlFastInfosetWriterProfile _profile;
        /// <summary>
        /// True when _output is a compression stream created by this writer; constructors and Init
        /// set it after the stream is bound, because the Init path clears it first.
        /// </summary>
        bool _compression;
        /// <summary>
        /// One reusable single-element array per built-in algorithm id, filled by
        /// writeValue&lt;T&gt;; ids used with it must be below 10.
        /// </summary>
        object[] _builtInAlgorithmTempArray = new object[10];
        /// <summary>
        /// Per-element scope of xml:lang and xml:space values; pushed in WriteStartElement and
        /// popped in WriteEndElement, so its Depth also counts open elements.
        /// </summary>
        private XmlScopeStack _scopeStack = new XmlScopeStack(DefaultMaxVocabularyStringLength);

        /// <summary>
        /// Wraps a caller's stream; the constructor chain uses CreateSettings(true), so Close also
        /// closes that stream.
        /// </summary>
        public static XmlWriter Create(Stream output)
        {
            if (output == null)
                throw new ArgumentNullException("output");
            else
                return new XmlFastInfosetWriter(output);
        }
        /// <summary>
        /// Creates or truncates the file; the writer owns the FileStream and closes it on Close.
        /// </summary>
        public static XmlWriter Create(string outputFileName)
        {
            if (outputFileName == null)
                throw new ArgumentNullException("outputFileName");
            
            FileStream stream = new FileStream(outputFileName, FileMode.Create);
            // If the constructor throws, nothing else holds the FileStream, so it is closed here
            // before the exception is rethrown.
            try
            {
                return new XmlFastInfosetWriter(stream, true);
            }
            catch
            {
                stream.Close();
                throw;
            }
        }
        /// <summary>
        /// The settings object is kept as given rather than cloned, so its CloseOutput decides
        /// whether Close closes the caller's stream, and later changes to it are seen by the
        /// writer.
        /// </summary>
        public static XmlWriter Create( Stream output, XmlWriterSettings settings )
        {
            if (output == null)
                throw new ArgumentNullException("output");

            if (settings == null)
                settings = new System.Xml.XmlWriterSettings();

            return new XmlFastInfosetWriter(output, settings);
        }
        /// <summary>
        /// The file stream is closed on failure. The writer owns the file stream, so Close always
        /// closes it.
        /// </summary>
        public static XmlWriter Create( string outputFileName, XmlWriterSettings settings )
        {
            if (outputFileName == null)
                throw new ArgumentNullException("outputFileName");

            // A clone is taken so that forcing CloseOutput on the next lines does not change the
            // caller's settings object.
            if ( settings == null )
                settings = new System.Xml.XmlWriterSettings();
            else
                settings = settings.Clone();
            settings.CloseOutput = true;

            // File.Create also creates or overwrites the file.
            Stream stream = File.Create(outputFileName);

            try
            {
                // Create(Stream, XmlWriterSettings) keeps this cloned settings object, whose
                // CloseOutput is true, so the writer closes the file.
                return Create(stream,settings);}
            catch
            {
                stream.Close();
                throw;
            }
        }
        /// <summary>
        /// Wraps the stream in a compression stream; because _compression becomes true, Close
        /// always closes that wrapper.
        /// </summary>
        public static XmlWriter Create(Stream output, FastInfosetCompression compression, int compressionLevel)
        {
            if (output == null)
                throw new ArgumentNullException("output");
            else
                return new XmlFastInfosetWriter(output, compression, compressionLevel);
        }
        public static XmlWriter Create(string outputFileName, FastInfosetCompression compression, int compressionLevel)
        {
            if (outputFileName == null)
                throw new ArgumentNullException("outputFileName");

            // On failure the file stream is closed here; on success the constructor receives
            // closeOutput true and owns it.
            FileStream stream = new FileStream(outputFileName, FileMode.Create);
            try
            {
                return new XmlFastInfosetWriter(stream, compression, compressionLevel, true);
            }
            catch
            {
                stream.Close();
                throw;
            }
        }

        /// <summary>
        /// Like the overload above but with caller settings; the settings are not cloned, and their
        /// CloseOutput, negated, becomes the compression factory's last argument.
        /// </summary>
        public static XmlWriter Create(Stream output, XmlWriterSettings settings , FastInfosetCompression compression, int compressionLevel )
        {
            if (output == null)
                throw new ArgumentNullException("output");

            if (settings == null)
                settings = new System.Xml.XmlWriterSettings();

            return new XmlFastInfosetWriter(output, settings, compression, compressionLevel);
        }
        public static XmlWriter Create(string outputFileName, XmlWriterSettings settings, FastInfosetCompression compression, int compressionLevel)
        {
            if (outputFileName == null)
                throw new ArgumentNullException("outputFileName");

            if (settings == null)
                settings = new System.Xml.XmlWriterSettings();
            else
                settings = settings.Clone();
            // Forced so the file is closed on Close; the clone keeps the change from reaching the
            // caller.
            settings.CloseOutput = true;

            Stream stream = new FileStream(outputFileName, FileMode.Create);

            try
            {
                return Create(stream, settings, compression, compressionLevel );
            }
            catch
            {
                stream.Close();
                throw;
            }
        }

        /// <summary>
        /// Default behaviour: Close also closes the given stream.
        /// </summary>
        public XmlFastInfosetWriter(Stream output)
            : this(output, CreateSettings(true))
        {
        }
        /// <summary>
        /// closeOutput is fixed through CreateSettings; the chained constructor binds the stream.
        /// </summary>
        public XmlFastInfosetWriter(Stream output, bool closeOutput)
            : this ( output, CreateSettings(closeOutput) )
        {
            _settings.CloseOutput = closeOutput;
        }
        
        /// <summary>
        /// The wrapper is created before the main constructor runs; its Init call clears
        /// _compression, so the body sets it back to true.
        /// </summary>
        public XmlFastInfosetWriter(Stream output, FastInfosetCompression compression, int compressionLevel)
            : this(FastInfosetCompressionFactory.CreateOutputStream(output, compression, compressionLevel, false), CreateSettings(true))
        {
            _compression = true;
        }

        public XmlFastInfosetWriter(Stream output, XmlWriterSettings settings, FastInfosetCompression compression, int compressionLevel)
            : this(FastInfosetCompressionFactory.CreateOutputStream(output, compression, compressionLevel, !settings.CloseOutput), settings)
        {
            _compression = true;
            
        }
        /// <summary>
        /// The compression factory receives !closeOutput, the opposite flag, while the settings
        /// receive closeOutput itself.
        /// </summary>
        public XmlFastInfosetWriter( Stream output, FastInfosetCompression compression, int compressionLevel, bool closeOutput )
            : this( FastInfosetCompressionFactory.CreateOutputStream( output, compression, compressionLevel, !closeOutput ), CreateSettings( closeOutput ) )
        {
            _compression = true;
        }

        /// <summary>
        /// Fresh settings whose only change from the defaults is CloseOutput.
        /// </summary>
        static System.Xml.XmlWriterSettings CreateSettings( bool closeOutput )
        {
            return new System.Xml.XmlWriterSettings { CloseOutput = closeOutput };
        }

        /// <summary>
        /// Main constructor that every other one chains to: null settings become defaults, the
        /// profile starts as Basic, and the serializer gets the 64-char and 131072-entry vocabulary
        /// limits. With a null stream nothing is bound, and Init must run before writing.
        /// </summary>
        public XmlFastInfosetWriter( Stream output, XmlWriterSettings settings )
        {
            _settings = settings;
            if ( settings == null )
                _settings = new System.Xml.XmlWriterSettings();

            // The profile selects the encoding used by each typed WriteValue overload; it can be
            // replaced through the Profile property.
            _profile = XmlFastInfosetWriterProfile.Basic;

            _internalWriter = new StAXDocumentSerializer();
            _internalWriter.setMaxVocabularyStringLength(DefaultMaxVocabularyStringLength);
            _internalWriter.setMaxVocabularyStringIndex(DefualtMaxVocabularyStringIndex);
            if (output != null)
                Init(output);
        }
        /// <summary>
        /// Unbound writer; call Init before writing.
        /// </summary>
        public XmlFastInfosetWriter()
            : this(null, null)
        {
        }
        /// <summary>
        /// Used by XmlFastInfosetFactory; Close returns such a writer to the factory.
        /// </summary>
        internal XmlFastInfosetWriter(XmlFastInfosetFactory factory)
            : this(null, null)
        {
            _factory = factory;
        }

        /// <summary>
        /// Binds a new output while keeping the settings; setOutputStream discards buffered octets
        /// and, when a stream was bound before, resets the serializer, which also empties an
        /// internal vocabulary. _compression is cleared, so a wrapper passed in here is closed only
        /// when CloseOutput is set.
        /// </summary>
        public void Init(Stream output)
        {
            _compression = false;
            _output = output;
            _internalWriter.setOutputStream(output);
        }
        /// <summary>
        /// Same as Init(Stream) but replaces the settings object too.
        /// </summary>
        public void Init(Stream output, XmlWriterSettings settings)
        {
            _compression = false;
            _settings = settings;
            _output = output;
            _internalWriter.setOutputStream(output);
        }
        public void Init(Stream output, FastInfosetCompression compression, int compressionLevel)
        {
            Init(output, _settings, compression, compressionLevel);
        }
        /// <summary>
        /// A null settings argument keeps the current settings; the wrapper is bound through
        /// Init(Stream, XmlWriterSettings), which clears _compression, so the flag is restored
        /// afterwards.
        /// </summary>
        public void Init(Stream output, XmlWriterSettings settings, FastInfosetCompression compression, int compressionLevel)
        {
            if (settings == null)
                settings = _settings;
            Init(FastInfosetCompressionFactory.CreateOutputStream(output, compression, compressionLevel, !settings.CloseOutput), settings);
            _compression = true;
        }
        /// <summary>
        /// Returns the writer to a reusable Start state without closing anything: attribute state,
        /// buffered text and the scope stack are dropped and the serializer is unbound. Settings,
        /// Profile, the ignore flags and _compression are left as they are.
        /// </summary>
        public void Clear()
        {
            _output = null;
            _state = System.Xml.WriteState.Start;
            _attributeLocalName = null;
            _attributeNamespace = null;
            _attributePrefix = null;
            _attributeAlgorithmData = null;
            _attribueAlgorithmID = -1;
            _attributeEncodingAlgorithm = null;
            _attribueRaID = -1;
            _textBuffer.Length = 0;
            _scopeStack.Clear();
            // Passing null to setOutputStream resets the serializer when it had a stream, which
            // clears its element state and an internal vocabulary.
            _internalWriter.setOutputStream(null);
        }
        /// <summary>
        /// Later calls find Closed and do nothing until Clear resets the state.
        /// </summary>
        public override void Close()
        {
            if (_state != System.Xml.WriteState.Closed)
            {
                // In Start no document is open, either because none began or WriteEndDocument
                // already ran; otherwise the document is ended here, which closes open elements
                // and flushes the octet buffer to the stream.
                if (_state != System.Xml.WriteState.Start)
                    WriteEndDocument();
                // The serializer's close only resets it; any bytes were already flushed by
                // WriteEndDocument.
                _internalWriter.close();
                _state = System.Xml.WriteState.Closed;
                // A compression wrapper made by this writer is closed even when CloseOutput is
                // false.
                if (Settings.CloseOutput || _compression )
                    _output.Close();
                if (_factory != null)
                    _factory.ReturnWriter(this);
            }
        }
        /// <summary>
        /// Writes buffered octets and flushes the stream; a start element still held by the
        /// serializer is not encoded by this, since it waits for content, a child or its end.
        /// </summary>
        public override void Flush()
        {
            _internalWriter.flush();
        }
        /// <summary>
        /// Answers from the serializer's namespace scope; null when the namespace is unbound or its
        /// prefix has been rebound by a later declaration.
        /// </summary>
        public override String LookupPrefix(String ns)
        {
            return _internalWriter.getPrefix(ns);
        }

        /// <summary>
        /// Inside an attribute the bytes are kept as Base64 algorithm data; elsewhere they are
        /// written at once as one Base64-tagged octet item. In both cases the raw input bytes are
        /// stored, not base64 text.
        /// </summary>
        public override void WriteBase64(byte[] buffer, int index, int count)
        {
            if (_state == System.Xml.WriteState.Attribute )
            {
                writeAlgorithmData((int)(EncodingAlgorithmIdentifier.Base64), buffer,index,count, null);
            }
            else
            {
                if (_state == System.Xml.WriteState.Element)
                    _state = System.Xml.WriteState.Content;
                _internalWriter.writeOctets(buffer, index, count);
            }
        }
        /// <summary>
        /// Same routing as WriteBase64, tagged with the hexadecimal algorithm id.
        /// </summary>
        public override void WriteBinHex(byte[] buffer, int index, int count)
        {
            if (_state == System.Xml.WriteState.Attribute)
            {
                writeAlgorithmData((int)EncodingAlgorithmIdentifier.HexadecimalAlgorithm, buffer, index, count, null);
            }
            else
            {
                if (_state == System.Xml.WriteState.Element)
                    _state = System.Xml.WriteState.Content;
                _internalWriter.writeOctetsHex(buffer, index, count);
            }
        }

        /// <summary>
        /// Start tag, typed value and end tag in one call, so the value goes through the
        /// Profile-selected WriteValue overload.
        /// </summary>
        [Obsolete]
        public void WriteElementData(String localName, String ns, int value)
        {
            WriteStartElement(localName, ns);
            WriteValue(value);
            WriteEndElement();
        }
        [Obsolete]
        public void WriteElementData(String localName, String ns, long value)
        {
            WriteStartElement(localName, ns);
            WriteValue(value);
            WriteEndElement();
        }
        [Obsolete]
        public void WriteElementData(String localName, String ns, short value)
        {
            WriteStartElement(localName, ns);
            WriteValue(value);
            WriteEndElement();
        }
        [Obsolete]
        public void WriteElementData(String localName, String ns, double value)
        {
            WriteStartElement(localName, ns);
            WriteValue(value);
            WriteEndElement();
        }
        [Obsolete]
        public void WriteElementData(String localName, String ns, float value)
        {
            WriteStartElement(localName, ns);
            WriteValue(value);
            WriteEndElement();
        }
        [Obsolete]
        public void WriteElementData(String localName, String ns, bool value)
        {
            WriteStartElement(localName, ns);
            WriteValue(value);
            WriteEndElement();
        }
        /// <summary>
        /// Overloads without a namespace pass String.Empty as the namespace, which the serializer
        /// resolves against the current default namespace.
        /// </summary>
        [Obsolete]
        public void WriteElementData(String localName, int value)
        {
            WriteElementData(localName, String.Empty, value);
        }
        [Obsolete]
        public void WriteElementData(String localName, long value)
        {
            WriteElementData(localName, String.Empty, value);
        }
        [Obsolete]
        public void WriteElementData(String localName, short value)
        {
            WriteElementData(localName, String.Empty, value);
        }
        [Obsolete]
        public void WriteElementData(String localName, double value)
        {
            WriteElementData(localName, String.Empty, value);
        }
        [Obsolete]
        public void WriteElementData(String localName, float value)
        {
            WriteElementData(localName, String.Empty, value);
        }
        [Obsolete]
        public void WriteElementData(String localName, bool value)
        {
            WriteElementData(localName, String.Empty, value);
        }
        /// <summary>
        /// Dispatches boxed values to the typed overloads so they follow the Profile: arrays by
        /// element type code, scalars by their own type code. Types without a case go to the base
        /// XmlWriter.WriteValue.
        /// </summary>
        public override void WriteValue(object value)
        {
            // Null is rejected before GetType would be called on it.
            if ( value == null )
                throw new ArgumentException("\"value\" should not be null or empty array.");

            var type = value.GetType();
            if ( type.IsArray )
            {
                switch(Type.GetTypeCode(type.GetElementType()))
                {
                    case TypeCode.Boolean:
                        WriteValue((bool[])value);
                        break;
                    case TypeCode.UInt16:
                        WriteValue((short[]) value);
                        break;
                    case TypeCode.UInt32:
                        WriteValue((int[])value);
                        break;
                    case TypeCode.UInt64:
                        WriteValue((long[])value);
                        break;
                    case TypeCode.Single:
                        WriteValue((float[])value);
                        break;
                    case TypeCode.Double:
                        WriteValue((double[])value);
                        break;
                    case TypeCode.Decimal:
                        WriteValue((decimal[])value);
                        break;
                    default:
                        base.WriteValue(value);
                        break;
                }
            }
            else
            {
                switch (Type.GetTypeCode(type))
                {
                    case TypeCode.Boolean:
                        WriteValue((bool)value);
                        break;
                    case TypeCode.Int16:
                        WriteValue((short) value);
                        break;
                    case TypeCode.Int32:
                        WriteValue((int)value);
                        break;
                    case TypeCode.Int64:
                        WriteValue((long)value);
                        break;
                    case TypeCode.Single:
                        WriteValue((float)value);
                        break;
                    case TypeCode.Double:
                        WriteValue((double)value);
                        break;
                    case TypeCode.Decimal:
                        WriteValue((decimal)value);
                        break;
                    default:
                        base.WriteValue(value);
                        break;
                }
            }
        }

        /// <summary>
        /// int[] goes out as IntArray algorithm data: written at once in content, or gathered into
        /// the pending attribute by writeAlgorithmData.
        /// </summary>
        public void WriteValue(int[] value)
        {
            if (value == null && value.Length == 0)
                throw new ArgumentException("\"value\" should not be null or empty array.");

            writeAlgorithmData((int)(EncodingAlgorithmIdentifier.IntArray), value, 0, value.Length, null);
        }
        public void WriteValue(long[] value)
        {
            if (value == null && value.Length == 0)
                throw new ArgumentException("\"value\" should not be null or empty array.");

            writeAlgorithmData((int)(EncodingAlgorithmIdentifier.LongArray), value, 0, value.Length, null);
        }
        public void WriteValue(short[] value)
        {
            if (value == null && value.Length == 0)
                throw new ArgumentException("\"value\" should not be null or empty array.");

            writeAlgorithmData((int)(EncodingAlgorithmIdentifier.ShortArray), value, 0, value.Length, null);
        }
        public void WriteValue(double[] value)
        {
            if (value == null && value.Length == 0)
                throw new ArgumentException("\"value\" should not be null or empty array.");

            writeAlgorithmData((int)(EncodingAlgorithmIdentifier.DoubleArray), value, 0, value.Length, null);
        }
        public void WriteValue(float[] value)
        {
            if (value == null && value.Length == 0)
                throw new ArgumentException("\"value\" should not be null or empty array.");

            writeAlgorithmData((int)(EncodingAlgorithmIdentifier.FloatArray), value, 0, value.Length, null);
        }
        public void WriteValue(bool[] value)
        {
            if (value == null && value.Length == 0)
                throw new ArgumentException("\"value\" should not be null or empty array.");

            writeAlgorithmData((int)(EncodingAlgorithmIdentifier.BooleanArray), value, 0, value.Length, null);
        }
        /// <summary>
        /// No binary form is used for decimals: each element is formatted with XmlConvert and
        /// followed by a space in _textBuffer, so {1.5, 2} becomes "1.5 2 " with a trailing space.
        /// Inside an attribute the text stays buffered for WriteEndAttribute.
        /// </summary>
        public void WriteValue(decimal[] value)
        {
            if (value == null && value.Length == 0)
                throw new ArgumentException("\"value\" should not be null or empty array.");

            // Remembers whether text was already waiting before these numbers were added.
            int len = _textBuffer.Length;
            for (int i = 0; i < value.Length; i++)
            {
                _textBuffer.Append(System.Xml.XmlConvert.ToString(value[i]));
                _textBuffer.Append(' ');
            }
            
            // Outside an attribute the buffer is sent now and emptied.
            if (_state != System.Xml.WriteState.Attribute)
            {
                _state = System.Xml.WriteState.Content;
                string s = _textBuffer.ToString();
                _textBuffer.Length = 0;
                // Only when the buffer held nothing but these numbers is the Profile's decimal
                // format applied; otherwise the whole buffer goes out as an ordinary string.
                if (len == 0)
                {
                    switch (_profile._decimalFormat)
                    {
                        case XmlFastInfosetFormat.RestrictedAlphabet:
                            writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, s, true);
                            break;
                        case XmlFastInfosetFormat.RestrictedAlphabetNoIndex:
                            writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, s, false);
                            break;
                        case XmlFastInfosetFormat.LiteralNoIndex:
                            writeAnsiString(s, false);
                            break;
                        default:
                            writeAnsiString(s, true);
                            break;
                    }
                }
                else
                    privateWriteString(s);
            }
        }
        /// <summary>
        /// Literal formats write "true" or "false" as text, with or without indexing; other formats
        /// write one octet of boolean algorithm data in content, but plain text inside an
        /// attribute.
        /// </summary>
        public override void WriteValue( bool value )
        {
            switch (_profile._booleanFormat)
            {
                case XmlFastInfosetFormat.Literal:
                    writeAnsiString(XmlConvert.ToString(value), true);
                    break;
                case XmlFastInfosetFormat.LiteralNoIndex:
                    writeAnsiString(System.Xml.XmlConvert.ToString(value), false);
                    break;
                default:
                    if (_state == System.Xml.WriteState.Attribute)
                        writeAttributeString(XmlConvert.ToString(value));
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        _internalWriter.writeBool(value);
                    }
                    break;
            }
           
        }
        /// <summary>
        /// Text formats use XmlConvert output; the built-in alphabet formats use the numeric
        /// alphabet; Binary and DotNet write eight octets of double algorithm data. Unknown formats
        /// fall back to unindexed text.
        /// </summary>
        public override void WriteValue(double value)
        {
            switch (_profile._doubleFormat)
            {
                case XmlFastInfosetFormat.Literal:
                    writeDoubleAsString(value);
                    break;
                case XmlFastInfosetFormat.LiteralNoIndex:
                    writeAnsiString(System.Xml.XmlConvert.ToString(value), false);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabet:
                    writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), true);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabetNoIndex:
                    writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), false);
                    break;
                case XmlFastInfosetFormat.Binary:
                case XmlFastInfosetFormat.DotNet:
                    // Id 7 matches encodeDouble's second octet 0x1C, which is 7 shifted left by 2,
                    // so attribute and content values carry the same algorithm id.
                    if (_state == System.Xml.WriteState.Attribute)
                        writeValue<double>(7, value);
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        _internalWriter.writeDouble(value);
                    }
                    break;
                default:
                    writeAnsiString(System.Xml.XmlConvert.ToString(value), false);
                    break;
            }
        }
        /// <summary>
        /// Same choices as the double overload, with 4-octet float data.
        /// </summary>
        public override void WriteValue(float value)
        {
            switch (_profile._floatFormat)
            {
                case XmlFastInfosetFormat.Literal:
                    writeDoubleAsString(value);
                    break;
                case XmlFastInfosetFormat.LiteralNoIndex:
                    writeAnsiString(System.Xml.XmlConvert.ToString(value), false);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabet:
                    writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), true);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabetNoIndex:
                    writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), false);
                    break;
                case XmlFastInfosetFormat.Binary:
                case XmlFastInfosetFormat.DotNet:
                    // Id 6 matches encodeFloat's 0x18, which is 6 << 2.
                    if (_state == System.Xml.WriteState.Attribute)
                        writeValue<float>(6, value);
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        _internalWriter.writeFloat(value);
                    }
                    break;
                default:
                    writeAnsiString(System.Xml.XmlConvert.ToString(value), false);
                    break;
            }
        }
        /// <summary>
        /// Binary and DotNet pick the narrowest integer algorithm that holds the value, so 1000
        /// takes a 2-octet short, 40000 a 4-octet int and 5000000000 an 8-octet long. The bounds
        /// are exclusive: -32768 and 32767 take the int form.
        /// </summary>
        public override void WriteValue(long value)
        {
            switch (_profile._longFormat)
            {
                case XmlFastInfosetFormat.Literal:
                    writeLongAsString(value);
                    break;
                case XmlFastInfosetFormat.LiteralNoIndex:
                    writeLongAsStringNoIndex(value);
                    break;
                // In content the number goes straight to the numeric built-in alphabet; in an
                // attribute it is formatted first and buffered.
                case XmlFastInfosetFormat.RestrictedAlphabet:
                    if (_state == System.Xml.WriteState.Attribute)
                        writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), true);
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        _internalWriter.writeLongAsBuiltInRA(value, true);
                    }
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabetNoIndex:
                    if (_state == System.Xml.WriteState.Attribute)
                        writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), false);
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        _internalWriter.writeLongAsBuiltInRA(value,false);
                    }
                    break;
                case XmlFastInfosetFormat.Binary:
                case XmlFastInfosetFormat.DotNet:
                    if (_state == System.Xml.WriteState.Attribute)
                    {
                        // Ids 2, 3 and 4 match the second octets 0x08, 0x0C and 0x10 that
                        // encodeShort, encodeInt and encodeLong use (id << 2).
                        if (value > Int16.MinValue && value < Int16.MaxValue)
                            writeValue<short>(2, (short)value);
                        else if (value > Int32.MinValue && value < Int32.MaxValue)
                            writeValue<int>(3, (int)value);
                        else
                            writeValue<long>(4, value);
                    }
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        if (value > Int16.MinValue && value < Int16.MaxValue)
                            _internalWriter.writeShort((short)value);
                        else if (value > Int32.MinValue && value < Int32.MaxValue)
                            _internalWriter.writeInt((int)value);
                        else
                            _internalWriter.writeLong(value);
                    }
                    break;
                default:
                    writeAnsiString(XmlConvert.ToString(value), false);
                    break;
            }
        }
        /// <summary>
        /// Same choices as the long overload, limited to the short and int forms; the default
        /// writes unindexed text.
        /// </summary>
        public override void WriteValue( int value )
        {
            switch (_profile._intFormat)
            {
                case XmlFastInfosetFormat.Literal:
                    writeIntAsString(value);
                    break;
                case XmlFastInfosetFormat.LiteralNoIndex:
                    writeIntAsStringNoIndex(value);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabet:
                    if (_state == System.Xml.WriteState.Attribute)
                        writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), true);
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        _internalWriter.writeLongAsBuiltInRA(value, true);
                    }
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabetNoIndex:
                    if (_state == System.Xml.WriteState.Attribute)
                        writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), false);
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        _internalWriter.writeLongAsBuiltInRA(value,false);
                    }
                    break;
                case XmlFastInfosetFormat.Binary:
                case XmlFastInfosetFormat.DotNet:
                    if (_state == System.Xml.WriteState.Attribute)
                    {
                        if (value > short.MinValue && value < short.MaxValue)
                            writeValue<short>(2, (short)value);
                        else
                            writeValue<int>(3, value);
                    }
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        if (value > short.MinValue && value < short.MaxValue)
                            _internalWriter.writeShort((short)value);
                        else
                            _internalWriter.writeInt(value);
                    }
                    break;
                default:
                    writeIntAsStringNoIndex(value);
                    break;
            }
        }
        /// <summary>
        /// For short values the built-in alphabet formats always format text first, in content as
        /// well as in attributes.
        /// </summary>
        public void WriteValue(short value)
        {
            switch (_profile._shortFormat)
            {
                case XmlFastInfosetFormat.Literal:
                    writeLongAsString(value);
                    break;
                case XmlFastInfosetFormat.LiteralNoIndex:
                    writeLongAsStringNoIndex(value);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabet:
                    writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), true);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabetNoIndex:
                    writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), false);
                    break;
                case XmlFastInfosetFormat.Binary:
                case XmlFastInfosetFormat.DotNet:
                    if (_state == System.Xml.WriteState.Attribute)
                        writeValue<short>(2, value);
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        _internalWriter.writeShort(value);
                    }
                    break;
            }
        }
        /// <summary>
        /// Every format except Binary writes the XmlConvert text form, unindexed.
        /// </summary>
        public void WriteGuid( System.Guid value )
        {
            switch (_profile._guidFormat)
            {
                case XmlFastInfosetFormat.Literal:
                    writeAnsiString(XmlConvert.ToString(value), false);
                    break;
                case XmlFastInfosetFormat.LiteralNoIndex:
                    writeAnsiString(XmlConvert.ToString(value), false);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabet:
                    writeAnsiString(XmlConvert.ToString(value), false);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabetNoIndex:
                    writeAnsiString(XmlConvert.ToString(value), false);
                    break;
                case XmlFastInfosetFormat.Binary:
                    // Guid.ToByteArray stores the first three fields little-endian; the shifts
                    // undo that, so high holds the first 16 hex digits of the usual text form and
                    // low the last 16, each with its most significant byte first.
                    var byteArray = value.ToByteArray();
                    var high = (ulong)byteArray[6] | (((ulong)byteArray[7]) << 8) | (((ulong)byteArray[4]) << 16) | (((ulong)byteArray[5]) << 24) |
                               (((ulong)byteArray[0]) << 32) | (((ulong)byteArray[1]) << 40) | (((ulong)byteArray[2]) << 48) | (((ulong)byteArray[3]) << 56);
                    var low  = (ulong)byteArray[15]|(((ulong)byteArray[14]) << 8) | (((ulong)byteArray[13]) << 16) | (((ulong)byteArray[12]) << 24) |
                               (((ulong)byteArray[11]) << 32) | (((ulong)byteArray[10]) << 40) | (((ulong)byteArray[09]) << 48) | (((ulong)byteArray[08]) << 56);
                    ulong[] values = new ulong[] { high, low };
                    // The two values are written as one UUID algorithm item, in content or in the
                    // pending attribute.
                    writeAlgorithmData((int)EncodingAlgorithmIdentifier.UuidAlgorithm, values, 0, values.Length, null);
                    break;
                default:
                    writeAnsiString(XmlConvert.ToString(value), false);
                    break;
            }
        }
        /// <summary>
        /// Writes text that fits a built-in alphabet. Inside an attribute the text is buffered and
        /// the id kept only while the pieces agree: text already buffered under another id sets
        /// both ids to -1, and a piece longer than 3 chars then stores the current id. In content,
        /// 3 chars or fewer go out as plain ANSI octets and longer values as alphabet characters.
        /// </summary>
        void writeBuiltInAlphabetValue( int id, string value, bool addToTable )
        {
            if (_state == System.Xml.WriteState.Attribute)
            {
                if (_textBuffer.Length != 0)
                {
                    if (_attribueRaID != id)
                        _attribueRaID = id = -1;
                }
                if (value.Length > 3)
                    _attribueRaID = id;
                _textBuffer.Append(value);
            }
            else if (value.Length > 3)
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeBuiltInRACharacters(id, value, addToTable);
            }
            else
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeAnsiString(value, addToTable);
            }
        }
        /// <summary>
        /// Char-array form of the method above, with the same attribute and length rules.
        /// </summary>
        void writeBuiltInAlphabetValue( int id, char[] ch, int offset, int length, bool addToTable )
        {
            if (_state == System.Xml.WriteState.Attribute)
            {
                if (_textBuffer.Length != 0)
                {
                    if (_attribueRaID != id)
                        _attribueRaID = id = -1;
                }
                if (length > 3)
                    _attribueRaID = id;
                _textBuffer.Append(ch, offset, length);
            }
            else if (length > 3)
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeBuiltInRACharacters(id, ch,offset,length, addToTable);
            }
            else
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeAnsiChars(ch, offset,length, addToTable);
            }
        }
        /// <summary>
        /// Wraps one value in the cached array for algoId and passes it on. The array can be reused
        /// because writeAlgorithmData writes it at once in content and, inside an attribute, either
        /// converts it to text or copies it into a new array.
        /// </summary>
        void writeValue<T>(int algoId, T value)
        {
            T[] data;
            if (_builtInAlgorithmTempArray[algoId] == null)
            {
                data = new T[1];
                _builtInAlgorithmTempArray[algoId] = data;
            }
            else
                data = _builtInAlgorithmTempArray[algoId] as T[];

            data[0] = value;
            writeAlgorithmData(algoId, data, 0, 1, null);
        }

        /// <summary>
        /// TimeSpan values always go out as XmlConvert text; Literal and RestrictedAlphabet add
        /// them to the table, the other formats do not.
        /// </summary>
        public void WriteValue( System.TimeSpan value )
        {
            switch (_profile._timeSpanFormat)
            {
                case XmlFastInfosetFormat.Literal:
                    writeAnsiString(XmlConvert.ToString(value), true);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabet:
                    writeAnsiString(XmlConvert.ToString(value), true);
                    break;
                case XmlFastInfosetFormat.LiteralNoIndex:
                    writeAnsiString(XmlConvert.ToString(value), false);
                    break;
                default:
                    writeAnsiString(XmlConvert.ToString(value), false);
                    break;
            }
        }

        /// <summary>
        /// Binary and DotNet have no binary decimal form here and use the numeric built-in alphabet
        /// without indexing.
        /// </summary>
        public override void WriteValue( Decimal value )
        {
            switch (_profile._decimalFormat)
            {
                case XmlFastInfosetFormat.Literal:
                    writeDecimalAsString(value);
                    break;
                case XmlFastInfosetFormat.LiteralNoIndex:
                    writeAnsiString(System.Xml.XmlConvert.ToString(value), false);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabet:
                    if (_state == System.Xml.WriteState.Attribute)
                        writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), true);
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        _internalWriter.writeDecimalAsBuiltInRA(value, true);
                    }
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabetNoIndex:
                    if (_state == System.Xml.WriteState.Attribute)
                        writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), false);
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        _internalWriter.writeDecimalAsBuiltInRA(value, false);
                    }
                    break;
                case XmlFastInfosetFormat.Binary:
                case XmlFastInfosetFormat.DotNet:
                    if (_state == System.Xml.WriteState.Attribute)
                        writeBuiltInAlphabetValue((int)BuiltInAlphabetIdentifier.NumericCharacters, System.Xml.XmlConvert.ToString(value), false);
                    else
                    {
                        _state = System.Xml.WriteState.Content;
                        _internalWriter.writeDecimalAsBuiltInRA(value, false);
                    }
                    break;
                default:
                    writeAnsiString(XmlConvert.ToString(value), false);
                    break;
            }
        }

        /// <summary>
        /// RestrictedAlphabet indexes the value; RestrictedAlphabetNoIndex, Binary and DotNet use
        /// the same date-time alphabet without indexing; the default is unindexed text.
        /// </summary>
        public override void WriteValue( System.DateTime value )
        {
            switch (_profile._dateTimeFormat)
            {
                case XmlFastInfosetFormat.Literal:
                        writeDateTimeAsString(value);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabet:
                    if (_state == System.Xml.WriteState.Attribute)
                        writeDateTimeRA(value,true);
                    else
                        _internalWriter.writeDateTimeAsRA(value,true);
                    break;
                case XmlFastInfosetFormat.RestrictedAlphabetNoIndex:
                case XmlFastInfosetFormat.Binary:
                case XmlFastInfosetFormat.DotNet:
                    if (_state == System.Xml.WriteState.Attribute)
                        writeDateTimeRA(value,false);
                    else
                        _internalWriter.writeDateTimeAsRA(value, false );
                    break;
                default:
                    writeDateTimeAsStringNoIndex(value);
                    break;
            }
        }
        /// <summary>
        /// Formats the value into _tempCharBuffer and looks for the first '+' or '.'. Without one
        /// the whole text uses the date-time alphabet. With one, an attribute takes it as plain
        /// text, while content splits it: the part before the mark as alphabet characters and the
        /// rest, from the mark on, as ANSI octets.
        /// </summary>
        void writeDateTimeRA( System.DateTime value, bool addToTable )
        {
            var len = Converter.ToChars(value, _tempCharBuffer, 0);
            // find + or . part
            int idx= -1;
            for (int i = 0; i < len; i++)
            {
                int c = _tempCharBuffer[i];
                if (c == '+' || c == '.')
                {
                    idx = i;
                    break;
                }
            }
            // idx stays -1 when no fraction or offset mark appears.
            if (idx == -1)
            {
                writeBuiltInAlphabetValue((int) BuiltInAlphabetIdentifier.DateTimeCharacters,
                    _tempCharBuffer, 0, len, addToTable);
            }
            else if (_state == System.Xml.WriteState.Attribute)
                writeAttributeString(_tempCharBuffer, 0, len);
            else
            {
                _internalWriter.writeBuiltInRACharacters((int) BuiltInAlphabetIdentifier.DateTimeCharacters,
                    _tempCharBuffer, 0, idx, addToTable);
                _internalWriter.writeAnsiChars(_tempCharBuffer, idx, len - idx, addToTable);
            }
        }

        /// <summary>
        /// The helpers below share one pattern: inside an attribute they append XmlConvert text to
        /// the buffer; otherwise they mark Content and let the serializer encode the value with its
        /// own indexing rules.
        /// </summary>
        void writeIntAsString( int value )
        {
            if (_state == System.Xml.WriteState.Attribute)
                writeAttributeString(System.Xml.XmlConvert.ToString(value));
            else
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeIntAsString(value);
            }
        }
        void writeIntAsStringNoIndex( int value )
        {
            if (_state == System.Xml.WriteState.Attribute)
                writeAttributeString(System.Xml.XmlConvert.ToString(value));
            else
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeIntAsStringNoIndex(value);
            }
        }
        void writeLongAsString(Int64 value)
        {
            if (_state == System.Xml.WriteState.Attribute)

                writeAttributeString(System.Xml.XmlConvert.ToString(value));
            else
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeLongAsString(value);
            }
        }
        void writeLongAsStringNoIndex(Int64 value)
        {
            if (_state == System.Xml.WriteState.Attribute)
                writeAttributeString(System.Xml.XmlConvert.ToString(value));
            else
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeLongAsStringNoIndex(value);
            }
        }
        void writeDoubleAsString(double value)
        {
            if (_state == System.Xml.WriteState.Attribute)
                writeAttributeString(System.Xml.XmlConvert.ToString(value));
            else
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeDoubleAsString(value);
            }
        }
        void writeDecimalAsString(Decimal value)
        {
            if (_state == System.Xml.WriteState.Attribute)
                writeAttributeString(System.Xml.XmlConvert.ToString(value));
            else
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeDecimalAsString(value);
            }
        }

        /// <summary>
        /// Attribute text is formatted by Converter.ToChars into the scratch buffer, then appended.
        /// </summary>
        void writeDateTimeAsString(System.DateTime value)
        {
            if (_state == System.Xml.WriteState.Attribute)
            {
                int len = Converter.ToChars(value, _tempCharBuffer, 0);
                writeAttributeString(_tempCharBuffer, 0, len);
            }
            else
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeDateTimeAsString(value);
            }
        }
        void writeDateTimeAsStringNoIndex(System.DateTime value)
        {
            if (_state == System.Xml.WriteState.Attribute)
            {
                int len = Converter.ToChars(value, _tempCharBuffer, 0);
                writeAttributeString(_tempCharBuffer, 0, len);
            }
            else
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeDateTimeAsStringNoIndex(value);
            }
        }
        /// <summary>
        /// Text path for values already formatted; in content only the low 8 bits of each char are
        /// kept, so it is used for ASCII text such as XmlConvert number, Guid and TimeSpan output.
        /// </summary>
        void writeAnsiString(string text, bool addToTable)
        {
            if (_state == System.Xml.WriteState.Attribute)
                writeAttributeString(text);
            else
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeAnsiString(text, addToTable);
            }
        }

        /// <summary>
        /// Central path for typed data; Element state becomes Content. In content the data is
        /// written at once. Inside an attribute, text already buffered makes the value be turned
        /// into characters by its algorithm and appended; otherwise arrays join earlier data of the
        /// same id and array type (int[]{1,2} then int[]{3} gives {1,2,3}) and other values replace
        /// it. Start, Prolog and Closed throw.
        /// </summary>
        void writeAlgorithmData(int id, object value, int start, int len, EncodingAlgorithm ea)
        {
            if (_state == System.Xml.WriteState.Element )
                _state = System.Xml.WriteState.Content;
            if (_state == System.Xml.WriteState.Content)
            {
                _internalWriter.writeBuiltInAlgorithmData(id, value, start, len);
            }
            else if (_state == System.Xml.WriteState.Attribute)
            {
                if (_textBuffer.Length != 0)
                {
                    if (ea == null)
                        ea = BuiltInEncodingAlgorithmFactory.table[id];
                    ea.ConvertToCharacters(value, _textBuffer);
                }
                else
                {
                    if (value.GetType().IsArray)
                    {
                        Type t = value.GetType();
                        Array prev = _attributeAlgorithmData as Array;
                        // With a different id or array type the earlier data counts as length 0
                        // and is replaced.
                        int prevLen = (prev != null && _attribueAlgorithmID == id && prev.GetType() == t) ? prev.Length : 0;
                        // A new array is always built, so callers may reuse the array they passed
                        // in.
                        Array data = Array.CreateInstance(t.GetElementType(), prevLen + len);
                        if (prevLen > 0)
                            Array.Copy(prev, 0, data, 0, prevLen);
                        Array.Copy((Array)value, start, data, prevLen, len );
                        _attributeAlgorithmData = data;
                    }
                    else
                        _attributeAlgorithmData = value;
                    _attribueAlgorithmID = id;
                    _attributeEncodingAlgorithm = ea;
                }
            }
            else
            {
                throw new InvalidOperationException("Invalid operation for current writer state");
            }
        }

        /// <summary>
        /// Null or empty text writes nothing; otherwise the text becomes a CDATA algorithm item in
        /// the serializer.
        /// </summary>
        public override void WriteCData(string text)
        {
            if (text == null || text == String.Empty)
                return;
            _internalWriter.writeCData(text);
        }
        /// <summary>
        /// The character is written as ordinary one-char text through the scratch buffer.
        /// </summary>
        public override void WriteCharEntity(char ch)
        {
            _tempCharBuffer[0] = ch;
            WriteChars(_tempCharBuffer, 0, 1);
        }
        public override void WriteChars(char[] buffer, int index, int count)
        {
            // Calls in Start, Prolog or Closed are dropped without an error.
            if (_state != System.Xml.WriteState.Element && _state != System.Xml.WriteState.Attribute && _state != System.Xml.WriteState.Content)
                return;
            if (_state == System.Xml.WriteState.Attribute)
            {
                // The characters are not checked against any alphabet, so the attribute loses its
                // alphabet id.
                _attribueRaID = -1;
                _textBuffer.Append(buffer, index, count);
            }
            else
            {
                if (_state == System.Xml.WriteState.Element)
                    _state = System.Xml.WriteState.Content;
                _internalWriter.writeCharacters(buffer, index, count);
            }
        }
        public override void WriteComment(string text)
        {
            // Ignored comments do not even start the document.
            if (_ignoreComments)
                return;
            if (_state == System.Xml.WriteState.Start)
                WriteStartDocument();
            // Empty comments are skipped only after the document has been started.
            if (text == null || text == String.Empty)
                return;
            _internalWriter.writeComment(text);
        }
        /// <summary>
        /// Only the public and system ids are encoded; name and subset are not written.
        /// </summary>
        public override void WriteDocType(string name, string pubid, string sysid, string subset)
        {
            if (_state == System.Xml.WriteState.Start)
                WriteStartDocument();
            _internalWriter.writeDTD(pubid,sysid);
        }
        /// <summary>
        /// Turns the buffered attribute into one serializer call: a namespace declaration, a typed
        /// attribute, or a text attribute with an optional alphabet id. Does nothing when no
        /// attribute is open. Afterwards all attribute fields are cleared and the state returns to
        /// Element.
        /// </summary>
        public override void WriteEndAttribute()
        {

            if (_attributeLocalName != null)
            {
                // For the xmlns namespace the local name is passed as the prefix and the buffered
                // text as the URI; a local name of "xmlns" is taken by the serializer's
                // writeNamespace as the default namespace.
                if (_attributeNamespace == "http://www.w3.org/2000/xmlns/")
                {
                    String ns = _textBuffer.ToString();
                    _internalWriter.writeNamespace(_attributeLocalName, ns);
                }
                else
                {
                    if (_attributeAlgorithmData != null)
                    {
                        _internalWriter.writeAttributeData(_attributePrefix, _attributeNamespace, _attributeLocalName, _attributeEncodingAlgorithm, _attribueAlgorithmID, _attributeAlgorithmData);
                    }
                    else
                    {
                        // xml:lang and xml:space are stored lowercased in the current element's
                        // scope, where XmlLang and XmlSpace read them.
                        if ( _attributeNamespace == "http://www.w3.org/XML/1998/namespace" )
                        {
                            String v = _textBuffer.ToString();
                            _scopeStack[_attributeLocalName.ToLower()] = v.ToLower();
                        }
                        // The text is copied into a new array because the serializer keeps the
                        // array until the start element is encoded, while _textBuffer is emptied
                        // below.
                        int c = _textBuffer.Length;
                        char[] ca = new char[c];
                        for (int i = 0; i < ca.Length; i++)
                            ca[i] = _textBuffer[i];
                        // A known alphabet id makes the serializer encode the value in that
                        // alphabet when the element header is written.
                        if ( _attribueRaID != -1 )
                            _internalWriter.writeAttribute(_attributePrefix, _attributeNamespace,_attributeLocalName, ca, _attribueRaID);
                        else
                            _internalWriter.writeAttribute(_attributePrefix, _attributeNamespace, _attributeLocalName, ca);
                    }
                }
                _attributeLocalName = null;
                _attributePrefix = null;
                _attributeNamespace = null;

                _textBuffer.Length = 0;
                _attribueRaID = -1;
                _attribueAlgorithmID = -1;
                _attributeEncodingAlgorithm = null;
                _attributeAlgorithmData = null;
                _state = System.Xml.WriteState.Element;
            }
        }
        /// <summary>
        /// Closes every open element first; the last WriteEndElement already ends the document and
        /// sets Start, so the second check stops a second termination.
        /// </summary>
        public override void WriteEndDocument()
        {
            if (_state != System.Xml.WriteState.Start)
            {
                while (_scopeStack.Depth > 0)
                    WriteEndElement();
                if (_state != System.Xml.WriteState.Start)
                {
                    _internalWriter.writeEndDocument();
                    _state = System.Xml.WriteState.Start;
                }
            }
        }
        /// <summary>
        /// An open attribute is finished first; ending an element in Start, Prolog or Closed, or
        /// with no element open, throws.
        /// </summary>
        public override void WriteEndElement()
        {
            switch (_state)
            {
                case System.Xml.WriteState.Element:
                case System.Xml.WriteState.Content:
                    break;
                case System.Xml.WriteState.Attribute:
                    WriteEndAttribute();
                    break;
                default:
                    throw new InvalidOperationException();
            }

            int depth = _scopeStack.Depth;
            if (depth <= 0)
                throw new InvalidOperationException();
            // An element still held by the serializer is encoded here, with its end merged into
            // the terminator octet.
            _internalWriter.writeEndElement();

            // With Element restored, WriteWhitespace right after an end tag is dropped unless
            // xml:space is preserve.
            _state = System.Xml.WriteState.Element;
            _scopeStack.PopScope();
            // Closing the root ends the document; a later WriteStartElement then writes a new
            // header into the same stream.
            if ((--depth) == 0)
                WriteEndDocument();
        }
        public override void WriteEntityRef(string name)
        {
            // The serializer throws NotSupportedException for entity references.
            _internalWriter.writeEntityRef(name);
        }
        /// <summary>
        /// The encoding has no separate full end form.
        /// </summary>
        public override void WriteFullEndElement()
        {
            WriteEndElement();
        }
        /// <summary>
        /// XmlConvert.EncodeName escapes characters not allowed in names before the text is
        /// written.
        /// </summary>
        public override void WriteName(string name)
        {
            WriteString(XmlConvert.EncodeName(name));
        }
        public override void WriteNmToken(string name)
        {
            WriteString(XmlConvert.EncodeNmToken(name));
        }
        public override void WriteProcessingInstruction(string name, string text)
        {
            if (_ignoreProcessingInstructions)
                return;
            if (_state == System.Xml.WriteState.Start)
                WriteStartDocument();
            _internalWriter.writeProcessingInstruction(name, text);
        }
        /// <summary>
        /// Writes "prefix:" and the local name as separate text items; an unbound namespace or
        /// empty prefix leaves only the local name.
        /// </summary>
        public override void WriteQualifiedName(string localName, String ns)
        {
            if (ns != null && ns.Length > 0)
            {
                String prefix = LookupPrefix(ns);
                if (prefix != null && prefix.Length > 0)
                {
                    WriteString(prefix);
                    WriteString(":");
                }
            }
            WriteName(localName);
        }
        /// <summary>
        /// Raw data becomes ordinary character content; no markup is parsed from it.
        /// </summary>
        public override void WriteRaw(char[] buffer, int index, int count)
        {
            WriteChars(buffer, index, count);
        }
        /// <summary>
        /// Requires Element state, and the serializer also throws unless a start element is still
        /// pending.
        /// </summary>
        public void WriteXmlnsAttribute(string prefix, string namespaceUri)
        {
            if (_state != System.Xml.WriteState.Element)
                throw new InvalidOperationException("Invalid operation for current writer state");
            _internalWriter.writeNamespace(prefix, namespaceUri);
        }
        /// <summary>
        /// Only Element state is accepted; any other state, including an attribute still open,
        /// throws.
        /// </summary>
        public override void WriteStartAttribute(string prefix, string localName, string ns)
        {
            if (localName == null)
                throw new ArgumentNullException("localName");
            if (_state != System.Xml.WriteState.Element)
                throw new InvalidOperationException("Invalid operation for current writer state");
            if (_state != System.Xml.WriteState.Attribute)
            {
                _attributePrefix = prefix;
                // Prefix "xmlns" with no namespace is treated as a declaration, so
                // WriteEndAttribute sends it to writeNamespace.
                if (prefix == "xmlns" && null == ns)
                {
                    ns = "http://www.w3.org/2000/xmlns/";
                }
                _attributeLocalName = localName;
                _attributeNamespace = ns;
                _attribueRaID = -1;
                _attribueAlgorithmID = -1;
                _state = System.Xml.WriteState.Attribute;
            }
        }
        public override void WriteRaw(string data)
        {
            WriteString(data);
        }
        public override void WriteStartDocument()
        {
            WriteStartDocument(false);
        }
        /// <summary>
        /// standalone is ignored; the serializer is reset and writes the binary header and the
        /// initial vocabulary.
        /// </summary>
        public override void WriteStartDocument(bool standalone)
        {
            if (_state != System.Xml.WriteState.Start)
                throw new InvalidOperationException();
            _internalWriter.writeStartDocument( "1.0");
            _state = System.Xml.WriteState.Prolog;
        }
        /// <summary>
        /// The serializer only records the element; nothing is encoded until content, a child, a
        /// comment or the end tag follows.
        /// </summary>
        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            if (_state == System.Xml.WriteState.Start)
                WriteStartDocument();
            _internalWriter.writeStartElement(prefix, localName, ns);
            _state = System.Xml.WriteState.Element;
            // Pushed after the element starts, so xml: attributes written next land in this
            // element's own scope.
            _scopeStack.PushScope();
        }
        public override void WriteString(string text)
        {
            privateWriteString(text);
        }

        void writeAttributeString(string text)
        {
            _attribueAlgorithmID = -1;
            _textBuffer.Append(text);
        }
        void writeAttributeString(char[] text, int offset, int length)
        {
            _attribueAlgorithmID = -1;
            _textBuffer.Append(text, offset, length);
        }
        /// <summary>
        /// While an attribute is open the text is buffered and any algorithm id is dropped;
        /// otherwise it is sent as character content, where empty strings produce no output.
        /// </summary>
        void privateWriteString(string text)
        {
            if (_attributeLocalName != null)
            {
                _attribueAlgorithmID = -1;
                _textBuffer.Append(text);
            }
            else
            {
                _state = System.Xml.WriteState.Content;
                _internalWriter.writeString(text);
            }
        }
        /// <summary>
        /// Argument order follows XmlWriter, low surrogate first; the pair is written high then low
        /// as a two-char text item.
        /// </summary>
        public override void WriteSurrogateCharEntity(char lowChar, char highChar)
        {
            if (lowChar >= 0xDC00 && lowChar <= 0xDFFF && highChar >= 0xD800 && highChar <= 0xDBFF)
            {
                _tempCharBuffer[0] = highChar;
                _tempCharBuffer[1] = lowChar;
                WriteChars(_tempCharBuffer, 0, 2);
            }
            else
            {
                throw new ArgumentException("Invalid surrogate characters pair");
            }
        }
        /// <summary>
        /// Whitespace is kept only under xml:space preserve or once content has started, so
        /// whitespace straight after a start tag is dropped.
        /// </summary>
        public override void WriteWhitespace(string ws)
        {
            if (XmlSpace == System.Xml.XmlSpace.Preserve || _state == System.Xml.WriteState.Content)
                WriteString(ws);
        }

        /// <summary>
        /// Counts of entries in the vocabulary's attribute value, content chunk and other string
        /// tables.
        /// </summary>
        public int AttributeStringsIndexed { get { return _internalWriter.getAttributeStringIndexed(); } }
        public int ContentStringsIndexed { get { return _internalWriter.getContentStringsIndexed(); } }
        public int OtherStringsIndexed { get { return _internalWriter.getOtherStringsIndexed(); } }
        public override System.Xml.WriteState WriteState { get { return _state; } }
        public override System.Xml.XmlWriterSettings Settings{get{return _settings;}}
        /// <summary>
        /// Innermost xml:lang value, lowercased by WriteEndAttribute; null when none is in scope.
        /// </summary>
        public override String XmlLang { get { return _scopeStack["lang"]; } }
        /// <summary>
        /// Maps the innermost xml:space value; values other than "preserve" and "default", or none
        /// at all, give XmlSpace.None.
        /// </summary>
        public override System.Xml.XmlSpace XmlSpace {
            get
            {
                string val = _scopeStack["space"];
                if (val == "preserve")
                    return System.Xml.XmlSpace.Preserve;
                else if (val == "default")
                    return System.Xml.XmlSpace.Default;
                else
                    return System.Xml.XmlSpace.None;
            }
        }
        /// <summary>
        /// The getter creates an internal vocabulary on first use; a vocabulary set here is
        /// external, so resets keep its contents instead of clearing it.
        /// </summary>
        public WriterVocabulary Vocabulary
        {
            get { return _internalWriter.getVocabulary(); }
            set { _internalWriter.setVocabulary(value); }
        }
        public bool IgnoreComments
        {
            get { return _ignoreComments; }
            set { _ignoreComments = value; }
        }
        public bool IgnoreProcessingInstructions
        {
            get { return _ignoreProcessingInstructions; }
            set { _ignoreProcessingInstructions = value; }
        }
        /// <summary>
        /// Strings shorter than this are not indexed; the setter accepts 0 to 2048.
        /// </summary>
        public int MinVocabularyStringLength
        {
            get { return _internalWriter.getMinVocabularyStringLength(); }
            set
            {
                if ((value < 0) || (value > 2048))
                    throw new ArgumentException("The value of MaxVocabularyStringLength should be from 0 to 131071.");
                _internalWriter.setMinVocabularyStringLength(value);
            }
        }
        /// <summary>
        /// Strings longer than this are not indexed; the setter accepts 0 to 131071.
        /// </summary>
        public int MaxVocabularyStringLength
        {
            get { return _internalWriter.getMaxVocabularyStringLength(); }
            set
            {
                if ((value < 0) || (value > 131071))
                    throw new ArgumentException("The value of MaxVocabularyStringLength should be from 0 to 131071.");
                _internalWriter.setMaxVocabularyStringLength(value);
            }
        }
        /// <summary>
        /// Table size from which new entries stop being added; the setter accepts 0 to 1048576.
        /// </summary>
        public int MaxVocabularyStringIndex
        {
            get { return _internalWriter.getMaxVocabularyStringIndex(); }
            set
            {
                if ((value < 0) || (value > 1048576))
                    throw new ArgumentException("The value of MaxVocabularyStringIndex should be from 0 to 1048575.");
                _internalWriter.setMaxVocabularyStringIndex(value);
            }
        }
        /// <summary>
        /// Read at every typed WriteValue call, so a change applies to later values only.
        /// </summary>
        public XmlFastInfosetWriterProfile Profile
        {
            get { return _profile; }
            set { _profile = value; }
        }

        /// <summary>
        /// Octet-level Fast Infoset encoder. _b holds a partly built octet: a caller sets the high
        /// bits and the next length or integer routine ORs in its own bits and writes it. Output
        /// collects in _octetBuffer and reaches _s when the buffer fills or flushBuffer runs.
        /// Vocabulary lookups go through the TryGetIndex overloads, which add new strings while the
        /// tables have room.
        /// </summary>
        class Encoder
        {
            /// <summary>
            /// Serves as the default maximum indexed string length, as the two-digit bound in
            /// encodeAsAnsiStringOnSeventhBit(int), and, less 15, as the length limit for encoding
            /// content strings straight into the octet buffer.
            /// </summary>
            public const int CHARACTER_CONTENT_CHUNK_SIZE_CONSTRAINT = 100;
            public const string UTF_8 = "UTF-8";
            public const string UTF_16BE = "UTF-16BE";
            /// <summary>
            /// 8 * 512 = 4096 octets; reset shrinks a grown buffer back to this size.
            /// </summary>
            public const int DEFAULT_BUFFER_SIZE = 8*512;
            public const string CHARACTER_ENCODING_SCHEME_SYSTEM_PROPERTY = "Sysalin.FastInfoset.serializer.character-encoding-scheme";
            /// <summary>
            /// UTF-8 unless the system property named above says UTF-16BE; read once by the static
            /// constructor.
            /// </summary>
            protected static string _characterEncodingSchemeSystemDefault;

            /// <summary>
            /// Header bits for non-identifying strings set by setCharacterEncodingScheme: 0x80 and
            /// 0 for UTF-8, 0x84 and 0x10 for UTF-16BE.
            /// </summary>
            protected int _nonIdentifyingStringOnThirdBitCES;
            protected int _nonIdentifyingStringOnFirstBitCES;
            protected IDictionary<string, EncodingAlgorithm> _registeredEncodingAlgorithms;
            /// <summary>
            /// Tables of strings and names already sent; created lazily when none is set, and then
            /// marked internal.
            /// </summary>
            protected WriterVocabulary _v = null;
            /// <summary>
            /// True only for a vocabulary created here; reset and encodeInitialVocabulary clear it,
            /// while an external one keeps its entries.
            /// </summary>
            protected bool _vIsInternal = false;
            /// <summary>
            /// Octet under construction, shared by all encode methods; it also holds the pending
            /// terminator while _terminate is set.
            /// </summary>
            protected int _b;
            protected Stream _s = null;
            protected EncodingBufferOutputStream _encodingBufferOutputStream;
            protected char[] _charBuffer;
            /// <summary>
            /// _octetBuffer collects output; _octetBufferIndex is the next free position and the
            /// count of octets not yet written to _s.
            /// </summary>
            byte[] _octetBuffer;
            int _octetBufferIndex;
            protected int _maxVocabularyStringLength;
            protected int _minVocabularyStringLength;
            protected int _maxVocabulryStringIndex;
            /// <summary>
            /// Scratch area for UTF-8 text and custom algorithm output, whose length must be known
            /// before the octets are copied out.
            /// </summary>
            protected byte[] _encodingBuffer;
            protected int _encodingBufferIndex;

            /// <summary>
            /// Reads the encoding scheme property once; any value other than UTF-16BE keeps UTF-8.
            /// </summary>
            static Encoder()
            {
                _characterEncodingSchemeSystemDefault = UTF_8;
                string scheme = SystemProperties.getProperty(CHARACTER_ENCODING_SCHEME_SYSTEM_PROPERTY, _characterEncodingSchemeSystemDefault);
                if (scheme.Equals(UTF_16BE))
                {
                    _characterEncodingSchemeSystemDefault = UTF_16BE;
                }
            }

            /// <summary>
            /// Defaults: indexed strings up to 100 chars, at most 65535 (256 * 256 - 1) table
            /// entries, 512-element encoding and char buffers and a 4096-octet buffer. The outer
            /// writer overrides the string length and index limits.
            /// </summary>
            void InitBlock()
            {
                _minVocabularyStringLength = 0;
                _maxVocabulryStringIndex = 256 * 256 - 1;
                _encodingBuffer = new byte[16 * 32];
                _octetBuffer = new byte[DEFAULT_BUFFER_SIZE];
                _charBuffer = new char[16 * 32];
                _registeredEncodingAlgorithms = new Dictionary<string, EncodingAlgorithm>();
                _maxVocabularyStringLength = CHARACTER_CONTENT_CHUNK_SIZE_CONSTRAINT;
                _encodingBufferOutputStream = new EncodingBufferOutputStream(this);
            }
            /// <summary>
            /// Set when a terminator octet waits in _b; encodeTermination writes it before the next
            /// item.
            /// </summary>
            protected bool _terminate = false;

            public Encoder()
            {
                InitBlock();
                setCharacterEncodingScheme(_characterEncodingSchemeSystemDefault);
            }

            /// <summary>
            /// Runs for each new document and for each rebinding of the stream: clears the pending
            /// terminator, shrinks a grown octet buffer and empties an internal vocabulary.
            /// </summary>
            public virtual void reset()
            {
                _terminate = false;
                if (_octetBuffer.Length > DEFAULT_BUFFER_SIZE)
                    resize(DEFAULT_BUFFER_SIZE);
                if (_v != null && _vIsInternal)
                {
                    _v.Clear();
                }
            }

            /// <summary>
            /// Sizes of three vocabulary tables; they need a vocabulary, which exists once
            /// getVocabulary or a document start has run.
            /// </summary>
            public int getOtherStringsIndexed() { return _v.otherString._size; }
            public int getContentStringsIndexed() { return _v.characterContentChunk._size; }
            public int getAttributeStringIndexed() { return _v.attributeValue._size; }
            /// <summary>
            /// Any value other than "UTF-16BE" selects the UTF-8 header bits.
            /// </summary>
            public void setCharacterEncodingScheme(string characterEncodingScheme)
            {
                if (characterEncodingScheme.Equals(UTF_16BE))
                {
                    _nonIdentifyingStringOnThirdBitCES = 0x84;
                    _nonIdentifyingStringOnFirstBitCES = 0x10;
                }
                else
                {
                    _nonIdentifyingStringOnThirdBitCES = 0x80;
                    _nonIdentifyingStringOnFirstBitCES = 0;
                }
            }
            /// <summary>
            /// A null map is replaced by an empty one.
            /// </summary>
            public void setRegisteredEncodingAlgorithms(IDictionary<string, EncodingAlgorithm> algorithms)
            {
                _registeredEncodingAlgorithms = algorithms;
                if (_registeredEncodingAlgorithms == null)
                {
                    _registeredEncodingAlgorithms = new Dictionary<string, EncodingAlgorithm>();
                    foreach (KeyValuePair<string, EncodingAlgorithm> v in _registeredEncodingAlgorithms)
                    {
                        _v.encodingAlgorithm.obtainIndex(v.Key);
                    }
                }
            }
            /// <summary>
            /// Adds the algorithm under its URI and returns its id, the table index plus 32, so a
            /// URI at index 0 gets id 32. obtainIndex returns -1 when it has just added the URI,
            /// and then the newly assigned index is used.
            /// </summary>
            public int registerEncodingAlgorithm(string uri, EncodingAlgorithm algorithm)
            {
                if (_registeredEncodingAlgorithms == null)
                    _registeredEncodingAlgorithms = new Dictionary<string, EncodingAlgorithm>();
                _registeredEncodingAlgorithms[uri] = algorithm;
                int id = _v.encodingAlgorithm.obtainIndex(uri);
                if (id == -1)
                    id = _v.encodingAlgorithm.lastAssignedIndex;
                return id + 32;
            }
            public IDictionary<string, EncodingAlgorithm> getRegisteredEncodingAlgorithms()
            {
                return _registeredEncodingAlgorithms;
            }
            /// <summary>
            /// Vocabulary setup through these members throws NotSupportedException.
            /// </summary>
            public void setExternalVocabulary(ReferencedVocabulary referencedVocabulary)
            {
                throw new NotSupportedException();
            }
            public void setIntitialVocabulary(Vocabulary initialVocabulary)
            {
                throw new NotSupportedException();
            }
            public void setDynamicVocabulary(Vocabulary dynamicVocabulary)
            {
                throw new NotSupportedException();
            }
            public Vocabulary getDynamicVocabulary()
            {
                throw new NotSupportedException();
            }
            public Vocabulary getFinalVocabulary()
            {
                throw new NotSupportedException();
            }
            /// <summary>
            /// Discards buffered octets; from the second call on the encoder is also reset, so the
            /// next document starts with a cleared internal vocabulary.
            /// </summary>
            public void setOutputStream(Stream s)
            {
                _octetBufferIndex = 0;
                if (_s == null)
                {
                    _s = s;
                }
                else
                {
                    _s = s;
                    reset();
                }
            }
            /// <summary>
            /// A vocabulary set here is not cleared by reset.
            /// </summary>
            public void setVocabulary(WriterVocabulary vocabulary)
            {
                _v = vocabulary;
                _vIsInternal = false;
            }
            /// <summary>
            /// Creates an internal vocabulary on first request.
            /// </summary>
            public WriterVocabulary getVocabulary()
            {
                if (_v == null)
                {
                    _v = new WriterVocabulary();
                    _vIsInternal = true;
                }
                return _v;
            }
            public void setMaxVocabularyStringIndex(int value) { _maxVocabulryStringIndex = value; }
            public int getMaxVocabularyStringIndex() { return _maxVocabulryStringIndex; }
            /// <summary>
            /// Negative sizes are clamped to 0.
            /// </summary>
            public void setMinVocabularyStringLength(int size)
            {
                if (size < 0)
                    size = 0;
                _minVocabularyStringLength = size;
            }
            public int getMinVocabularyStringLength() { return _minVocabularyStringLength; }
            public void setMaxVocabularyStringLength(int size)
            {
                if (size < 0)
                    size = 0;
                _maxVocabularyStringLength = size;
            }
            public int getMaxVocabularyStringLength() { return _maxVocabularyStringLength; }
            /// <summary>
            /// Optional XML declaration octets, then the fixed binary header.
            /// </summary>
            protected void encodeHeader(bool encodeXmlDecl)
            {
                if (encodeXmlDecl)
                {
                    byte[] b = EncodingConstants.XML_DECLARATION_VALUES[0];
                    _s.Write(b, 0, b.Length);
                }

                byte[] bh = EncodingConstants.BINARY_HEADER;
                _s.Write(bh, 0, bh.Length);
            }
            /// <summary>
            /// Writes the initial vocabulary part of the header, clearing an internal vocabulary
            /// first so each document starts empty. With an initial vocabulary: 0x20, a presence
            /// octet (0x10 external URI, 8 alphabets, 4 algorithms, 2 prefixes, 1 namespaces), a
            /// second octet for eight tables from 128 down to 1, then the URI and each present
            /// table in that bit order. With only an external vocabulary: 0x20, 0x10, 0x00 and the
            /// URI. Otherwise a single 0x00.
            /// </summary>
            protected void encodeInitialVocabulary()
            {
                int b2 = 0;
                if (_v == null)
                {
                    _v = new WriterVocabulary();
                    _vIsInternal = true;
                }
                else if (_vIsInternal)
                {
                    _v.Clear();
                }
                if (_v.HasInitialVocabulary)
                {
                    _b = 0x20;
                    write(_b);
                    _b = 0x00;
                    // Table presence comes from the read-only part of the vocabulary.
                    WriterVocabulary v = _v.ReadOnlyVocabulary;
                    if (v.restrictedAlphabet._size > 0) _b |= 8;
                    if (v.encodingAlgorithm._size > 0) _b |= 4;
                    // Prefix and namespace tables count as present only with more than one entry.
                    if (v.prefix.size() > 1) _b |= 2;
                    if (v.namespaceUri._size > 1) _b |= 1;
                    if (v.localName._size > 0) b2 |= 128;
                    if (v.otherNCName._size > 0) b2 |= 64;
                    if (v.otherURI._size > 0) b2 |= 32;
                    if (v.attributeValue._size > 0) b2 |= 16;
                    if (v.characterContentChunk._size > 0) b2 |= 8;
                    if (v.otherString._size > 0) b2 |= 4;
                    if (v.elementName._size > 0) b2 |= 2;
                    if (v.attributeName._size > 0) b2 |= 1;
                    if (v.HasExternalVocabulary) _b |= 0x10;
                    write(_b);
                    write(b2);
                    if (v.HasExternalVocabulary)
                    {
                        encodeNonEmptyOctetStringOnSecondBit(v.ExternalVocabularyURI);
                    }
                    if ((_b & 0x08) > 0)
                    {
                        encodeTableItems(v.restrictedAlphabet);
                    }
                    if ((_b & 0x04) > 0)
                    {
                        encodeTableItems(v.encodingAlgorithm);
                    }
                    if ((_b & 0x02) > 0)
                    {
                        encodeTableItems((StringIntMap)v.prefix);
                    }
                    if ((_b & 0x01) > 0)
                    {
                        encodeTableItems((StringIntMap)v.namespaceUri);
                    }
                    if ((b2 & 0x80) > 0)
                    {
                        encodeTableItems(v.localName);
                    }
                    if ((b2 & 0x40) > 0)
                    {
                        encodeTableItems(v.otherNCName);
                    }
                    if ((b2 & 0x20) > 0)
                    {
                        encodeTableItems(v.otherURI);
                    }
                    if ((b2 & 0x10) > 0)
                    {
                        encodeTableItems(v.attributeValue);
                    }
                    if ((b2 & 0x08) > 0)
                    {
                        encodeTableItems(v.characterContentChunk);
                    }
                    if ((b2 & 0x04) > 0)
                    {
                        encodeTableItems(v.otherString);
                    }
                    if ((b2 & 0x02) > 0)
                    {
                        encodeTableItems(v.elementName);
                    }
                    if ((b2 & 0x01) > 0)
                    {
                        encodeTableItems(v.attributeName);
                    }
                }
                else if (_v.HasExternalVocabulary)
                {
                    _b = 0x20;
                    write(_b);
                    _b = 0x10;
                    write(_b);
                    write(0x00);
                    encodeNonEmptyOctetStringOnSecondBit(_v.ExternalVocabularyURI);
                }
                else
                {
                    write(0x00);
                }
            }
            /// <summary>
            /// Table dumps: the item count, then each item in table order.
            /// </summary>
            void encodeTableItems(StringIntMap table)
            {
                string[] items = table.ToArray();
                encodeNumberOfItemsOfSequence(items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    encodeNonEmptyOctetStringOnSecondBit(items[i]);
                }
            }
            void encodeTableItems(CharArrayIntMap table)
            {
                string[] items = table.ToArray();
                encodeNumberOfItemsOfSequence(items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    encodeNonIdentifyingStringOnFirstBit(items[i], table, false);
                }
            }
            /// <summary>
            /// Each name: a flag octet (2 prefix, 1 namespace), the indexes that are present, then
            /// the local name index.
            /// </summary>
            void encodeTableItems(LocalNameQualifiedNamesMap table)
            {
                QualifiedName[] items = table.ToArray();
                encodeNumberOfItemsOfSequence(items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    QualifiedName q = items[i];
                    int flags = 0;
                    if (q.prefixIndex >= 0) flags |= 0x02;
                    if (q.namespaceUriIndex >= 0) flags |= 0x01;
                    write(flags);
                    if ((flags & 0x02) > 0)
                    {
                        encodeNonZeroIntegerOnSecondBitFirstBitZero(q.prefixIndex);
                    }
                    if ((flags & 0x01) > 0)
                    {
                        encodeNonZeroIntegerOnSecondBitFirstBitZero(q.namespaceUriIndex);
                    }
                    encodeNonZeroIntegerOnSecondBitFirstBitZero(q.localNameIndex);
                }
            }
            /// <summary>
            /// Sequence length: 1 to 128 fit one octet as value - 1, so 5 gives 0x04; larger counts
            /// subtract 129 and use 0x80 with 20 bits over three octets, so 200 gives 0x80, 0x00,
            /// 0x47.
            /// </summary>
            protected void encodeNumberOfItemsOfSequence(int value)
            {
                if (value <= 0x80)
                {
                    write(value - 1);
                }
                else
                {
                    value -= 129;
                    write(0x80 | (value >> 16) & 0x0F);
                    write((value >> 8) & 0xFF);
                    write(value & 0xFF);
                }
            }
            /// <summary>
            /// Document type item 0xC4, plus 2 when a system id and 1 when a public id follows; the
            /// system id is written first, each through the otherURI table.
            /// </summary>
            protected void encodeDocumentTypeDeclaration(string publicID, string systemID)
            {
                _b = 0xC4;
                if (!String.IsNullOrEmpty(systemID))
                {
                    _b |= 0x02;
                }
                if (!String.IsNullOrEmpty(publicID))
                {
                    _b |= 0x01;
                }
                write(_b);
                if (!String.IsNullOrEmpty(systemID))
                {
                    encodeIdentifyingNonEmptyStringOnFirstBit(systemID, _v.otherURI);
                }
                if (!String.IsNullOrEmpty(publicID))
                {
                    encodeIdentifyingNonEmptyStringOnFirstBit(publicID, _v.otherURI);
                }
            }
            /// <summary>
            /// Closes the last element and the document, writes the pending terminator and empties
            /// the octet buffer into _s; _s itself is not flushed here.
            /// </summary>
            protected void encodeDocumentTermination()
            {
                encodeElementTermination();
                encodeTermination();
                flushBuffer();
            }
            /// <summary>
            /// Terminators are merged two per octet: a pending 0xF0 becomes 0xFF, a pending 0xFF is
            /// written and a new 0xF0 starts, anything else becomes 0xF0. Closing three levels in a
            /// row therefore writes 0xFF and leaves 0xF0 pending. An attribute list terminator left
            /// pending by writeEndElement merges with the element end the same way.
            /// </summary>
            protected void encodeElementTermination()
            {
                _terminate = true;
                switch (_b)
                {
                    case 0xF0:
                        _b = 0xFF;
                        break;
                    case 0xFF:
                        write(0xFF);
                        _b = 0xF0;
                        break;
                    default:
                        _b = 0xF0;
                        break;
                }
            }
            /// <summary>
            /// Writes the pending terminator, if any, and clears _b.
            /// </summary>
            protected void encodeTermination()
            {
                if (_terminate)
                {
                    write(_b);
                    _b = 0x00;
                    _terminate = false;
                }
            }
            /// <summary>
            /// Namespace attribute item 0xCC, plus 2 for a prefix and 1 for a URI; each non-empty
            /// string is written as a table index when known, else literally and added.
            /// </summary>
            protected void encodeNamespaceAttribute(string prefix, string uri)
            {
                _b = 0xCC;
                if (prefix != null && prefix != string.Empty)
                {
                    _b |= 0x02;
                }
                if (uri != null && uri != string.Empty)
                {
                    _b |= 0x01;
                }
                write(_b);
                if (prefix != null && prefix != string.Empty)
                {
                    encodeIdentifyingNonEmptyStringOnFirstBit(prefix, _v.prefix);
                }
                if (uri != null && uri != string.Empty)
                {
                    encodeIdentifyingNonEmptyStringOnFirstBit(uri, _v.namespaceUri);
                }
            }
            /// <summary>
            /// Shared by the typed encoders. false: write a literal, not indexed. true with -1: the
            /// value was just added, write a literal marked for indexing. true with an index: write
            /// only the index. Here numbers from -9 to 99 are never indexed, and a
            /// _maxVocabularyStringLength of 0 turns indexing off; once a table reaches
            /// _maxVocabulryStringIndex, only existing entries are found.
            /// </summary>
            protected bool TryGetIndex(long value, CharArrayIntMap map, out int index)
            {
                if (_maxVocabularyStringLength == 0 || (value >= -9 && value <= 99))
                {
                    index = -1;
                    return false;
                }
                if (map._size < _maxVocabulryStringIndex)
                {
                    index = map.obtainIndex(value);
                    return true;
                }
                else
                {
                    index = map.get(value);
                    if (index == -1)
                        return false;
                    else
                        return true;
                }
            }
            /// <summary>
            /// Same contract; doubles are eligible whenever indexing is on.
            /// </summary>
            protected bool TryGetIndex(double value, CharArrayIntMap map, out int index)
            {
                if (_maxVocabularyStringLength == 0)
                {
                    index = -1;
                    return false;
                }
                if (map._size < _maxVocabulryStringIndex)
                {
                    index = map.obtainIndex(value);
                    return true;
                }
                else
                {
                    index = map.get(value);
                    if (index == -1)
                        return false;
                    else
                        return true;
                }
            }
            protected bool TryGetIndex(decimal value, CharArrayIntMap map, out int index)
            {
                if (_maxVocabularyStringLength == 0)
                {
                    index = -1;
                    return false;
                }
                if (map._size < _maxVocabulryStringIndex)
                {
                    index = map.obtainIndex(value);
                    return true;
                }
                else
                {
                    index = map.get(value);
                    if (index == -1)
                        return false;
                    else
                        return true;
                }
            }
            protected bool TryGetIndex(System.DateTime value, CharArrayIntMap map, out int index)
            {
                if (_maxVocabularyStringLength == 0)
                {
                    index = -1;
                    return false;
                }
                if (map._size < _maxVocabulryStringIndex)
                {
                    index = map.obtainIndex(value);
                    return true;
                }
                else
                {
                    index = map.get(value);
                    if (index == -1)
                        return false;
                    else
                        return true;
                }
            }

            /// <summary>
            /// The string-like overloads also require the length to lie between the minimum and
            /// maximum indexed string lengths.
            /// </summary>
            bool TryGetIndex(byte[] buffer, int offset, int length, CharArrayIntMap map, out int index)
            {
                if (length < _minVocabularyStringLength || length > _maxVocabularyStringLength)
                {
                    index = -1;
                    return false;
                }
                if (map._size < _maxVocabulryStringIndex)
                {
                    index = map.obtainIndex(buffer, offset, length, true);
                    return true;
                }
                else
                {
                    index = map.get(buffer, offset, length);
                    if (index == -1)
                        return false;
                    else
                        return true;
                }
            }
            bool TryGetIndex(string s, CharArrayIntMap map, out int index)
            {
                if (s.Length < _minVocabularyStringLength || s.Length > _maxVocabularyStringLength)
                {
                    index = -1;
                    return false;
                }
                if (map._size < _maxVocabulryStringIndex)
                {
                    index = map.obtainIndex(s);
                    return true;
                }
                else
                {
                    index = map.get(s);
                    if (index == -1)
                        return false;
                    else
                        return true;
                }
            }
            /// <summary>
            /// clone is passed to obtainIndex for the case where the chars are added to the table.
            /// </summary>
            bool TryGetIndex(char[] buffer, int offset, int length, CharArrayIntMap map, bool clone, out int index)
            {
                if (length < _minVocabularyStringLength || length > _maxVocabularyStringLength)
                {
                    index = -1;
                    return false;
                }
                if (map._size < _maxVocabulryStringIndex)
                {
                    index = map.obtainIndex(buffer, offset, length, clone);
                    return true;
                }
                else
                {
                    index = map.get(buffer, offset, length);
                    if (index == -1)
                        return false;
                    else
                        return true;
                }
            }

            /// <summary>
            /// Headers: 0x10 with the third-bit scheme bits marks a literal that is added to the
            /// table, 0xA0 an index on the fourth bit, the scheme bits alone a literal that is not
            /// added. The same three headers recur in the string and number encoders below.
            /// </summary>
            protected void encodeIntAsString(int value)
            {
                int i;
                if (TryGetIndex((long)value, _v.characterContentChunk, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x10 | _nonIdentifyingStringOnThirdBitCES;
                        encodeAsAnsiStringOnSeventhBit(value);
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnThirdBitCES;
                    encodeAsAnsiStringOnSeventhBit(value);
                }
            }
            /// <summary>
            /// NoIndex forms skip the table entirely.
            /// </summary>
            protected void encodeIntAsStringNoIndex(int value)
            {
                _b = _nonIdentifyingStringOnThirdBitCES;
                encodeAsAnsiStringOnSeventhBit(value);
            }
            protected void encodeLongAsString(long value)
            {
                int i;
                if (TryGetIndex(value, _v.characterContentChunk, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x10 | _nonIdentifyingStringOnThirdBitCES;
                        encodeAsAnsiStringOnSeventhBit(value);
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnThirdBitCES;
                    encodeAsAnsiStringOnSeventhBit(value);
                }
            }
            protected void encodeLongAsStringNoIndex(long value)
            {
                _b = _nonIdentifyingStringOnThirdBitCES;
                encodeAsAnsiStringOnSeventhBit(value);
            }
            /// <summary>
            /// Double text comes from XmlConvert and is written one octet per char.
            /// </summary>
            protected void encodeDoubleAsString(double value)
            {
                int i;
                if (TryGetIndex(value, _v.characterContentChunk, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x10 | _nonIdentifyingStringOnThirdBitCES;
                        encodeNonEmptyAnsiStringOnSeventhBit(XmlConvert.ToString(value));
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnThirdBitCES;
                    encodeNonEmptyAnsiStringOnSeventhBit(XmlConvert.ToString(value));
                }
            }
            protected void encodeDecimalAsString(decimal value)
            {
                int i;
                if (TryGetIndex(value, _v.characterContentChunk, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x10 | _nonIdentifyingStringOnThirdBitCES;
                        encodeNonEmptyAnsiStringOnSeventhBit(XmlConvert.ToString(value));
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnThirdBitCES;
                    encodeNonEmptyAnsiStringOnSeventhBit(XmlConvert.ToString(value));
                }
            }
            protected void encodeDateTimeAsString(System.DateTime value)
            {
                int i;
                if (TryGetIndex(value, _v.characterContentChunk, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x10 | _nonIdentifyingStringOnThirdBitCES;
                        encodeAsAnsiStringOnSeventhBit(value);
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnThirdBitCES;
                    encodeAsAnsiStringOnSeventhBit(value);
                }
            }
            protected void encodeDateTimeAsStringNoIndex(System.DateTime value)
            {
                _b = _nonIdentifyingStringOnThirdBitCES;
                encodeAsAnsiStringOnSeventhBit(value);
            }

            /// <summary>
            /// Character content from WriteString, written as UTF-8 after the table check.
            /// </summary>
            protected void encodeString(string s)
            {
                int i;
                if (TryGetIndex(s, _v.characterContentChunk, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x10 | _nonIdentifyingStringOnThirdBitCES;
                        encodeNonEmptyCharacterStringOnSeventhBit(s);
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnThirdBitCES;
                    encodeNonEmptyCharacterStringOnSeventhBit(s);
                }
            }

            /// <summary>
            /// Content chars are indexed with clone true; the NoClone form passes false.
            /// </summary>
            protected void encodeCharacters(char[] ch, int start, int length)
            {
                encodeNonIdentifyingStringOnThirdBit(ch, start, length, _v.characterContentChunk, true, true);
            }
            protected void encodeCharactersNoClone(char[] ch, int start, int length)
            {
                encodeNonIdentifyingStringOnThirdBit(ch, start, length, _v.characterContentChunk, true, false);
            }
            /// <summary>
            /// Attribute value in a built-in alphabet, encoded on the first bit: 0x40 when the
            /// value is being added, with the first-bit scheme bits and 0x20, and the id's low bits
            /// moved into _b for the length octet; the chars are packed two per octet. A known
            /// value is written only as its index.
            /// </summary>
            protected void encodeBuiltInAlphabetCharactersOnFirstBit(int id, char[] ch, int start, int length, CharArrayIntMap map, bool addToTable, bool clone)
            {
                int i;
                if (addToTable && TryGetIndex(ch, start, length, map, clone, out i))
                {
                    if (i == -1)
                    {
                        _b = (0x40 | _nonIdentifyingStringOnFirstBitCES | 0x20);
                        _b |= (id & 0x0F) >> 4;
                        write(_b);
                        _b = (id & 0x0F) << 4;
                        encodeNonEmpyFourBitCharacterStringOnFifthBit(id, ch, start, length);
                    }
                    else
                    {
                        _b = 0x80;
                        encodeNonZeroIntegerOnSecondBitFirstBitOne(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnFirstBitCES | 0x20;
                    _b |= (id & 0x0F) >> 4;
                    write(_b);
                    _b = (id & 0x0F) << 4;
                    encodeNonEmpyFourBitCharacterStringOnFifthBit(id, ch, start, length);
                }
            }
            /// <summary>
            /// Number in the numeric alphabet: header 0x98 (literal added), 0x88 (literal not
            /// added) or 0xA0 with an index. The id's top two bits join the header and its low six
            /// bits go into _b for the length octet. The digits are encoded at index + 2, leaving
            /// room for a two-octet length.
            /// </summary>
            protected void encodeLongAsBuiltInRA(long value, bool addToTable)
            {
                int i;
                if (addToTable && TryGetIndex(value, _v.characterContentChunk, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x98;
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                        return;
                    }
                }
                else
                {
                    _b = 0x88;
                }
                int id = (int)BuiltInAlphabetIdentifier.NumericCharacters;
                _b |= (id & 0xC0) >> 6;
                write(_b);
                _b = (id & 0x3F) << 2;
                // 66 = up to 2 length octets plus up to 64 encoded octets.
                ensureSize(66);
                int length = BuiltInAlphabetHelper.Encode((long)value, _octetBuffer, _octetBufferIndex + 2, 64);
                encodeNonZeroOctetStringLengthOnSenventhBit(length);

                // A length of 1 or 2 needs one length octet, so the digits sit one place too far
                // right and are shifted back an octet at a time. C# evaluates the left index, with
                // its increment, before the right side, so each step copies buffer[i + 1] into
                // buffer[i]. Lengths of 3 or more have two length octets and are already in place.
                switch (length)
                {
                    case 1:
                        _octetBuffer[_octetBufferIndex++] = _octetBuffer[_octetBufferIndex];
                        break;
                    case 2:
                        _octetBuffer[_octetBufferIndex++] = _octetBuffer[_octetBufferIndex];
                        _octetBuffer[_octetBufferIndex++] = _octetBuffer[_octetBufferIndex];
                        break;
                    default:
                        _octetBufferIndex += length;
                        break;
                }
            }
            /// <summary>
            /// Decimal counterpart of encodeLongAsBuiltInRA, with the same headers, room and shift
            /// rules.
            /// </summary>
            protected  void encodeDecimalAsBuiltInRA(decimal value, bool addToTable)
            {
                int i;
                if (addToTable && TryGetIndex(value, _v.characterContentChunk, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x98;
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                        return;
                    }
                }
                else
                {
                    _b = 0x88;
                }
                int id = (int)BuiltInAlphabetIdentifier.NumericCharacters;
                _b |= (id & 0xC0) >> 6;
                write(_b);
                _b = (id & 0x3F) << 2;
                ensureSize(66);
                int length = BuiltInAlphabetHelper.Encode(value, _octetBuffer, _octetBufferIndex + 2, 64);
                encodeNonZeroOctetStringLengthOnSenventhBit(length);

                switch (length)
                {
                    case 1:
                        _octetBuffer[_octetBufferIndex++] = _octetBuffer[_octetBufferIndex];
                        break;
                    case 2:
                        _octetBuffer[_octetBufferIndex++] = _octetBuffer[_octetBufferIndex];
                        _octetBuffer[_octetBufferIndex++] = _octetBuffer[_octetBufferIndex];
                        break;
                    default:
                        _octetBufferIndex += length;
                        break;
                }
            }
            /// <summary>
            /// Date-time in its built-in alphabet. When the value is already indexed only a
            /// sub-second part, if any, follows the index. Otherwise the alphabet literal is
            /// written; a whole-second UTC value is complete in it, other values get a second item
            /// from Converter.DateTimePart2ToBytes. Ticks are 100 ns, so ticks % 10000000 is the
            /// part below one second.
            /// </summary>
            protected void encodeDateTimeAsBuiltInRA(System.DateTime value, bool addToTable)
            {
                bool indexed = false;
                int i;
                if (addToTable && TryGetIndex(value, _v.characterContentChunk, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x98;
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                        indexed = true;
                    }
                }
                else
                {
                    _b = 0x88;
                }
                int fraction;
                if (indexed)
                {
                    // A zero fraction means the index alone stands for the value.
                    fraction = (int)(value.Ticks % 10000000);
                    if (fraction == 0)
                        return;
                    ensureSize(64);
                }
                else
                {
                    int id = (int)BuiltInAlphabetIdentifier.DateTimeCharacters;
                    _b |= (id & 0xC0) >> 6;
                    write(_b);
                    _b = (id & 0x3F) << 2;
                    ensureSize(64);
                    fraction = (int)(value.Ticks % 10000000);
                    // Only a whole-second UTC value needs no second item.
                    if (fraction == 0 && value.Kind == DateTimeKind.Utc)
                    {
                        int q = BuiltInAlphabetHelper.Encode(value, _octetBuffer, _octetBufferIndex + 2, true);
                        encodeNonZeroOctetStringLengthOnSenventhBit(q);
                        _octetBufferIndex += q;
                        return;
                    }
                    else
                    {
                        int q = BuiltInAlphabetHelper.Encode(value, _octetBuffer, _octetBufferIndex + 2, false);
                        encodeNonZeroOctetStringLengthOnSenventhBit(q);
                        _octetBufferIndex += q;
                    }
                }
                // The second item is a plain literal (scheme bits only, never indexed), built at
                // index + 2 and shifted back like the numeric case when it is 1 or 2 octets long;
                // an empty result writes nothing.
                var length = Converter.DateTimePart2ToBytes(value, fraction, _octetBuffer, _octetBufferIndex + 2);
                if (length == 0)
                    return;
                _b = _nonIdentifyingStringOnThirdBitCES;
                encodeNonZeroOctetStringLengthOnSenventhBit(length);
                if (length > 2)
                    _octetBufferIndex += length;
                else if (length == 2)
                {
                    _octetBuffer[_octetBufferIndex++] = _octetBuffer[_octetBufferIndex];
                    _octetBuffer[_octetBufferIndex++] = _octetBuffer[_octetBufferIndex];
                }
                else
                {
                    _octetBuffer[_octetBufferIndex++] = _octetBuffer[_octetBufferIndex];
                }
            }

            /// <summary>
            /// Content chunk in a built-in alphabet with the same headers as encodeLongAsBuiltInRA;
            /// the string is packed two chars per octet.
            /// </summary>
            protected void encodeBuiltInAlphabetCharacters(int id, string s, CharArrayIntMap map, bool addToTable)
            {
                int i;
                if (addToTable && TryGetIndex(s, map, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x98;
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                        return;
                    }
                }
                else
                {
                    _b = 0x88;
                }
                _b |= (id & 0xC0) >> 6;
                write(_b);
                _b = (id & 0x3F) << 2;
                encodeNonEmpyFourBitCharacterStringOnSeventhBit(id, s);
            }
            protected void encodeBuiltInAlphabetCharacters(int id, byte[] bytes, int offset, int length, CharArrayIntMap map, bool addToTable)
            {
                int i;
                if (addToTable && TryGetIndex(bytes, offset, length, map, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x98;
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                        return;
                    }
                }
                else
                {
                    _b = 0x88;
                }
                _b |= (id & 0xC0) >> 6;
                write(_b);
                _b = (id & 0x3F) << 2;
                encodeNonEmpyFourBitCharacterStringOnSeventhBit(id, bytes, offset, length);
            }
            protected void encodeBuiltInAlphabetCharacters(int id, char[] ch, int offset, int length, CharArrayIntMap map, bool addToTable, bool clone)
            {
                int i;
                if (addToTable && TryGetIndex(ch, offset, length, map, clone, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x98;
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                        return;
                    }
                }
                else
                {
                    _b = 0x88;
                }
                _b |= (id & 0xC0) >> 6;
                write(_b);
                _b = (id & 0x3F) << 2;
                encodeNonEmpyFourBitCharacterStringOnSeventhBit(id, ch, offset, length);
            }

            /// <summary>
            /// Processing instruction 0xE1: target through the otherNCName table, data through the
            /// indexed otherString table, with 0xFF for empty data.
            /// </summary>
            protected void encodeProcessingInstruction(string target, string data)
            {
                write(0xE1);
                encodeIdentifyingNonEmptyStringOnFirstBit(target, _v.otherNCName);
                encodeNonIdentifyingStringOnFirstBit(data, _v.otherString, true);
            }

            /// <summary>
            /// Comment 0xE2; the text goes through the otherString table and is cloned when added.
            /// </summary>
            protected void encodeComment(char[] ch, int start, int length)
            {
                write(0xE2);
                encodeNonIdentifyingStringOnFirstBit(ch,start,length,_v.otherString,true,true);
            }

            protected void encodeCommentNoClone(char[] ch, int start, int length)
            {
                write(0xE2);
                encodeNonIdentifyingStringOnFirstBit(ch, start, length, _v.otherString, true, false);
            }
            /// <summary>
            /// Element name on the third bit. localNameIndex -1 means writeStartElement just added
            /// the local name, so a new qualified-name entry is made with the last assigned
            /// local-name index. A known local name may already have an entry for this namespace
            /// and prefix, and then only its index is written; otherwise the name is written
            /// literally.
            /// </summary>
            protected void encodeElementQualifiedNameOnThirdBit(string namespaceURI, string prefix, int localNameIndex, string localName)
            {
                QualifiedName q;
                if (localNameIndex != -1)
                {
                    q = _v.elementName.obtainEntry(localNameIndex, localName, namespaceURI, prefix, _v._qnamePool);
                    if (q.index >= 0)
                    {
                        encodeNonZeroIntegerOnThirdBit(q.index);
                        return;
                    }
                }
                else
                {
                    q = _v.elementName.addEntry(_v.localName.lastAssignedIndex, localName, namespaceURI, prefix, _v._qnamePool);
                }
                encodeLiteralElementQualifiedNameOnThirdBit(localNameIndex, q);
            }
            /// <summary>
            /// Literal element name: takes the next table index, marks 0x3C plus 1 for a namespace
            /// and 2 for a prefix, then writes the prefix and namespace indexes and the local name
            /// index or text. Namespace and prefix must already be in the tables, for example
            /// through namespace attributes written before the name; otherwise IOException.
            /// </summary>
            protected void encodeLiteralElementQualifiedNameOnThirdBit(int localNameIndex, QualifiedName name)
            {
                name.index = _v.elementName.getNextIndex();
                name.namespaceUriIndex = -1;
                name.prefixIndex = -1;
                if (name.namespaceUri != null && name.namespaceUri != String.Empty)
                {
                    name.namespaceUriIndex = _v.namespaceUri.Get(name.namespaceUri);
                    if (name.namespaceUriIndex == -1)
                    {
                        throw new IOException(String.Format("namespace URI of local name not indexed: {0}", name.namespaceUri));
                    }

                    if (name.prefix != null && name.prefix != String.Empty)
                    {
                        name.prefixIndex = _v.prefix.Get(name.prefix);
                        if (name.prefixIndex == -1)
                        {
                            throw new IOException(String.Format("prefix of local name not indexed: {0}", name.prefix));
                        }
                    }
                }
                _b |= 0x3C;
                if (name.namespaceUriIndex >= 0)
                {
                    _b |= 0x01;
                    if (name.prefixIndex >= 0)
                    {
                        _b |= 0x02;
                    }
                }
                write(_b);
                if (name.namespaceUriIndex >= 0)
                {
                    if (name.prefixIndex >= 0)
                        encodeNonZeroIntegerOnSecondBitFirstBitOne(name.prefixIndex);
                    encodeNonZeroIntegerOnSecondBitFirstBitOne(name.namespaceUriIndex);
                }
                if (localNameIndex >= 0)
                    encodeNonZeroIntegerOnSecondBitFirstBitOne(localNameIndex);
                else
                    encodeNonEmptyOctetStringOnSecondBit(name.localName);
            }
            /// <summary>
            /// Attribute name on the second bit, same scheme as element names, with the local name
            /// indexed here.
            /// </summary>
            protected void encodeAttributeQualifiedNameOnSecondBit(string namespaceURI, string prefix, string localName)
            {
                QualifiedName q;
                int nameIndex = _v.localName.obtainIndex(localName);
                if (nameIndex != -1)
                {
                    q = _v.attributeName.obtainEntry(nameIndex, localName, namespaceURI, prefix, _v._qnamePool);
                    if (q.index >= 0)
                    {
                        encodeNonZeroIntegerOnSecondBitFirstBitZero(q.index);
                        return;
                    }
                }
                else
                {
                    q = _v.attributeName.addEntry(_v.localName.lastAssignedIndex, localName, namespaceURI, prefix, _v._qnamePool);
                }
                encodeLiteralAttributeQualifiedNameOnSecondBit(nameIndex, q);
            }
            /// <summary>
            /// Literal attribute name with header 0x78, plus 1 for a namespace and 2 for a prefix.
            /// The namespace must be indexed; for the xmlns namespace it returns false before
            /// writing anything, other namespaces throw.
            /// </summary>
            protected bool encodeLiteralAttributeQualifiedNameOnSecondBit(int localNameIndex, QualifiedName name)
            {
                name.namespaceUriIndex = -1;
                name.prefixIndex = -1;
                if (name.namespaceUri != null && name.namespaceUri != String.Empty)
                {
                    name.namespaceUriIndex = _v.namespaceUri.Get(name.namespaceUri);
                    if (name.namespaceUriIndex == -1)
                    {
                        if (name.namespaceUri == "http://www.w3.org/2000/xmlns/")
                            return false;
                        throw new IOException(String.Format("namespace URI of local name not indexed: {0}", name.namespaceUri));
                    }
                    else if (name.prefix != String.Empty && name.prefix != null)
                    {
                        name.prefixIndex = _v.prefix.Get(name.prefix);
                        if (name.prefixIndex == -1)
                        {
                            throw new IOException(String.Format("prefix of local name not indexed: {0}", name.prefix));
                        }
                    }
                }
                name.index = _v.attributeName.getNextIndex();
                _b = 0x78;
                if (name.namespaceUri != String.Empty && name.namespaceUri != null)
                {
                    _b |= 0x01;
                    if (name.prefix != null && name.prefix != String.Empty)
                    {
                        _b |= 0x02;
                    }
                }
                write(_b);
                if (name.namespaceUriIndex >= 0)
                {
                    if (name.prefixIndex >= 0)
                    {
                        encodeNonZeroIntegerOnSecondBitFirstBitOne(name.prefixIndex);
                    }
                    encodeNonZeroIntegerOnSecondBitFirstBitOne(name.namespaceUriIndex);
                }
                else if (name.namespaceUri != null && name.namespaceUri != String.Empty)
                {
                    encodeNonEmptyOctetStringOnSecondBit("xml");
                    encodeNonEmptyOctetStringOnSecondBit("http://www.w3.org/XML/1998/namespace");
                }
                if (localNameIndex >= 0)
                {
                    encodeNonZeroIntegerOnSecondBitFirstBitOne(localNameIndex);
                }
                else
                {
                    encodeNonEmptyOctetStringOnSecondBit(name.localName);
                }
                return true;
            }
            /// <summary>
            /// Empty strings are written as 0xFF. A new string added to the table uses 0x40 with
            /// the first-bit scheme bits and a literal; a known one writes its index with the 0x80
            /// form; addToTable false writes an unindexed literal.
            /// </summary>
            protected void encodeNonIdentifyingStringOnFirstBit(string s, StringIntMap map, bool addToTable)
            {
                if (s == null || s.Length == 0)
                {
                    write(0xFF);
                    return;
                }
                if (addToTable)
                {
                    int i = map.obtainIndex(s);
                    if (i == -1)
                    {
                        _b = 0x40 | _nonIdentifyingStringOnFirstBitCES;
                        encodeNonEmptyCharacterStringOnFifthBit(s);
                    }
                    else
                    {
                        encodeNonZeroIntegerOnSecondBitFirstBitOne(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnFirstBitCES;
                    encodeNonEmptyCharacterStringOnFifthBit(s);
                }
            }
            protected void encodeNonIdentifyingStringOnFirstBit(string s, CharArrayIntMap map, bool addToTable)
            {
                if (s == null || s.Length == 0)
                {
                    write(0xFF);
                    return;
                }
                int i;
                if (addToTable && TryGetIndex(s, map, out i))
                {
                    char[] ch = s.ToCharArray();
                    int length = s.Length;
                    if (i == -1)
                    {
                        _b = 0x40 | _nonIdentifyingStringOnFirstBitCES;
                        encodeNonEmptyCharacterStringOnFifthBit(ch, 0, length);
                    }
                    else
                    {
                        encodeNonZeroIntegerOnSecondBitFirstBitOne(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnFirstBitCES;
                    encodeNonEmptyCharacterStringOnFifthBit(s);
                }
            }
            /// <summary>
            /// Char-array form used for attribute values and comments; clone is passed to the table
            /// for new entries.
            /// </summary>
            protected void encodeNonIdentifyingStringOnFirstBit(char[] array, int start, int length, CharArrayIntMap map, bool addToTable, bool clone)
            {
                if (length == 0)
                {
                    write(0xFF);
                    return;
                }
                int i;
                if (addToTable && TryGetIndex(array, start, length, map, clone, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x40 | _nonIdentifyingStringOnFirstBitCES;
                        encodeNonEmptyCharacterStringOnFifthBit(array, start, length);
                    }
                    else
                    {
                        _b = 0x80;
                        encodeNonZeroIntegerOnSecondBitFirstBitOne(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnFirstBitCES;
                    encodeNonEmptyCharacterStringOnFifthBit(array, start, length);
                }
            }
            /// <summary>
            /// Typed attribute value. A custom algorithm encodes the object; built-in ids up to 9
            /// take their element count from the array type; CDATA is refused; ids 32 and up
            /// without an algorithm need a byte[]; ids 10 to 31 throw.
            /// </summary>
            protected void encodeNonIdentifyingStringOnFirstBit(EncodingAlgorithm ea, int id, object data)
            {
                if (ea != null)
                {
                    encodeAIIObjectAlgorithmData(id, data, ea);
                }
                else if (id <= 9)
                {
                    int length = 0;
                    switch (id)
                    {
                        case (int)EncodingAlgorithmIdentifier.HexadecimalAlgorithm:
                            length = ((byte[])data).Length;
                            break;
                        case (int)EncodingAlgorithmIdentifier.Base64:
                            length = ((byte[])data).Length;
                            break;
                        case (int)EncodingAlgorithmIdentifier.ShortArray:
                            length = ((short[])data).Length;
                            break;
                        case (int)EncodingAlgorithmIdentifier.IntArray:
                            length = ((int[])data).Length;
                            break;
                        case (int)EncodingAlgorithmIdentifier.LongArray:
                            length = ((long[])data).Length;
                            break;
                        case (int)EncodingAlgorithmIdentifier.BooleanArray:
                            length = ((bool[])data).Length;
                            break;
                        case (int)EncodingAlgorithmIdentifier.FloatArray:
                            length = ((float[])data).Length;
                            break;
                        case (int)EncodingAlgorithmIdentifier.DoubleArray:
                            length = ((double[])data).Length;
                            break;
                        case (int)EncodingAlgorithmIdentifier.UuidAlgorithm:
                            length = ((ulong[])data).Length;
                            break;
                        case (int)EncodingAlgorithmIdentifier.CdataAlgorithm:
                            throw new NotSupportedException("CDATA");
                        default:
                            throw new EncodingAlgorithmException(
                                String.Format("Unsupported built-in encoding algorithm: {0}", id));
                    }
                    encodeAIIBuiltInAlgorithmData(id, data, 0, length);
                }
                else if (id >= 32)
                {
                    if (data is byte[])
                    {
                        byte[] b = (byte[])data;
                        encodeAIIOctetAlgorithmData(id, b, 0, b.Length);
                    }
                    else
                    {
                        throw new EncodingAlgorithmException("Null encoding algorithm URI present with data that is not byte[]");
                    }
                }
                else
                {
                    throw new EncodingAlgorithmException("Encoding algorithm identifiers 10 up to and including 31 are reserved for future use");
                }
            }
            /// <summary>
            /// Attribute algorithm header 0x30 plus the id's high nibble, with the low nibble moved
            /// into _b for the length: id 33 (0x21) gives 0x32 and _b 0x10.
            /// </summary>
            void encodeAIIOctetAlgorithmData(int id, byte[] d, int start, int length)
            {
                write(0x30 | ((id & 0xF0) >> 4));
                _b = (id & 0x0F) << 4;
                encodeNonZeroOctetStringLengthOnFifthBit(length);
                write(d, start, length);
            }
            /// <summary>
            /// The algorithm writes into _encodingBuffer through _encodingBufferOutputStream first,
            /// so the octet count is known before the length is encoded.
            /// </summary>
            void encodeAIIObjectAlgorithmData(int id, object data, EncodingAlgorithm ea)
            {
                write(0x30 | ((id & 0xF0) >> 4));
                _b = (id & 0x0F) << 4;
                /*
                 * Write the octets to the buffer then look at the length
                 * and thencopy to the contiguous stream.
                 */
                _encodingBufferOutputStream.Reset();
                ea.EncodeToStream(data, _encodingBufferOutputStream);
                encodeNonZeroOctetStringLengthOnFifthBit(_encodingBufferIndex);
                write(this._encodingBuffer, 0, _encodingBufferIndex);
            }
            /// <summary>
            /// Built-in arrays are sized from the element count, then encoded straight into the
            /// octet buffer after ensureSize.
            /// </summary>
            void encodeAIIBuiltInAlgorithmData(int id, object o, int start, int length)
            {
                write(0x30 | ((id & 0xF0) >> 4));
                _b = (id & 0x0F) << 4;
                int octetLength = BuiltInEncodingAlgorithmFactory.table[id].GetOctetLengthFromPrimitiveLength(length);
                encodeNonZeroOctetStringLengthOnFifthBit(octetLength);
                ensureSize(octetLength);
                BuiltInEncodingAlgorithmFactory.table[id].EncodeArrayToBytes(o, start, length, _octetBuffer, _octetBufferIndex);
                _octetBufferIndex += octetLength;
            }
            void encodeNonIdentifyingStringOnThirdBit(char[] array, int start, int length, CharArrayIntMap map, bool addToTable, bool clone)
            {
                int i;
                if (addToTable && TryGetIndex(array, start, length, map, clone, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x10 | _nonIdentifyingStringOnThirdBitCES;
                        encodeNonEmptyCharacterStringOnSeventhBit(array, start, length);
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnThirdBitCES;
                    encodeNonEmptyCharacterStringOnSeventhBit(array, start, length);
                }
            }
            /// <summary>
            /// ANSI text: one octet per char, low 8 bits only, with the usual indexing headers.
            /// </summary>
            protected void encodeAnsiString(string value,bool addToTable)
            {
                int i;
                if (addToTable && TryGetIndex(value, _v.characterContentChunk, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x10 | _nonIdentifyingStringOnThirdBitCES;
                        encodeNonEmptyAnsiStringOnSeventhBit(value);
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnThirdBitCES;
                    encodeNonEmptyAnsiStringOnSeventhBit(value);
                }
            }
            protected void encodeAnsiString(char[] ch, int offset, int length, bool addToTable, bool clone)
            {
                int i;
                if (addToTable && TryGetIndex(ch, offset, length, _v.characterContentChunk, clone, out i))
                {
                    if (i == -1)
                    {
                        _b = 0x10 | _nonIdentifyingStringOnThirdBitCES;
                        encodeNonEmptyAnsiStringOnSeventhBit(ch, offset, length);
                    }
                    else
                    {
                        _b = 0xA0;
                        encodeNonZeroIntegerOnFourthBit(i);
                    }
                }
                else
                {
                    _b = _nonIdentifyingStringOnThirdBitCES;
                    encodeNonEmptyAnsiStringOnSeventhBit(ch, offset, length);
                }
            }
            /// <summary>
            /// Number text is encoded where it will end up: values from -9 to 99 have at most two
            /// chars and a one-octet length, so the digits start at index + 1; other values have at
            /// least three chars and a two-octet length, so they start at index + 2.
            /// </summary>
            void encodeAsAnsiStringOnSeventhBit(int value)
            {
                int chars = 64;
                ensureSize(chars);
                if (value > -10 && value < CHARACTER_CONTENT_CHUNK_SIZE_CONSTRAINT)
                {
                    chars = Converter.ToBytes(value, _octetBuffer, _octetBufferIndex + 1);
                }
                else
                {
                    chars = Converter.ToBytes(value, _octetBuffer, _octetBufferIndex + 2);
                }
                encodeNonZeroOctetStringLengthOnSenventhBit(chars);
                _octetBufferIndex += chars;
            }
            /// <summary>
            /// Long form of the same rule; the longest value, the minimum, is 20 chars, within the
            /// 64 reserved.
            /// </summary>
            void encodeAsAnsiStringOnSeventhBit(long value)
            {
                int chars = 64;
                ensureSize(chars);
                if (value > -10L && value < 100L)
                {
                    chars = Converter.ToBytes(value, _octetBuffer, _octetBufferIndex + 1);
                }
                else
                {
                    chars = Converter.ToBytes(value, _octetBuffer, _octetBufferIndex + 2);
                }
                encodeNonZeroOctetStringLengthOnSenventhBit(chars);
                _octetBufferIndex += chars;
            }
            /// <summary>
            /// Date-time text is taken to be at least three chars, so it always starts at index +
            /// 2.
            /// </summary>
            void encodeAsAnsiStringOnSeventhBit( System.DateTime value)
            {
                int chars = 64;
                ensureSize(chars);
                chars = Converter.ToBytes(value, _octetBuffer, _octetBufferIndex + 2);
                encodeNonZeroOctetStringLengthOnSenventhBit(chars);
                _octetBufferIndex += chars;
            }

            /// <summary>
            /// The length goes first; the chars follow one octet each, low 8 bits only.
            /// </summary>
            void encodeNonEmptyAnsiStringOnSeventhBit(string s)
            {
                int length = s.Length;
                encodeNonZeroOctetStringLengthOnSenventhBit(length);
                ensureSize(length);
                for (int i = 0; i < length; i++)
                {
                    int ch = s[i];
                    _octetBuffer[_octetBufferIndex++] = (byte)(ch & 0xFF);
                }
            }
            void encodeNonEmptyAnsiStringOnSeventhBit(char[] ch, int offset, int length)
            {
                encodeNonZeroOctetStringLengthOnSenventhBit(length);
                ensureSize(length);
                int end = offset + length;
                for (int i = offset; i < end; i++)
                {
                    int s = ch[i];
                    _octetBuffer[_octetBufferIndex++] = (byte)(s & 0xFF);
                }
            }
            /// <summary>
            /// Content algorithm header 0x8C plus the id's top two bits, with its low six bits
            /// shifted into _b for the length.
            /// </summary>
            protected void encodeCIIOctetAlgorithmData(int id, byte[] d, int start, int length)
            {
                write(0x8C | ((id & 0xC0) >> 6));
                _b = (id & 0x3F) << 2;
                encodeNonZeroOctetStringLengthOnSenventhBit(length);
                write(d, start, length);
            }
            void encodeCIIObjectAlgorithmData(string URI, int id, object data, EncodingAlgorithm ea)
            {
                write(0x8C | ((id & 0xC0) >> 6));
                _b = (id & 0x3F) << 2;
                /*
                 * Write the octets to the buffer then look at the length
                 * and thencopy to the contiguous stream.
                 */
                _encodingBufferOutputStream.Reset();
                ea.EncodeToStream(data, _encodingBufferOutputStream);
                encodeNonZeroOctetStringLengthOnSenventhBit(_encodingBufferIndex);
                write(this._encodingBuffer, 0, _encodingBufferIndex);
            }
            /// <summary>
            /// Fixed-size typed content: 0x8C, then _b = 0x0C (id 3 &lt;&lt; 2) combined with the
            /// length; length 4 gives 0x0E then 0x01, followed by the four data octets.
            /// </summary>
            protected void encodeInt(int value)
            {
                write(0x8C);
                _b = 0x0C;
                encodeNonZeroOctetStringLengthOnSenventhBit(4);
                ensureSize(4);
                BuiltInEncodingAlgorithmFactory.intEncodingAlgorithm.encode(value, _octetBuffer, _octetBufferIndex);
                _octetBufferIndex += 4;
            }
            /// <summary>
            /// Short: id 2, and length 2 gives the single octet 0x09 (0x08 | 1).
            /// </summary>
            protected void encodeShort(short value)
            {
                write(0x8C);
                _b = 0x08;
                encodeNonZeroOctetStringLengthOnSenventhBit(2);
                ensureSize(2);
                BuiltInEncodingAlgorithmFactory.shortEncodingAlgorithm.encode(value, _octetBuffer, _octetBufferIndex);
                _octetBufferIndex += 2;
            }
            /// <summary>
            /// Long: id 4, and length 8 gives 0x12, 0x05.
            /// </summary>
            protected void encodeLong(long value)
            {
                write(0x8C);
                _b = 0x10;
                encodeNonZeroOctetStringLengthOnSenventhBit(8);
                ensureSize(8);
                BuiltInEncodingAlgorithmFactory.longEncodingAlgorithm.encode(value, _octetBuffer, _octetBufferIndex);
                _octetBufferIndex += 8;
            }
            /// <summary>
            /// Boolean: id 5 (0x14 &gt;&gt; 2), and length 1 gives 0x14.
            /// </summary>
            protected void encodeBool(bool value)
            {
                write(0x8C);
                _b = 0x14;
                encodeNonZeroOctetStringLengthOnSenventhBit(1);
                ensureSize(1);
                BuiltInEncodingAlgorithmFactory.booleanEncodingAlgorithm.encode(value, _octetBuffer, _octetBufferIndex);
                _octetBufferIndex++;
            }
            /// <summary>
            /// Float: id 6, and length 4 gives 0x1A, 0x01.
            /// </summary>
            protected void encodeFloat(float value)
            {
                write(0x8C);
                _b = 0x18;
                encodeNonZeroOctetStringLengthOnSenventhBit(4);
                ensureSize(4);
                BuiltInEncodingAlgorithmFactory.floatEncodingAlgorithm.encode(value, _octetBuffer, _octetBufferIndex);
                _octetBufferIndex += 4;
            }
            /// <summary>
            /// Double: id 7, and length 8 gives 0x1E, 0x05.
            /// </summary>
            protected void encodeDouble(double value)
            {
                write(0x8C);
                _b = 0x1C;
                encodeNonZeroOctetStringLengthOnSenventhBit(8);
                ensureSize(8);
                BuiltInEncodingAlgorithmFactory.doubleEncodingAlgorithm.encode(value, _octetBuffer, _octetBufferIndex);
                _octetBufferIndex += 8;
            }
            /// <summary>
            /// Looks up a registered algorithm by URI; its id is the table index plus 32, and an
            /// unknown URI throws.
            /// </summary>
            protected void encodeCIIEncodingAlgorithmData<T>(string uri, T value)
            {
                int id = _v.encodingAlgorithm.Get(uri);
                if (id == -1)
                    throw new EncodingAlgorithmException("Encoding algorithm URI '" + uri + "'" +
                        " not a member of the encoding algorithm table");
                id = id + 32;
                EncodingAlgorithm ea = _registeredEncodingAlgorithms[uri];
                encodeCIIEncodingAlgorithmData<T>(id, value, ea);
            }
            /// <summary>
            /// EstimateOctetLength must equal what EncodeToBytes writes, since the length is
            /// written first and the index advances by it.
            /// </summary>
            protected void encodeCIIEncodingAlgorithmData<T>(int id, T value, EncodingAlgorithm ea)
            {
                write(0x8C | ((id & 0xC0) >> 6));
                _b = (id & 0x3F) << 2;
                int length = ea.EstimateOctetLength(value);
                encodeNonZeroOctetStringLengthOnSenventhBit(length);
                ensureSize(length);
                ea.EncodeToBytes(value, _octetBuffer, _octetBufferIndex, length);
                _octetBufferIndex += length;
            }
            /// <summary>
            /// Used for the array chunks of writeBuiltInAlgorithmData.
            /// </summary>
            protected void encodeCIIBuiltInAlgorithmData(int id, object o, int start, int length)
            {
                write(0x8C | ((id & 0xC0) >> 6));
                _b = (id & 0x3F) << 2;
                int octetLength = BuiltInEncodingAlgorithmFactory.table[id].GetOctetLengthFromPrimitiveLength(length);
                encodeNonZeroOctetStringLengthOnSenventhBit(octetLength);
                ensureSize(octetLength);
                BuiltInEncodingAlgorithmFactory.table[id].EncodeArrayToBytes(o, start, length, _octetBuffer, _octetBufferIndex);
                _octetBufferIndex += octetLength;
            }
            /// <summary>
            /// CDATA as algorithm id 9 (0x24 = 9 &lt;&lt; 2); the text is UTF-8 encoded into
            /// _encodingBuffer first.
            /// </summary>
            protected void encodeCIIBuiltInAlgorithmDataAsCDATA(char[] c, int start, int length)
            {
                write(0x8C);
                _b = 0x24;
                length = encodeUTF8String(c, start, length);
                encodeNonZeroOctetStringLengthOnSenventhBit(length);
                write(_encodingBuffer, 0, length);
            }
            /// <summary>
            /// Identifying string: its index when known, else a literal that is added.
            /// </summary>
            void encodeIdentifyingNonEmptyStringOnFirstBit(string s, StringIntMap map)
            {
                int i = map.obtainIndex(s);
                if (i == -1)
                {
                    encodeNonEmptyOctetStringOnSecondBit(s);
                }
                else
                {
                    encodeNonZeroIntegerOnSecondBitFirstBitOne(i);
                }
            }
            void encodeNonEmptyOctetStringOnSecondBit(string s)
            {
                int length = encodeUTF8String(s);
                encodeNonZeroOctetStringLengthOnSecondBit(length);
                write(_encodingBuffer, 0, length);
            }
            /// <summary>
            /// Length on the second bit: 1 to 64 as length - 1 in one octet; 65 to 320 as 0x40 then
            /// length - 65, so 100 gives 0x40, 0x23; longer as 0x60 and four octets of length -
            /// 321.
            /// </summary>
            void encodeNonZeroOctetStringLengthOnSecondBit(int length)
            {
                if (length < 65)
                {
                    write(length - 1);
                }
                else if (length < 321)
                {
                    write(0x40);
                    write(length - 65);
                }
                else
                {
                    write(0x60);
                    length -= 321;
                    write((length >> 24) & 0xFF);
                    write((length >> 16) & 0xFF);
                    write((length >> 8) & 0xFF);
                    write(length & 0xFF);
                }
            }
            protected void encodeNonEmptyCharacterStringOnFifthBit(string s)
            {
                int length = encodeUTF8String(s);
                encodeNonZeroOctetStringLengthOnFifthBit(length);
                write(_encodingBuffer, 0, length);
            }
            void encodeNonEmptyCharacterStringOnFifthBit(char[] array, int start, int length)
            {
                length = encodeUTF8String(array, start, length);
                encodeNonZeroOctetStringLengthOnFifthBit(length);
                write(_encodingBuffer, 0, length);
            }
            /// <summary>
            /// Length on the fifth bit, ORed into _b: 1 to 8 as length - 1; 9 to 264 as 0x08 then
            /// length - 9, so 20 gives _b | 0x08, 0x0B; longer as 0x0C and four octets of length -
            /// 265.
            /// </summary>
            void encodeNonZeroOctetStringLengthOnFifthBit(int length)
            {
                if (length < 9)
                {
                    write(_b | (length - 1));
                }
                else if (length < 265)
                {
                    write(_b | 0x08);
                    write(length - 9);
                }
                else
                {
                    write(_b | 0x0C);
                    length -= 265;
                    write((length >> 24) & 0xFF);
                    write((length >> 16) & 0xFF);
                    write((length >> 8) & 0xFF);
                    write(length & 0xFF);
                }
            }
            /// <summary>
            /// Strings of 3 to 84 chars are encoded straight into the octet buffer at index + 2:
            /// each char gives one to three UTF-8 octets, so the length is 3 to 252, takes exactly
            /// two length octets and fits the 261 reserved. Other lengths go through
            /// _encodingBuffer.
            /// </summary>
            void encodeNonEmptyCharacterStringOnSeventhBit(string s)
            {
                int length = s.Length;
                if (length > 2 && length < CHARACTER_CONTENT_CHUNK_SIZE_CONSTRAINT - 15)
                {
                    ensureSize(261);
                    length = encodeUTF8String(s, _octetBuffer, _octetBufferIndex + 2);
                    encodeNonZeroOctetStringLengthOnSenventhBit(length);
                    _octetBufferIndex += length;
                }
                else
                {
                    length = encodeUTF8String(s);
                    encodeNonZeroOctetStringLengthOnSenventhBit(length);
                    write(_encodingBuffer, 0, length);
                }
            }
            void encodeNonEmptyCharacterStringOnSeventhBit(char[] array, int start, int length)
            {
                length = encodeUTF8String(array, start, length);
                encodeNonZeroOctetStringLengthOnSenventhBit(length);
                write(_encodingBuffer, 0, length);
            }
            /// <summary>
            /// Four-bit alphabet text: two chars per octet, odd counts round up, so 5 chars take 3
            /// octets. _b is cleared after the length so the packed data starts fresh.
            /// </summary>
            void encodeNonEmpyFourBitCharacterStringOnSeventhBit(int id, char[] ch, int start, int length)
            {
                int octectLength = length / 2;
                int octectLengthR = length % 2;
                int memOctetLength = octectLength + octectLengthR;
                encodeNonZeroOctetStringLengthOnSenventhBit(memOctetLength);
                ensureSize(memOctetLength);
                resetBits();
                _octetBufferIndex += BuiltInAlphabetHelper.Encode(id, ch, start, length, _octetBuffer, _octetBufferIndex);
            }
            void encodeNonEmpyFourBitCharacterStringOnSeventhBit(int id, byte[] bytes, int start, int length)
            {
                int octectLength = length / 2;
                int octectLengthR = length % 2;
                int memOctetLength = octectLength + octectLengthR;
                encodeNonZeroOctetStringLengthOnSenventhBit(memOctetLength);
                ensureSize(memOctetLength);
                resetBits();
                _octetBufferIndex += BuiltInAlphabetHelper.Encode(id, bytes, start, length, _octetBuffer, _octetBufferIndex);
            }
            void encodeNonEmpyFourBitCharacterStringOnSeventhBit(int id, string s)
            {
                int length = s.Length;
                int octectLength = length / 2;
                int octectLengthR = length % 2;
                int memOctetLength = octectLength + octectLengthR;
                encodeNonZeroOctetStringLengthOnSenventhBit(memOctetLength);
                ensureSize(octectLength + octectLengthR);
                resetBits();
                _octetBufferIndex += BuiltInAlphabetHelper.Encode(id, s, _octetBuffer, _octetBufferIndex);
            }
            void encodeNonEmpyFourBitCharacterStringOnFifthBit(int id, char[] ch, int start, int length)
            {
                int octectLength = length / 2;
                int octectLengthR = length % 2;
                int memOctetLength = octectLength + octectLengthR;
                encodeNonZeroOctetStringLengthOnFifthBit(memOctetLength);
                ensureSize(octectLength + octectLengthR);
                resetBits();
                _octetBufferIndex += BuiltInAlphabetHelper.Encode(id, ch, start, length, _octetBuffer, _octetBufferIndex);
            }
            void resetBits() { _b = 0x00; }
            /// <summary>
            /// Length on the seventh bit: 1 or 2 as length - 1; 3 to 258 as 0x02 then length - 3;
            /// longer as 0x03 and four octets of length - 259.
            /// </summary>
            void encodeNonZeroOctetStringLengthOnSenventhBit(int length)
            {
                if (length < 3)
                {
                    write(_b | length - 1);
                }
                else if (length < 3 + 256)
                {
                    write(_b | 0x02);
                    write(length - 3);
                }
                else
                {
                    write(_b | 0x03);
                    length -= 3 + 256;
                    write((length >> 24) & 0xFF);
                    write((length >> 16) & 0xFF);
                    write((length >> 8) & 0xFF);
                    write(length & 0xFF);
                }
            }
            /// <summary>
            /// Index with the first bit set: 0 to 63 as 0x80 | i; 64 to 8255 as 0xC0 plus two
            /// octets of i - 64, so 100 gives 0xC0, 0x24; larger as 0xE0 plus three octets of i -
            /// 8256.
            /// </summary>
            void encodeNonZeroIntegerOnSecondBitFirstBitOne(int i)
            {
                if (i < 64)
                {
                    write(0x80 | i);
                }
                else if (i < 8256)
                {
                    i -= 64;
                    _b = 0xC0 | (i >> 8);
                    write(_b);
                    write(i & 0xFF);
                }
                else
                {
                    i -= 8256;
                    _b = 0xE0 | (i >> 16);
                    write(_b);
                    write((i >> 8) & 0xFF);
                    write(i & 0xFF);
                }
            }
            /// <summary>
            /// Same ranges with the first bit clear: 0x00, 0x40 and 0x60 prefixes.
            /// </summary>
            void encodeNonZeroIntegerOnSecondBitFirstBitZero(int i)
            {
                if (i < 64)
                {
                    write(i);
                }
                else if (i < 8256)
                {
                    i -= 64;
                    _b = 0x40 | (i >> 8);
                    write(_b);
                    write(i & 0xFF);
                }
                else
                {
                    i -= 8256;
                    _b = 0x60 | (i >> 16);
                    write(_b);
                    write((i >> 8) & 0xFF);
                    write(i & 0xFF);
                }
            }
            /// <summary>
            /// Index on the third bit, ORed into _b: below 32 in one octet; 32 to 2079 with 0x20
            /// and i - 32 over two octets, so 40 gives _b | 0x20, 0x08; up to 526367 with 0x28 over
            /// three octets; beyond with 0x30 and three more octets.
            /// </summary>
            void encodeNonZeroIntegerOnThirdBit(int i)
            {
                if (i < 32)
                {
                    write(_b | (i));
                }
                else if (i < 2080)
                {
                    i -= 32;
                    _b |= 0x20 | (i >> 8);
                    write(_b);
                    write(i & 0xFF);
                }
                else if (i < 526368)
                {
                    i -= 2080;
                    _b |= 0x28 | (i >> 16);
                    write(_b);
                    write((i >> 8) & 0xFF);
                    write(i & 0xFF);
                }
                else
                {
                    i -= 526368;
                    _b |= 0x30;
                    write(_b);
                    write(i >> 16);
                    write((i >> 8) & 0xFF);
                    write(i & 0xFF);
                }
            }
            /// <summary>
            /// Index on the fourth bit: below 16 in one octet; 16 to 1039 with 0x10 over two
            /// octets, so index 20 after header 0xA0 gives 0xB0, 0x04; up to 263183 with 0x14 over
            /// three octets; beyond with 0x18 and three more octets.
            /// </summary>
            void encodeNonZeroIntegerOnFourthBit(int i)
            {
                if (i < 16)
                {
                    write(_b | (i));
                }
                else if (i < 1040)
                {
                    i -= 16;
                    _b |= 0x10 | (i >> 8);
                    write(_b);
                    write(i & 0xFF);
                }
                else if (i < 263184)
                {
                    i -= 1040;
                    _b |= 0x14 | (i >> 16);
                    write(_b);
                    write((i >> 8) & 0xFF);
                    write(i & 0xFF);
                }
                else
                {
                    i -= 263184;
                    _b |= 0x18;
                    write(_b);
                    write(i >> 16);
                    write((i >> 8) & 0xFF);
                    write(i & 0xFF);
                }
            }
            /// <summary>
            /// Table-driven length and integer forms: the constants give the range bounds and
            /// marker bits.
            /// </summary>
            void encodeNonEmptyUTF8StringAsOctetString(int b, string s, int[] constants)
            {
                char[] ca = s.ToCharArray();
                encodeNonEmptyUTF8StringAsOctetString(b, ca, 0, ca.Length, constants);
            }
            void encodeNonEmptyUTF8StringAsOctetString(int b, char[] ch, int start, int length, int[] constants)
            {
                length = encodeUTF8String(ch, start, length);
                encodeNonZeroOctetStringLength(b, length, constants);
                write(_encodingBuffer, 0, length);
            }
            void encodeNonZeroOctetStringLength(int b, int length, int[] constants)
            {
                if (length < constants[0])
                {
                    write(b | (length - 1));
                }
                else if (length < constants[1])
                {
                    write(b | constants[2]);
                    write(length - constants[0]);
                }
                else
                {
                    write(b | constants[3]);
                    length -= constants[1];
                    write((length >> 24) & 0xFF);
                    write((length >> 16) & 0xFF);
                    write((length >> 8) & 0xFF);
                    write(length & 0xFF);
                }
            }
            /// <summary>
            /// Integers of 1048576 or more throw IOException.
            /// </summary>
            void encodeNonZeroInteger(int b, int i, int[] constants)
            {
                if (i < constants[0])
                {
                    write(b | (i));
                }
                else if (i < constants[1])
                {
                    i -= constants[0];
                    write(b | constants[3] | (i >> 8));
                    write(i & 0xFF);
                }
                else if (i < constants[2])
                {
                    i -= constants[1];
                    write(b | constants[4] | (i >> 16));
                    write((i >> 8) & 0xFF);
                    write(i & 0xFF);
                }
                else if (i < 1048576)
                {
                    i -= constants[2];
                    write(b | constants[5]);
                    write(i >> 16);
                    write((i >> 8) & 0xFF);
                    write(i & 0xFF);
                }
                else
                {
                    throw new IOException(String.Format("Integer > {0}", 1048576));
                }
            }
            /// <summary>
            /// Sizes _encodingBuffer for 4 octets per char and encodes into it from position 0.
            /// </summary>
            int encodeUTF8String(string s)
            {
                ensureEncodingBufferSizeForUtf8String(s.Length);
                return encodeUTF8String(s, _encodingBuffer, 0);
            }
            /// <summary>
            /// ASCII chars are copied one per octet; at the first other char the rest of the string
            /// goes to Encoding.UTF8 and the loop stops. "aé" gives 'a' plus two octets for 'é', 3
            /// in all.
            /// </summary>
            int encodeUTF8String(string s, byte[] bytes, int byteIndex)
            {
                int bi = byteIndex;
                int length = s.Length;
                int c;
                for (int i = 0; i < length; ++i)
                {
                    c = s[i];
                    if (c < 128)
                        bytes[bi++] = (byte)c;
                    else
                    {
                        bi += System.Text.Encoding.UTF8.GetBytes(s, i, length - i, bytes, bi);
                        break;
                    }
                }
                return bi - byteIndex;
            }
            int encodeUTF8String(char[] ch, int start, int length)
            {
                return safeEncodeUTF8String(ch, start, length);
            }

            /// <summary>
            /// Char-array form with the same ASCII fast path, always into _encodingBuffer.
            /// </summary>
            int safeEncodeUTF8String(char[] ch, int start, int length)
            {
                ensureEncodingBufferSizeForUtf8String(length);
                int index = 0;
                int end = start + length;
                int c;

                while (start != end)
                {
                    c = ch[start++];
                    if (c < 128)
                        _encodingBuffer[index++] = (byte)c;
                    else
                    {
                        --start;
                        index += System.Text.Encoding.UTF8.GetBytes(ch, start, end - start, _encodingBuffer, index);
                        start = end;
                    }
                }

                return index;
            }

            /// <summary>
            /// Strings shorter than _charBuffer are copied into it instead of allocating a new
            /// array.
            /// </summary>
            int encodeUtf16String(string s)
            {
                int length = s.Length;
                if (length < _charBuffer.Length)
                {
                    s.CopyTo(0, _charBuffer, 0, length);
                    return encodeUtf16String(_charBuffer, 0, length);
                }
                char[] ch = s.ToCharArray();
                return encodeUtf16String(ch, 0, length);
            }

            protected void writeOctet(int i)
            {
                write(i);
            }
            /// <summary>
            /// When the buffer is full the whole buffer is written to _s and the octet becomes the
            /// first of the emptied buffer.
            /// </summary>
            void write(int i)
            {
                if (_octetBufferIndex < _octetBuffer.Length)
                {
                    _octetBuffer[_octetBufferIndex++] = (byte)i;
                }
                else
                {
                    _s.Write(_octetBuffer, 0, _octetBuffer.Length);
                    _octetBufferIndex = 1;
                    _octetBuffer[0] = (byte)i;
                }
            }

            /// <summary>
            /// Data that would fill the buffer exactly or overflow it is not copied: buffered
            /// octets are written, then the data itself, and the index restarts at 0.
            /// </summary>
            void write(byte[] b, int start, int length)
            {
                int newIndex = _octetBufferIndex + length;
                if (newIndex < _octetBuffer.Length)
                {
                    Buffer.BlockCopy(b, start, _octetBuffer, _octetBufferIndex, length);
                    _octetBufferIndex = newIndex;
                }
                else
                {
                    if (_octetBufferIndex > 0)
                        _s.Write(_octetBuffer, 0, _octetBufferIndex);
                    _s.Write(b, start, length);
                    _octetBufferIndex = 0;
                }
            }
            /// <summary>
            /// Makes length contiguous free octets available for in-place encoding: flushes when
            /// the request is smaller than the buffer, otherwise grows it to twice index + length.
            /// Index 4000 with 200 wanted flushes; index 100 with 5000 wanted grows to 10200.
            /// </summary>
            void ensureSize(int length)
            {
                if (_octetBufferIndex + length > _octetBuffer.Length)
                {
                    if (length < _octetBuffer.Length)
                    {
                        flushBuffer();
                    }
                    else
                    {
                        resize((_octetBufferIndex + length) * 2);
                    }
                }
            }
            /// <summary>
            /// Keeps the octets already buffered.
            /// </summary>
            void resize(int length)
            {
                byte[] q = new byte[length];
                if (_octetBufferIndex > 0)
                {
                    Array.Copy(_octetBuffer, 0, q, 0, _octetBufferIndex);
                }
                _octetBuffer = q;
            }
            void flushBuffer()
            {
                if (_octetBufferIndex > 0)
                {
                    _s.Write(_octetBuffer, 0, _octetBufferIndex);
                    _octetBufferIndex = 0;
                }
            }
            /// <summary>
            /// Empties the octet buffer and flushes _s.
            /// </summary>
            internal void flush()
            {
                flushBuffer();
                _s.Flush();
            }

            /// <summary>
            /// Replaces the buffer without copying its contents.
            /// </summary>
            protected void ensureEncodingBufferSize(int length)
            {
                if (_encodingBuffer.Length < length)
                {
                    _encodingBuffer = new byte[length];
                }
            }
            /// <summary>
            /// A new buffer is allocated without copying, so callers encode from position 0 after
            /// this call.
            /// </summary>
            void ensureEncodingBufferSizeForUtf8String(int length)
            {
                // The worse case is a four times - Len is chars, not bytes
                int len = length * 4;
                if (_encodingBuffer.Length < len)
                {
                    _encodingBuffer = new byte[len];
                }
            }
            void ensureEncodingBufferSizeForUtf16String(int length)
            {
                int len = length * 2;
                if (_encodingBuffer.Length < len)
                {
                    _encodingBuffer = new byte[len];
                }
            }
            /// <summary>
            /// Each char as two octets, high byte first.
            /// </summary>
            int encodeUtf16String(char[] ch, int start, int length)
            {
                int index = 0;
                ensureEncodingBufferSizeForUtf16String(length);
                int end = start + length;
                for (int i = start; i < end; i++)
                {
                    int c = ch[i];
                    _encodingBuffer[index++] = (byte)(c >> 8);
                    _encodingBuffer[index++] = (byte)(c & 0xFF);
                }
                return index;
            }
            /// <summary>
            /// Text before the first colon, or empty when there is none: "a:b" gives "a".
            /// </summary>
            public static string getPrefixFromQualifiedName(string qName)
            {
                int index = qName.IndexOf(':');
                string prefix = String.Empty;

                if (index != -1)
                {
                    prefix = qName.Substring(0, index);
                }
                return prefix;
            }
            /// <summary>
            /// Write-only stream over the enclosing encoder's _encodingBuffer: writes append at
            /// _encodingBufferIndex and grow the buffer by doubling; Length reports the index;
            /// reading, seeking and Position throw.
            /// </summary>
            protected sealed class EncodingBufferOutputStream : Stream
            {
                public override bool CanRead
                {
                    get { return false; }
                }

                public override bool CanWrite
                {
                    get { return true; }
                }

                public override bool CanSeek
                {
                    get { return false; }
                }

                public override int Read(byte[] buffer, int offset, int count)
                {
                    throw new NotSupportedException();
                }

                

                public override void Close()
                {
                    base.Close();
                }

                public override long Length
                {
                    get { return Enclosing_Instance._encodingBufferIndex; }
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

                public override long Seek(long offset, SeekOrigin origin)
                {
                    throw new NotSupportedException();
                }

                private Encoder enclosingInstance;


                public EncodingBufferOutputStream(Encoder enclosingInstance)
                {
                    InitBlock(enclosingInstance);
                }

                private void InitBlock(Encoder enclosingInstance)
                {
                    this.enclosingInstance = enclosingInstance;
                }

                public Encoder Enclosing_Instance
                {
                    get
                    {
                        return enclosingInstance;
                    }
                }

                /// <summary>
                /// Grows to twice the current size when full.
                /// </summary>
                public void WriteByte(int b)
                {
                    if ( Enclosing_Instance._encodingBufferIndex < Enclosing_Instance._encodingBuffer.Length )
                        Enclosing_Instance._encodingBuffer[Enclosing_Instance._encodingBufferIndex++] = (byte)b;
                    else
                    {
                        byte[] buffer = new byte[Math.Max(Enclosing_Instance._encodingBuffer.Length << 1, Enclosing_Instance._encodingBufferIndex)];
                        Buffer.BlockCopy(Enclosing_Instance._encodingBuffer, 0, buffer, 0, Enclosing_Instance._encodingBufferIndex);
                        Enclosing_Instance._encodingBuffer = buffer;
                        Enclosing_Instance._encodingBuffer[Enclosing_Instance._encodingBufferIndex++] = (byte)b;
                    }
                }
                public override void WriteByte(byte b)
                {
                    WriteByte((int)b);
                }

                /// <summary>
                /// Offsets and lengths outside b throw IndexOutOfRangeException; the buffer grows
                /// to the larger of double its size and the needed length.
                /// </summary>
                public override void Write( byte[] b, int off, int len )
                {
                    if ( ( off < 0 ) || ( off > b.Length ) || ( len < 0 ) || ( ( off + len ) > b.Length ) || ( ( off + len ) < 0 ) )
                    {
                        throw new IndexOutOfRangeException();
                    }
                    if ( len == 0 )
                    {
                        return;
                    }
                    int newLen = Enclosing_Instance._encodingBufferIndex + len;


                    if ( newLen > Enclosing_Instance._encodingBuffer.Length )
                    {
                        byte[] buffer = new byte[Math.Max(Enclosing_Instance._encodingBuffer.Length << 1,newLen)];
                        Buffer.BlockCopy(Enclosing_Instance._encodingBuffer, 0, buffer, 0, Enclosing_Instance._encodingBufferIndex);
                        Enclosing_Instance._encodingBuffer = buffer;
                    }
                    Buffer.BlockCopy(b, off, Enclosing_Instance._encodingBuffer, Enclosing_Instance._encodingBufferIndex, len);
                    Enclosing_Instance._encodingBufferIndex = newLen;
                }

                /// <summary>
                /// Sets the write position back to 0 before each algorithm encoding.
                /// </summary>
                public void Reset()
                {
                    Enclosing_Instance._encodingBufferIndex = 0;
                }
            }
        }

        /// <summary>
        /// Mutable struct held in a field: key/value pairs sit in one flat array, and each
        /// PushScope records the pair count so PopScope can drop everything added since. Lookups
        /// scan newest first, so an inner element's value wins. Copying it to a local would share
        /// the arrays but not the counts.
        /// </summary>
        struct XmlScopeStack
        {
            string[] _valueArray;
            int[] _stackIndexes;
            int _valueArrayIndex;
            int _depth;

            /// <summary>
            /// Capacity is only a starting size; both arrays double when full.
            /// </summary>
            public XmlScopeStack(int initialCapacity)
            {
                _valueArray = new string[initialCapacity];
                _stackIndexes = new int[initialCapacity];
                _valueArrayIndex = 0;
                _depth = 0;
            }

            /// <summary>
            /// Counters reset; old pairs stay in the array but are no longer reached.
            /// </summary>
            public void Clear()
            {
                Array.Clear(_stackIndexes, 0, _stackIndexes.Length);
                _depth = 0;
                _valueArrayIndex = 0;
            }

            public string this[string key]
            {
                get { return getEntry(key); }
                set { addEntry(key, value); }
            }

            /// <summary>
            /// Key and value take two slots; the array doubles once it is full.
            /// </summary>
            void addEntry(string key, string value)
            {
                string[] tmp_array;
                if (_valueArrayIndex >= _valueArray.Length)
                {
                    tmp_array = new string[_valueArrayIndex * 2];
                    Array.Copy(_valueArray, tmp_array, _valueArray.Length);
                    _valueArray = tmp_array;
                }
                _valueArray[_valueArrayIndex++] = key;
                _valueArray[_valueArrayIndex++] = value;
            }

            /// <summary>
            /// Trace: push at 0, add space=preserve (count 2), push at 2, add space=default (count
            /// 4); lookup gives "default", and after PopScope the count is 2 and it gives
            /// "preserve". Returns null when the key is absent.
            /// </summary>
            string getEntry(string key)
            {
                int i = _valueArrayIndex - 2;
                while (i >= 0)
                {
                    if (_valueArray[i] == key)
                    {
                        return _valueArray[i + 1];
                    }
                    i -= 2;
                }
                return null;
            }

            /// <summary>
            /// Doubles the saved-count array when depth reaches its size.
            /// </summary>
            public void PushScope()
            {
                int[] tmp_array;
                if (_depth >= _stackIndexes.Length)
                {
                    tmp_array = new int[_stackIndexes.Length * 2];
                    Array.Copy(_stackIndexes, tmp_array, _stackIndexes.Length);
                    _stackIndexes = tmp_array;
                }
                _stackIndexes[_depth++] = _valueArrayIndex;
            }

            /// <summary>
            /// A scope must be open; WriteEndElement checks Depth before calling.
            /// </summary>
            public void PopScope()
            {
                _valueArrayIndex = _stackIndexes[--_depth];
            }

            public int Depth
            {
                get { return _depth; }
            }
        }

        /// <summary>
        /// Keeps the current start element (name, queued namespace declarations, attributes) until
        /// encodeTerminationAndCurrentElement encodes it, which every content, comment, child or
        /// end call runs first. _nsSupportContextStack records per open element whether it pushed a
        /// namespace scope, so writeEndElement pops only for those.
        /// </summary>
        private sealed class StAXDocumentSerializer : Encoder
        {
            /// <summary>
            /// Starting sizes of 16 for namespace strings and attributes and 32 for the per-depth
            /// flags; all grow by doubling.
            /// </summary>
            void InitBlock()
            {
                _namespacesArray = new string[16];
                _nsSupportContextStack = new bool[16*2];
                _attributesArray = new AttributeInfo[16];
                _nsContext = new NamespaceScopeManager(DefaultMaxVocabularyStringLength);
            }
            /// <summary>
            /// Holds either characters with an optional alphabet id (raID) or algorithmData with
            /// its algorithm and id; the other side is left null or -1.
            /// </summary>
            private struct AttributeInfo
            {
                public string namespaceURI;
                public string prefix;
                public string localName;
                public char[] characters;
                public object algorithmData;
                public EncodingAlgorithm EncodingAlgorithm;
                public int algorithmID;
                public int raID;
            }
            /// <summary>
            /// Mutable struct: bindings live in one array, and the current Scope holds the count
            /// and the default-namespace position. PushScope saves a copy of Scope on a stack and
            /// PopScope restores it, dropping bindings added in between. The first two entries bind
            /// "xml" and an empty default namespace.
            /// </summary>
            private struct NamespaceScopeManager
            {
                private NamespaceEntry[] _namespaceArray;
                private System.Collections.Generic.Stack<Scope> _indexStack;
                private Scope _scope;

                public NamespaceScopeManager(int initialCapacity)
                {
                    _namespaceArray = new NamespaceEntry[initialCapacity];
                    _scope.namespaceArrayIndex = 0;
                    _scope.defaultNamespaceIndex = -1; // no default namespace

                    _indexStack = new System.Collections.Generic.Stack<Scope>();

                    AddNamespace("xml", "http://www.w3.org/XML/1998/namespace");
                    SetDefaultNamespace(string.Empty);
                }

                /// <summary>
                /// The default namespace is the entry at defaultNamespaceIndex; earlier
                /// empty-prefix entries stay but no longer count as the default.
                /// </summary>
                public void SetDefaultNamespace(string uri)
                {
                    _scope.defaultNamespaceIndex = _scope.namespaceArrayIndex;
                    AddNamespace(string.Empty, uri);
                }

                public void AddNamespace( string prefix, string uri )
                {
                    if (_scope.namespaceArrayIndex >= _namespaceArray.Length)
                    {
                        NamespaceEntry[] temp = new NamespaceEntry[_scope.namespaceArrayIndex * 2];
                        Array.Copy(_namespaceArray, temp, _scope.namespaceArrayIndex);
                        _namespaceArray = temp;
                    }
                    _namespaceArray[_scope.namespaceArrayIndex].prefix = prefix;
                    _namespaceArray[_scope.namespaceArrayIndex].namespaceUri = uri;
                    ++_scope.namespaceArrayIndex;
                }

                /// <summary>
                /// The newest binding of uri wins, compared by reference and then by value; on a
                /// value match the caller's string is stored in the entry so later calls with that
                /// instance take the reference path. An empty prefix that is not the current
                /// default gives null, and so does a prefix rebound later: with a="u1" then a="u2",
                /// looking up "u1" gives null.
                /// </summary>
                public string LookupPrefix(string uri)
                {
                    int i;
                    string prefix = null;
                    int defaultIndex = _scope.defaultNamespaceIndex;
                    for (i = _scope.namespaceArrayIndex - 1; i >= 0; --i)
                    {
                        string u = _namespaceArray[i].namespaceUri;
                        if (ReferenceEquals(u, uri))
                        {
                            prefix = _namespaceArray[i].prefix;
                            if (prefix.Length == 0 && i != defaultIndex)
                                return null;
                            break;
                        }
                        else if (u.Length == uri.Length && u.Equals(uri))
                        {
                            _namespaceArray[i].namespaceUri = uri;
                            prefix = _namespaceArray[i].prefix;
                            if (prefix.Length == 0 && i != defaultIndex)
                                return null;
                            break;
                        }
                    }

                    if (prefix == null)
                        return null;

                    for (; ++i < _scope.namespaceArrayIndex; )
                    {
                        if (_namespaceArray[i].prefix == prefix)
                            return null;
                    }

                    return prefix;
                }

                /// <summary>
                /// Newest binding of the prefix, or null; the empty prefix gives the current
                /// default namespace, "" at the start.
                /// </summary>
                public string LookupNamespace(string prefix)
                {
                    int i;
                    for( i = _scope.namespaceArrayIndex - 1; i >= 0; --i)
                    {
                        if (_namespaceArray[i].prefix == prefix)
                        {
                            return _namespaceArray[i].namespaceUri;
                        }
                    }

                    return null;
                }


                /// <summary>
                /// Tries "d" plus the binding count, and on a clash increments the number and
                /// rescans from the newest entry: with 3 bindings it tries "d3", then "d4" if "d3"
                /// is taken.
                /// </summary>
                public string GeneratePrefix()
                {
                    int n = _scope.namespaceArrayIndex;
                    string uniqPrefix = "d" + n;
                    for ( int i = n-1;i >= 0;--i)
                    {
                        if ( _namespaceArray[i].prefix == uniqPrefix)
                        {
                            n = n + 1;
                            i = _scope.namespaceArrayIndex;
                            uniqPrefix = "d" + n;
                        }
                    }
                    return uniqPrefix;
                }

                // Called at Start ELEMENT
                public void PushScope()
                {
                    _indexStack.Push(_scope);
                }

                // Called at End ELEMENT
                public void PopScope()
                {
                    _scope = _indexStack.Pop();
                }


                /// <summary>
                /// Back to the starting bindings with an empty scope stack.
                /// </summary>
                public void Clear()
                {
                    _indexStack.Clear();
                    Array.Clear(_namespaceArray, 0, _namespaceArray.Length);
                    _scope.namespaceArrayIndex = 0;
                    _scope.defaultNamespaceIndex = -1; // no default namespace

                    AddNamespace("xml", "http://www.w3.org/XML/1998/namespace");
                    SetDefaultNamespace(string.Empty);
                }

                private struct NamespaceEntry
                {
                    public string namespaceUri;
                    public string prefix;
                }
                private struct Scope
                {
                    public int defaultNamespaceIndex;
                    public int namespaceArrayIndex;
                }
            }

            /// <summary>
            /// Arrays longer than 0x100000 = 1048576 elements are split into items of at most that
            /// many.
            /// </summary>
            private const int MaxSolidArrayChunkSize = 0x100000;
            internal string _encoding;
            /// <summary>
            /// Name and namespace of the start element waiting to be encoded; the local name index
            /// is obtained in writeStartElement.
            /// </summary>
            internal int _currentLocalNameIndex;
            internal string _currentLocalName;
            internal string _currentUri;
            internal string _currentPrefix;
            /// <summary>
            /// True between writeStartElement and the encoding of that element; namespace
            /// declarations are accepted only then.
            /// </summary>
            internal bool _inStartElement = false;
            /// <summary>
            /// Number of queued attributes for the pending element.
            /// </summary>
            internal int _attributesArrayIndex = 0;
            AttributeInfo[] _attributesArray;
            /// <summary>
            /// Depth index of the innermost open element, -1 before the root.
            /// </summary>
            internal int _stackCount = -1;
            internal bool[] _nsSupportContextStack;
            NamespaceScopeManager _nsContext;
            /// <summary>
            /// Queued namespace declarations as prefix, URI pairs, so the index moves by 2 per
            /// declaration.
            /// </summary>
            int _namespacesArrayIndex = 0;
            string[] _namespacesArray;

            public StAXDocumentSerializer()
            {
                InitBlock();
            }
            public StAXDocumentSerializer(Stream outputStream)
            {
                InitBlock();
                setOutputStream(outputStream);
            }

            /// <summary>
            /// Clears the queued element data and restores the starting namespace bindings, besides
            /// the base encoder reset.
            /// </summary>
            public override void reset()
            {
                base.reset();

                _attributesArrayIndex = 0;
                _namespacesArrayIndex = 0;
                _stackCount = -1;

                _nsContext.Clear();

                _currentUri = _currentPrefix = null;
                _currentLocalName = null;
                _inStartElement = false;

            }
            public void writeStartDocument()
            {
                writeStartDocument("finf", "1.0");
            }
            public void writeStartDocument(string version)
            {
                writeStartDocument("finf", version);
            }
            /// <summary>
            /// encoding and version are not used; resets, writes the header without an XML
            /// declaration and the initial vocabulary, and wraps IOException in XmlException.
            /// </summary>
            public void writeStartDocument(string encoding, string version)
            {
                reset();
                try
                {
                    encodeHeader(false);
                    encodeInitialVocabulary();
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }
            public void writeEndDocument()
            {
                try
                {
                    encodeDocumentTermination();
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }
            /// <summary>
            /// Only resets; it neither flushes nor closes the stream.
            /// </summary>
            public void close()
            {
                reset();
            }

            /// <summary>
            /// The previous pending element is encoded first, its attribute terminator left pending
            /// to be written before this element's header. The local name is indexed at once and
            /// the namespace resolved now, so later lookups see it. Returns the local name index,
            /// -1 when obtainIndex has just added it.
            /// </summary>
            public int writeStartElement(string prefix, string localName, string namespaceURI)
            {
                encodeTerminationAndCurrentElement(false);
                _inStartElement = true;
                _currentLocalName = localName;
                _currentLocalNameIndex = _v.localName.obtainIndex(localName);
                _stackCount++;
                // Grows the per-depth flags by doubling.
                if (_stackCount == _nsSupportContextStack.Length)
                {
                    bool[] tmp = new bool[_stackCount * 2];
                    Array.Copy(_nsSupportContextStack, 0, tmp, 0, _nsSupportContextStack.Length);
                    _nsSupportContextStack = tmp;
                }
                _nsSupportContextStack[_stackCount] = false;

                ensureNamespaceAndPrefix(namespaceURI, prefix);
                return _currentLocalNameIndex;
            }

            /// <summary>
            /// An element never encoded is encoded now with its attribute terminator left pending,
            /// so the end merges into 0xFF: an element with attributes and no content ends in that
            /// single octet. Any failure becomes XmlException.
            /// </summary>
            public void writeEndElement()
            {
                try
                {
                    if ( _inStartElement )
                        encodeTerminationAndCurrentElement(false);
                    encodeElementTermination();
                    if (_nsSupportContextStack[_stackCount--])
                    {
                        PopScope();
                    }
                }
                catch (Exception ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }

            /// <summary>
            /// No namespace: resolve it from the prefix (the default namespace when prefix is
            /// null). Namespace without prefix: reuse a bound prefix, or declare the namespace as
            /// default with an empty prefix. Both given: declare the binding unless it already
            /// exists.
            /// </summary>
            void ensureNamespaceAndPrefix( string currentUri, string currentPrefix )
            {
                if (currentUri == null)
                {
                    if (currentPrefix == null)
                        currentPrefix = string.Empty;
                    currentUri = getNamespaceURI(currentPrefix);
                }
                else if (currentPrefix == null)
                {
                    currentPrefix = _nsContext.LookupPrefix(currentUri);
                    if (currentPrefix == null)
                    {
                        currentPrefix = string.Empty;
                        writeDefaultNamespace(currentUri);
                    }
                }
                else
                {
                    writeNamespace(currentPrefix, currentUri);
                }
                _currentUri = currentUri;
                _currentPrefix = currentPrefix;
            }

            /// <summary>
            /// No namespace: look up the prefix's namespace, or use an empty prefix and namespace.
            /// Namespace without prefix: reuse a bound prefix or declare a generated "dN" one. Both
            /// given: declare unless already bound.
            /// </summary>
            void ensureAttributeNamespace( ref string prefix, ref string namespaceURI, string localName )
            {
                if (string.IsNullOrEmpty(namespaceURI))
                {
                    if (!string.IsNullOrEmpty(prefix))
                        namespaceURI = getNamespaceURI(prefix);
                    else
                    {
                        prefix = string.Empty;
                        namespaceURI = string.Empty;
                    }
                }
                else if (string.IsNullOrEmpty(prefix))
                {
                    prefix = getPrefix(namespaceURI);
                    if (prefix == null)
                    {
                        prefix = _nsContext.GeneratePrefix();
                        privateWriteNamespace(prefix, namespaceURI);
                    }
                }
                else
                {
                    writeNamespace(prefix, namespaceURI);
                }
            }

            /// <summary>
            /// Queues a text attribute; valueTemp is kept by reference until the element is
            /// encoded, so its contents must not change before then.
            /// </summary>
            public void writeAttribute(string prefix, string namespaceURI, string localName, char[] valueTemp)
            {
                writeAttribute(prefix, namespaceURI, localName, valueTemp, -1);
            }
            public void writeAttribute(string prefix, string namespaceURI, string localName, char[] valueTemp, int raID)
            {
                ensureAttributeNamespace(ref prefix, ref namespaceURI, localName);
                // Grows the attribute queue by doubling.
                if (_attributesArrayIndex == _attributesArray.Length)
                {
                    AttributeInfo[] tmp = new AttributeInfo[_attributesArrayIndex * 2];
                    Array.Copy(_attributesArray, 0, tmp, 0, _attributesArrayIndex);
                    _attributesArray = tmp;
                }
                _attributesArray[_attributesArrayIndex].namespaceURI = namespaceURI;
                _attributesArray[_attributesArrayIndex].prefix = prefix;
                _attributesArray[_attributesArrayIndex].localName = localName;
                _attributesArray[_attributesArrayIndex].characters = valueTemp;
                _attributesArray[_attributesArrayIndex].EncodingAlgorithm = null;
                _attributesArray[_attributesArrayIndex].algorithmID = -1;
                _attributesArray[_attributesArrayIndex].raID = raID;
                _attributesArray[_attributesArrayIndex].algorithmData = null;
                _attributesArrayIndex += 1;
            }

            /// <summary>
            /// Algorithm given by URI: its id is the table index plus 32 and it must be registered;
            /// a null URI throws.
            /// </summary>
            public void writeAttributeData(string prefix, string namespaceURI, string localName, string algorithmURI, object data)
            {
                EncodingAlgorithm ea;
                int algorithmId;
                if (algorithmURI != null)
                {
                    algorithmId = _v.encodingAlgorithm.Get(algorithmURI);
                    if (algorithmId == -1)
                        throw new EncodingAlgorithmException(
                            "Encoding algorithm URI '" + algorithmURI + "'" +
                                " not a member of the encoding algorithm table");
                    algorithmId = algorithmId + 32;
                    ea = _registeredEncodingAlgorithms[algorithmURI];
                }
                else
                {
                    throw new EncodingAlgorithmException("Null encoding algorithm URI present with data that is not byte[]");
                }

                writeAttributeData(prefix, namespaceURI, localName, ea, algorithmId, data);
            }
            /// <summary>
            /// Queues a typed attribute; data is encoded when the element header is written.
            /// </summary>
            public void writeAttributeData(string prefix, string namespaceURI, string localName, EncodingAlgorithm ea, int algorithmID, object data)
            {
                ensureAttributeNamespace(ref prefix, ref namespaceURI, localName);
                if (_attributesArrayIndex == _attributesArray.Length)
                {
                    AttributeInfo[] tmp = new AttributeInfo[_attributesArrayIndex * 2];
                    Array.Copy(_attributesArray, 0, tmp, 0, _attributesArrayIndex);
                    _attributesArray = tmp;
                }
                _attributesArray[_attributesArrayIndex].namespaceURI = namespaceURI;
                _attributesArray[_attributesArrayIndex].prefix = prefix;
                _attributesArray[_attributesArrayIndex].localName = localName;
                _attributesArray[_attributesArrayIndex].characters = null;
                _attributesArray[_attributesArrayIndex].EncodingAlgorithm = ea;
                _attributesArray[_attributesArrayIndex].algorithmID = algorithmID;
                _attributesArray[_attributesArrayIndex].algorithmData = data;
                _attributesArray[_attributesArrayIndex].raID = -1;
                _attributesArrayIndex++;
            }

            /// <summary>
            /// Only while a start element is pending. A null prefix reuses a bound prefix or
            /// generates one; "" or "xmlns" sets the default namespace unless it already is this
            /// URI; other prefixes are declared unless they already map to this URI.
            /// </summary>
            public void writeNamespace(string prefix, string namespaceURI)
            {
                if (namespaceURI == null)
                {
                    throw new ArgumentNullException();
                }

                if (!_inStartElement)
                {
                    throw new SystemException("Current state does not allow attribute writing");
                }

                if (prefix == null)
                {
                    prefix = getPrefix(namespaceURI);
                    if (prefix == null)
                    {
                        prefix = _nsContext.GeneratePrefix();
                        privateWriteNamespace(prefix, namespaceURI);
                    }
                }
                // If default prefix maps to this namespace do not do anything
                else if (prefix.Length == 0 || prefix == "xmlns")
                {
                    // No declaration is queued when the default namespace already has this URI.
                    if (getNamespaceURI(string.Empty) == namespaceURI)
                        return;
                    writeDefaultNamespace(namespaceURI);
                }
                else
                {
                    string existingPrefix = getPrefix(namespaceURI);
                    if (existingPrefix == prefix)
                        return;
                    privateWriteNamespace(prefix, namespaceURI);
                }
            }

            /// <summary>
            /// Queues the declaration for encoding and binds it in the namespace scope at once.
            /// </summary>
            void privateWriteNamespace(string prefix, string namespaceURI)
            {
                string[] tmp_array;
                if (_namespacesArrayIndex == _namespacesArray.Length)
                {
                    tmp_array = new string[_namespacesArrayIndex * 2];
                    Array.Copy(_namespacesArray, 0, tmp_array, 0, _namespacesArrayIndex);
                    _namespacesArray = tmp_array;
                }

                _namespacesArray[_namespacesArrayIndex++] = prefix;
                _namespacesArray[_namespacesArrayIndex++] = namespaceURI;
                setPrefix(prefix, namespaceURI);
            }
            /// <summary>
            /// Default-namespace form, queued with an empty prefix.
            /// </summary>
            void writeDefaultNamespace(string namespaceURI)
            {
                string[] tmp_array;
                if (_namespacesArrayIndex == _namespacesArray.Length)
                {
                    tmp_array = new string[_namespacesArrayIndex * 2];
                    Array.Copy(_namespacesArray, 0, tmp_array, 0, _namespacesArrayIndex);
                    _namespacesArray = tmp_array;
                }

                _namespacesArray[_namespacesArrayIndex++] = string.Empty;
                _namespacesArray[_namespacesArrayIndex++] = namespaceURI;

                setDefaultNamespace(namespaceURI);
            }
            /// <summary>
            /// The pending element and any terminator are written before the comment.
            /// </summary>
            public void writeComment(string data)
            {
                try
                {
                    encodeTerminationAndCurrentElement(true);
                    encodeComment(data.ToCharArray(), 0, data.Length);
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }

            public void writeProcessingInstruction(string target)
            {
                writeProcessingInstruction(target, string.Empty);
            }
            public void writeProcessingInstruction(string target, string data)
            {
                try
                {
                    encodeTerminationAndCurrentElement(true);
                    encodeProcessingInstruction(target, data);
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }

            public void writeCData(string data)
            {
                try
                {
                    char[] ch = data.ToCharArray();
                    encodeTerminationAndCurrentElement(true);
                    encodeCIIBuiltInAlgorithmDataAsCDATA(ch, 0, ch.Length);
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }
            /// <summary>
            /// Writes a pending terminator, the declaration, and then leaves a 0xF0 terminator
            /// pending after it.
            /// </summary>
            public void writeDTD(string publicID, string systemID)
            {
                encodeTermination();
                encodeDocumentTypeDeclaration(publicID, systemID);
                encodeElementTermination();
            }

            public void writeEntityRef(string name)
            {
                throw new NotSupportedException("Writing entity reference is not supported.");
            }

            /// <summary>
            /// These typed writers first encode the pending element and write any pending
            /// terminator, then the value itself.
            /// </summary>
            public void writeIntAsString(int value)
            {
                encodeTerminationAndCurrentElement(true);
                encodeIntAsString(value);
            }
            public void writeIntAsStringNoIndex(int value)
            {
                encodeTerminationAndCurrentElement(true);
                encodeIntAsStringNoIndex(value);
            }

            public void writeLongAsString(long value)
            {
                encodeTerminationAndCurrentElement(true);
                encodeLongAsString(value);
            }
            public void writeLongAsStringNoIndex(Int64 value)
            {
                encodeTerminationAndCurrentElement(true);
                encodeLongAsStringNoIndex(value);
            }
            public void writeDoubleAsString(double value)
            {
                encodeTerminationAndCurrentElement(true);
                encodeDoubleAsString(value);
            }
            public void writeLongAsBuiltInRA(Int64 value, bool addToTable)
            {
                encodeTerminationAndCurrentElement(true);
                encodeLongAsBuiltInRA(value, addToTable);
            }
            public void writeDecimalAsString(Decimal value)
            {
                encodeTerminationAndCurrentElement(true);
                encodeDecimalAsString(value);
            }
            public void writeDecimalAsBuiltInRA(decimal value, bool addToTable)
            {
                encodeTerminationAndCurrentElement(true);
                encodeDecimalAsBuiltInRA(value, addToTable);
            }
            public void writeDateTimeAsString(DateTime dateTime)
            {
                encodeTerminationAndCurrentElement(true);
                encodeDateTimeAsString(dateTime );
            }
            public void writeDateTimeAsStringNoIndex(DateTime dateTime)
            {
                encodeTerminationAndCurrentElement(true);
                encodeDateTimeAsStringNoIndex(dateTime);
            }
            public void writeDateTimeAsRA(DateTime dateTime, bool addToTable)
            {
                encodeTerminationAndCurrentElement(true);
                encodeDateTimeAsBuiltInRA(dateTime, addToTable);
            }


            public void writeBuiltInRACharacters(int id,byte[] bytes, int offset, int length, bool addToTable)
            {
                encodeTerminationAndCurrentElement(true);
                encodeBuiltInAlphabetCharacters(id, bytes, offset, length, _v.characterContentChunk,addToTable);
            }
            public void writeBuiltInRACharacters(int id, string text, bool addToTable)
            {
                encodeTerminationAndCurrentElement(true);
                encodeBuiltInAlphabetCharacters(id, text, _v.characterContentChunk,addToTable);
            }

            public void writeBuiltInRACharacters( int id, char[] ch, int offset, int length, bool addToTable )
            {
                encodeTerminationAndCurrentElement(true);
                encodeBuiltInAlphabetCharacters(id, ch, offset, length, _v.characterContentChunk, addToTable, true);
            }

            public void writeAnsiString( string value, bool addToTable)
            {
                try
                {
                    encodeTerminationAndCurrentElement(true);
                    encodeAnsiString(value,addToTable);
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }
            public void writeAnsiChars( char[] ch, int offset, int length, bool addToTable)
            {
                try
                {
                    encodeTerminationAndCurrentElement(true);
                    encodeAnsiString(ch, offset, length, addToTable, true);
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }

            /// <summary>
            /// Empty text writes nothing, not even the pending element.
            /// </summary>
            public void writeString(string text)
            {
                try
                {
                    int textLength = text.Length;
                    if (textLength > 0)
                    {
                        encodeTerminationAndCurrentElement(true);
                        encodeString(text);
                    }
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }

            public void writeCharacters(char[] text, int start, int len)
            {
                try
                {
                    if (len > 0)
                    {
                        encodeTerminationAndCurrentElement(true);
                        encodeCharacters(text, start, len);
                    }
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }
            /// <summary>
            /// The first binding on an element pushes a namespace scope and flags that depth so
            /// writeEndElement pops it; before the root (_stackCount -1) bindings join the base
            /// scope.
            /// </summary>
            void setPrefix(string prefix, string uri)
            {
                if (_stackCount > -1 && !_nsSupportContextStack[_stackCount])
                {
                    PushScope();
                    _nsSupportContextStack[_stackCount] = true;
                }
                _nsContext.AddNamespace(prefix, uri);
            }
            void setDefaultNamespace(string uri)
            {
                if (_stackCount > -1 && !_nsSupportContextStack[_stackCount])
                {
                    PushScope();
                    _nsSupportContextStack[_stackCount] = true;
                }

                _nsContext.SetDefaultNamespace(uri);
            }

            void setEncoding(string encoding)
            {
                _encoding = encoding;
            }

            void PushScope()
            {
                _nsContext.PushScope();
            }
            void PopScope()
            {
                _nsContext.PopScope();
            }

            public string getNamespaceURI(string prefix)
            {
                return _nsContext.LookupNamespace(prefix);
            }

            public string getPrefix(string namespaceURI)
            {
                return _nsContext.LookupPrefix(namespaceURI);
            }

            /// <summary>
            /// Empty byte ranges write nothing; otherwise one Base64-tagged octet item.
            /// </summary>
            public void writeOctets(byte[] b, int start, int len)
            {
                try
                {
                    if (len > 0)
                    {
                        encodeTerminationAndCurrentElement(true);
                        encodeCIIOctetAlgorithmData((int)EncodingAlgorithmIdentifier.Base64, b, start, len);
                    }
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }

            public void writeOctetsHex(byte[] b, int start, int len)
            {
                try
                {
                    if (len > 0)
                    {
                        encodeTerminationAndCurrentElement(true);
                        encodeCIIOctetAlgorithmData((int)EncodingAlgorithmIdentifier.HexadecimalAlgorithm, b, start, len);
                    }
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }

            public void writeBool(bool value)
            {
                try
                {
                    encodeTerminationAndCurrentElement(true);
                    encodeBool(value);
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }
            public void writeShort(short value)
            {
                try
                {
                    encodeTerminationAndCurrentElement(true);
                    encodeShort(value);
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }

            public void writeInt(int value)
            {
                try
                {
                    encodeTerminationAndCurrentElement(true);
                    encodeInt(value);
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }

            public void writeLong(Int64 value)
            {
                try
                {
                    encodeTerminationAndCurrentElement(true);
                    encodeLong(value);
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }

            public void writeFloat(float value)
            {
                try
                {
                    encodeTerminationAndCurrentElement(true);
                    encodeFloat(value);
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }

            public void writeDouble(double value)
            {
                try
                {
                    encodeTerminationAndCurrentElement(true);
                    encodeDouble(value);
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }
            /// <summary>
            /// Large arrays are split into items of at most MaxSolidArrayChunkSize elements:
            /// 2500000 ints become 1048576, 1048576 and 402848. A zero length writes nothing.
            /// </summary>
            public void writeBuiltInAlgorithmData(int id,object value, int start, int len)
            {
                try
                {
                    if (len > 0)
                    {
                        for (; ; )
                        {

                            int mark = len > MaxSolidArrayChunkSize ? MaxSolidArrayChunkSize : len;
                            encodeTerminationAndCurrentElement(true);
                            encodeCIIBuiltInAlgorithmData(id, value, start, mark);
                            start += mark;
                            len -= mark;
                            if (len <= 0)
                                break;
                        }
                    }
                }
                catch (IOException ex)
                {
                    throw new XmlException(ex.Message, ex);
                }
            }

            /// <summary>
            /// Writes the pending terminator, then, if a start element is waiting, its full header.
            /// With namespace declarations, an octet of 0x38 (plus 0x40 when attributes follow)
            /// precedes them, 0xF0 ends them and _b is cleared for the name. Each attribute writes
            /// its name and value. terminateAfter writes the attribute list terminator now;
            /// otherwise it stays pending to merge with an end.
            /// </summary>
            void encodeTerminationAndCurrentElement(bool terminateAfter)
            {
                encodeTermination();
                if ( _inStartElement )
                {
                    // encode any possible remaining terminations
                    _b = 0x00;

                    // write optional Attributes & Namespaces
                    if (_attributesArrayIndex > 0)
                    {
                        _b |= 0x40;
                    }

                    if (_namespacesArrayIndex > 0)
                    {
                        writeOctet(_b | 0x38);
                        for (int i = 0; i < _namespacesArrayIndex; i++)
                        {
                            // The body reads a prefix, steps i and reads the URI, so with the
                            // loop's own step it moves two slots per declaration.
                            encodeNamespaceAttribute(_namespacesArray[i++], _namespacesArray[i]);
                        }
                        _namespacesArrayIndex = 0;
                        writeOctet(0xF0);
                        _b = 0x00;
                    }
                    encodeElementQualifiedNameOnThirdBit(_currentUri, _currentPrefix, _currentLocalNameIndex, _currentLocalName);

                    for ( int i = 0; i < _attributesArrayIndex; i++ )
                    {
                        encodeAttributeQualifiedNameOnSecondBit(_attributesArray[i].namespaceURI, _attributesArray[i].prefix, _attributesArray[i].localName);
                        // Typed value, then the reference is released.
                        if (_attributesArray[i].algorithmData != null)
                        {
                            encodeNonIdentifyingStringOnFirstBit(_attributesArray[i].EncodingAlgorithm, _attributesArray[i].algorithmID, _attributesArray[i].algorithmData);
                            _attributesArray[i].algorithmData = null;
                        }
                        else
                        {
                            if (_attributesArray[i].raID != -1)
                            {
                                // Attribute values are added to the attributeValue table without
                                // cloning the char array.
                                char[] c = _attributesArray[i].characters;
                                _attributesArray[i].characters = null;
                                encodeBuiltInAlphabetCharactersOnFirstBit(
                                    _attributesArray[i].raID, 
                                    c, 0, c.Length, 
                                    _v.attributeValue, 
                                    true, 
                                    false);
                            }
                            else
                            {
                                char[] c = _attributesArray[i].characters;
                                _attributesArray[i].characters = null;
                                encodeNonIdentifyingStringOnFirstBit(
                                    c,0,c.Length,
                                    _v.attributeValue,
                                    true,
                                    false);
                            }
                        }
                        // Each attribute leaves a pending terminator; the next attribute's name
                        // overwrites _b without writing it, so only the one after the last
                        // attribute takes effect.
                        _b = 0xF0;
                        _terminate = true;
                    }
                    // Resets for the next element; the queued arrays were released above.
                    _attributesArrayIndex = 0;
                    _inStartElement = false;
                    if (terminateAfter)
                        encodeTermination();
                }
            }
        }
    }
}
