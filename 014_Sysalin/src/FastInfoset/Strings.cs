/*
 * Holds fixed English message texts for the Fast Infoset code's errors as compile-time string
 * constants in one sealed class, with no instance state and nothing that needs creating or setting
 * up first. Texts containing {0} or {1} are composite format strings, so whoever builds the final
 * message must supply at least that many arguments through String.Format or a similar call. A
 * literal brace added to any such text would have to be doubled there. Texts without placeholders
 * are complete as written and report no values.
 */
using System;
using System.Resources;

namespace Sysalin.FastInfoset
{
	/// <summary>
	/// Every member is a const, which C# makes implicitly static, so members are read as
	/// Strings.name without an instance. A const value is copied into each place that reads it at
	/// compile time, so a changed text takes effect only where the code using it is rebuilt.
	/// </summary>
	internal sealed class Strings
	{
		//
		// Localizable strings
		//
		internal const String message_addToTableNotSupported = "Add to table not supported for Encoding algorithms";

		internal const String message_agrs_zeroLength = "Cannot encode zero length sequence of value";

		internal const String message_AIIqNameNotInScope = "Qualified name of AII not in scope";

		internal const String message_algorithmDataCannotBeReported = "Document contains application-defined encoding algorithm data that cannot be reported";

		/// <summary>
		/// {0} takes the algorithm URI that could not be found. Formatting with no argument makes
		/// String.Format throw FormatException instead of returning a message.
		/// </summary>
		internal const String message_algorithmNotRegistered = "Encoding algorithm not registered for URI {0}";

		/// <summary>
		/// The range 2 to 31 is written into the text and is inclusive at both ends. Nothing in
		/// this class ties these numbers to any check, so a change to the bounds needs a matching
		/// edit here.
		/// </summary>
		internal const String message_alphabetIdentifiersReserved = "Restricted alphabet identifiers 2 up to and including 31 are reserved for future use";

		internal const String message_alphabetIncorrectlyTerminated = "Restricted alphabet incorrectly terminated";

		internal const String message_alphabetMustContain2orMoreChars = "Restricted Alphabet must contain 2 or more characters";

		/// <summary>
		/// {0} takes the alphabet identifier that has no entry.
		/// </summary>
		internal const String message_alphabetNotPresent = "Restricted alphabet not present for identifier {0}";

		internal const String message_arrayMaxCapacity = "Array has reached maximum capacity";

		internal const String message_AttributeValueHolderExpected = "Object o is not an AttributeValueHolder";

		internal const String message_attributeWritingNotAllowed = "Current state does not allow attribute writing";

		/// <summary>
		/// Unlike its neighbours, this holds a single word rather than a sentence.
		/// </summary>
		internal const String message_CDATA = "CDATA";

		internal const String message_CDATAAlgorithmNotSupported = "CDATA encoding algorithm not supported for attribute values";

		internal const String message_characterOutofAlphabetRange = "Character(s) not in restricted alphabet range";

		/// <summary>
		/// {0} takes whatever is being cast. The surrounding words are fixed and are not derived
		/// from any type name.
		/// </summary>
		internal const String message_charactersCast = "cannnot cast {0} to Characters";

		internal const String message_commentIIAlgorithmNotSupported = "Comment II with encoding algorithm decoding not supported";

		internal const String message_dataNotBoolean = "'data' not an instance of boolean[]";

		internal const String message_dataNotByteArray = "'data' not an instance of byte[]";

		internal const String message_dataNotCharArray = "'data' is not an instance of char[]";

		internal const String message_dataNotDouble = "'data' not an instance of double[]";

		internal const String message_dataNotFloat = "'data' not an instance of float[]";

		internal const String message_dataNotIntArray = "'data' not an instance of int[]";

		internal const String message_dataNotLongArray = "'data' not an instance of long[]";

		internal const String message_dataNotShortArray = "'data' not an instance of short[]";

		internal const String message_decodingAIIs = "Illegal state when decoding AIIs";

		internal const String message_decodingAIIValue = "Illegal state when decoding AII value";

		internal const String message_decodingEII = "Illegal state when decoding literal qualified name of EII";

		internal const String message_decodingForNamespaceName = "Illegal state when decoding identifying string for namespace name on first bit";

		internal const String message_decodingIdentifyingString = "Illegal state when decoding identifying string on first bit";

		internal const String message_decodingIdentifyingStringForPrefix = "Illegal state when decoding identifying string for prefix on first bit";

		internal const String message_decodingIndexOnSecondBit = "Illegal state when decoding index on second bit";

		internal const String message_decodingNonEmptyOctet = "Illegal state when decoding non empty octet string on second bit";

		internal const String message_decodingNonIdentifyingString = "Illegal state when decoding non identifying string";

		internal const String message_decodingNotSupported = "Document version with encoding algorithm decoding not supported";

		internal const String message_decodingOctets = "Illegal state when decoding octets";

		internal const String message_deliminatorTooSmall = "Length deliminator too small";

		internal const String message_dtdIsNotSupported = "DocType elements defenitions are presently not supported.";

		internal const String message_duplicateAttribute = "Duplicate attribute present";

		internal const String message_duplicateNamespaceAttribute = "Duplicate namespace attribute entry";

		internal const String message_EIInamespaceUriNotTerminatedCorrectly = "Namespace names of EII not terminated correctly";

		internal const String message_emptyIterator = "The Iterator is empty.";

		internal const String message_EncodingAlgorithmURI = "Encoding algorithm URI '{0}' not a member of the encoding algorithm table";

		internal const String message_END_ELEMENTnotFound = "Can not find END_ELEMENT.";

		internal const String message_endElementCase = "cannnot cast {0} to EndElement";

		internal const String message_entityRefNotSupported = "Writing entity reference is not supported.";

		internal const String message_EOF = "Unexpeceted EOF";

		/// <summary>
		/// {0} takes the requested event type that did not match the current event.
		/// </summary>
		internal const String message_eventTypeNotMatch = "Event type {0} specified did not match with current parser event";

		internal const String message_eventTypeNotSupported = "Event type: {0} not supported.";

		internal const String message_expectedStartOrEnd = "expected start or end tag";

		internal const String message_externalEntities = "This implementation does not resolve external entities ";

		/// <summary>
		/// The escaped \" sequences put literal double quotes around the placeholder. For example,
		/// formatting with an argument v yields a text that contains "v" in quotes.
		/// </summary>
		internal const String message_externalVocabularyNotRegistered = "External vocabulary referenced by \"{0}\" is not registered";

		internal const String message_featureNotSupported = "Feature not supported: {0}";

		internal const String message_fullBytesNotRead = "Full bytes not read";

		/// <summary>
		/// The method name and its parentheses are plain literal text. They contain no braces, so
		/// they do not interfere with formatting, and renaming the method does not update this
		/// text.
		/// </summary>
		internal const String message_getElementTextExpectTextOnly = "getElementText() function expects text only element but START_ELEMENT was encountered.";

		/// <summary>
		/// The constants in EncodingAlgorithmIndexes run from HEXADECIMAL = 0 to CDATA = 9. The
		/// first identifier this text calls reserved, 10, is therefore one past the last built-in
		/// index, and the range is inclusive up to 31.
		/// </summary>
		internal const String message_identifiers10to31Reserved = "Encoding algorithm identifiers 10 up to and including 31 are reserved for future use";

		internal const String message_IIsNotTerminatedCorrectly = "Notation IIs not terminated correctly";

		internal const String message_illegalClass = "Illegal class: {0}";

		/// <summary>
		/// {0} takes the rejected capacity value, so the message shows the number that was refused.
		/// </summary>
		internal const String message_illegalInitialCapacity = "Illegal initial capacity: {0}";

		/// <summary>
		/// {0} takes the rejected load factor.
		/// </summary>
		internal const String message_illegalLoadFactor = "Illegal load factor: {0}";

		/// <summary>
		/// The namespace URI inside the escaped quotes is literal text, not a placeholder, and
		/// contains no braces.
		/// </summary>
		internal const String message_illegalNamespaceName = "The literal identifying string for the \"http://www.w3.org/XML/1998/namespace\" namespace name is illegal";

		internal const String message_illegalState = "Illegal state for decoding of EncodedCharacterString";

		internal const String message_IllegalStateDecodingDII = "Illegal state when decoding a child of a DII";

		internal const String message_IllegalStateDecodingEII = "Illegal state when decoding a child of an EII";

		internal const String message_IllegalStateDecodingEIIAfterAIIs = "Illegal state when decoding EII after the namespace AIIs";

		internal const String message_inputSource = "InputSource must include a byte stream or a system ID";

		/// <summary>
		/// {0} takes the limit that was exceeded. For example, a limit of 255 yields the text
		/// "Integer &gt; 255".
		/// </summary>
		internal const String message_integerMaxSize = "Integer > {0}";

		/// <summary>
		/// Like the following getter messages, this names its method as literal text and has no
		/// placeholder, so the state that made the call invalid is not reported.
		/// </summary>
		internal const String message_invalidCallingGetAttributeValue = "Method getAttributeValue() called in invalid state";

		internal const String message_invalidCallingGetLocalName = "Method getLocalName() called in invalid state";

		internal const String message_invalidCallingGetName = "Method getName() called in invalid state";

		internal const String message_invalidCallingGetNamespaceCount = "Method getNamespaceCount() called in invalid state";

		internal const String message_invalidCallingGetNamespacePrefix = "Method getNamespacePrefix() called in invalid state";

		internal const String message_invalidCallingGetNamespaceURI = "Method getNamespaceURI() called in invalid state";

		internal const String message_invalidCallingGetPIData = "Method getPIData() called in invalid state";

		internal const String message_invalidCallingGetPITarget = "Method getPITarget() called in invalid state";

		internal const String message_invalidCallingGetPrefix = "Method getPrefix() called in invalid state";

		internal const String message_invalidNodeType = "Invalid node type";

		internal const String message_invalidReaderState = "Invalid operation for current reader state";

		internal const String message_InvalidStateForText = "Invalid state for text";

		internal const String message_invalidSurrogatePair = "Invalid surrogate characters pair";

		/// <summary>
		/// {0} takes the string that failed to parse as a UUID.
		/// </summary>
		internal const String message_invalidUUID = "Invalid UUID string: {0}";

		internal const String message_invalidWriterState = "Invalid operation for current writer state";

		internal const String message_lengthIsNotMultipleOfDouble = "'length' is not a multiple of {0} bytes correspond to the size of the IEEE 754 floating-point \"single format\"";

		/// <summary>
		/// {0} takes the element size in bytes, 4 for an IEEE 754 single. For example, a length of
		/// 10 leaves a remainder of 2 after two floats, which is the situation this text describes.
		/// </summary>
		internal const String message_lengthNotMultipleOfFloat = "'length' is not a multiple of {0} bytes correspond to the size of the IEEE 754 floating-point \"single format\"";

		/// <summary>
		/// {0} takes the size of an int, 4 bytes. For example, a length of 12 divides evenly into
		/// three values and would not produce this text, while 13 would.
		/// </summary>
		internal const String message_lengthNotMultipleOfInt = "'length' is not a multiple of {0} bytes correspond to the size of the 'int' primitive type";

		/// <summary>
		/// {0} takes the size of a long, 8 bytes. For example, a length of 20 leaves a remainder of
		/// 4 after two values.
		/// </summary>
		internal const String message_lengthNotMultipleOfLong = "'length' is not a multiple of {0} bytes correspond to the size of the 'long' primitive type";

		/// <summary>
		/// {0} takes the size of a short, 2 bytes, so any odd length fits this text.
		/// </summary>
		internal const String message_lengthNotMultipleOfShort = "'length' is not a multiple of {0} bytes correspond to the size of the 'short' primitive type";

		/// <summary>
		/// {0} takes the size of a UUID, 16 bytes (128 bits). For example, a length of 40 holds two
		/// UUIDs and leaves 8 bytes over.
		/// </summary>
		internal const String message_lengthNotMultipleOfUUID = "'length' is not a multiple of {0} bytes correspond to the size of the 'UUID' primitive type";

		internal const String message_localNameNotMatch = "LocalName {0} specified did not match with current local name";

		internal const String message_maxBlockLengthViolation = "The length of the encoded content violates the max bytes per read limit.";				

		internal const String message_maxDepthLimitReached = "Max depth limit has been reached.";

		/// <summary>
		/// This and the next limit texts carry no placeholder, so neither the limit nor the actual
		/// size appears in the message.
		/// </summary>
		internal const String message_maxNumberOfCharacters = "Maximum number of characters is reached";

		internal const String message_maxStringContentLength = "The length of the text content violates the max string content length limit.";

		internal const String message_missingNamespace = "Name surrogate prefix is present when namespace name is absent";

		internal const String message_missingNamespaceName = "\"xml\" prefix without an XML namespace name";

		internal const String message_mustBeOnSTART_ELEMENT = "parser must be on START_ELEMENT to read next text.";

		internal const String message_mustBeOnSTARTELEMENT = "parser must be on START_ELEMENT to read next text";

		/// <summary>
		/// {0} takes the local name whose namespace URI has no index.
		/// </summary>
		internal const String message_namespaceURINotIndexed = "namespace URI of local name not indexed: {0}";

		/// <summary>
		/// {0} takes the namespace URI that was expected but not found.
		/// </summary>
		internal const String message_namespaceURINotMatch = "Namespace URI {0} specified did not match with current namespace URI";

		internal const String message_namespaceWithoutPrefix = "The XML namespace is not allowed without the XML prefix";

		internal const String message_noElement = "No element.";

		internal const String message_noExternalVocabularies = "No external vocabularies registered";

		internal const String message_noMoreEvents = "No more events to report (EOF).";

		internal const String message_noMoreItems = "no more items to return";

		internal const String message_notFIDocument = "Input stream is not a fast infoset document";

		internal const String message_notImplemented = "Not implemented";

		internal const String message_nullEncodingAlgorithmURI = "Null encoding algorithm URI present with data that is not byte[]";

		internal const String message_nullEventReader = "Event reader can not be null";

		/// <summary>
		/// The escaped quotes make "value" appear quoted in the output. There is no placeholder, so
		/// the text is complete as written.
		/// </summary>
		internal const String message_NullOrEmpty = "\"value\" should not be null or empty array.";

		internal const String message_nullPrefix = "Prefix cannot be null.";

		internal const String message_nullPropertyName = "Property name can not be null.";

		internal const String message_nullReader = "Reader cannot be null";

		internal const String message_nullXMLEventAllocator = "XMLEvent Allocator may not be null";

		internal const String message_optinalFileNotSpecified = "An optional input file and optional output file must be specified";

		internal const String message_optinalValues = "Optional values (other than initial vocabulary) of DII not supported";

		internal const String message_prefixIllegal = "The literal identifying string for the \"xml\" prefix is illegal";

		/// <summary>
		/// {0} takes the local name whose prefix has no index.
		/// </summary>
		internal const String message_prefixNotIndexed = "prefix of local name not indexed: {0}";

		internal const String message_processingIIWithEncodingAlgorithm = "Processing II with encoding algorithm decoding not supported";

		internal const String message_processingInstructionIIsNotTerminatedCorrectly = "Processing instruction IIs of Document Type Declaraion II not terminated correctly";

		internal const String message_processingInstructionTargetIsEmpty = "processingInstruction: Target is empty";

		/// <summary>
		/// {0} takes the property name that was not recognized.
		/// </summary>
		internal const String message_propertyNotRecognized = "Property not recognized: {0}";

		/// <summary>
		/// {0} takes the name of the property that is not supported.
		/// </summary>
		internal const String message_propertyNotSupported = "Property {0} is not supported";

		internal const String message_qNameMissingNamespaceName = "Literal qualified name with prefix but no namespace name";

		internal const String message_qnameOfEIINotInScope = "Qualified name of EII not in scope";

		internal const String message_readonlyList = "The list is read-only. Content can not be changed.";

		internal const String message_restrictedAlphabetNotPresent = "Restricted alphabet not present in restricted alphabet table";

		internal const String message_secondOccurenceOfDTDII = "A second occurence of a Document Type Declaration II is present";

		internal const String message_startElementCase = "cannnot cast {0} to StartElement";

		internal const String message_startOrEndNotFound = "Can not find start or end element.";

		/// <summary>
		/// {0} takes the event that cannot be handled.
		/// </summary>
		internal const String message_StAX2SAXReader = "StAX2SAXReader does not support event {0}.";

		internal const String message_unexpectedEOF = "Unexpected end of document when reading element text content";

		internal const String message_unexpectedEventType = "Unexpected event type {0}";

		/// <summary>
		/// This is the only text here with two placeholders, so formatting needs at least two
		/// arguments. If {1} has no matching argument, String.Format throws FormatException.
		/// </summary>
		internal const String message_unexpectedTag = "Element name \"{0}\" with \"{1}\" is not expected";			

		internal const String message_unparsedEntities = "Unparsed entities not terminated correctly";

		internal const String message_unsupportedAlgorithm = "Unsupported built-in encoding algorithm: {0}";

		/// <summary>
		/// {0} takes the built-in algorithm being requested. This identifier differs from the one
		/// above only in spelling and letter case, so which constant a caller reads depends on the
		/// exact name it uses.
		/// </summary>
		internal const String message_UnsupportedBuiltInAlgorithm = "Unsupported built-in encoding algorithm: {0}";

		internal const String message_unsupportedType = "Cannot cast data into requested data type";

		/// <summary>
		/// The bound of 4 is exclusive, so 3 is the largest count of unused bits this text allows.
		/// </summary>
		internal const String message_unusedBits4 = "The number of unused bits is too large (should be < 4)";

		/// <summary>
		/// The bound of 8 is exclusive, so 7 is the largest count of unused bits this text allows.
		/// </summary>
		internal const String message_unusedBits8 = "The number of unused bits is too large (should be < 8)";

		/// <summary>
		/// {0} takes the encoding algorithm identifier that has no URI.
		/// </summary>
		internal const String message_URINotPresent = "URI not present for encoding algorithm identifier {0}";

		/// <summary>
		/// {0} takes the URI, and the escaped quotes put it in quotes in the output.
		/// </summary>
		internal const String message_URIUnbound = "URI \"{0}\" is unbound for this attribute";

		internal const String message_UTF8Encoded = "Illegal state for UTF-8 encoded string";

		internal const String message_UTF8EncodedNCName = "Illegal state for UTF-8 encoded NCName";

		internal const String message_validationNotSupported = "This implementation does not support validation";

		/// <summary>
		/// The text names no property and no value, so it reads the same whichever property
		/// rejected a negative number.
		/// </summary>
		internal const String message_ValueNotLessThanZero = "The value of this property should be more or equal to zero.";

		/// <summary>
		/// 1048575 equals 2^20 − 1, the largest 20-bit unsigned value, and both ends of the range
		/// are inclusive. The numbers are fixed text, so a changed limit needs an edit here.
		/// </summary>
		internal const String message_ValueMaxVocabularyIndex = "The value of MaxVocabularyStringIndex should be from 0 to 1048575.";

		/// <summary>
		/// 131071 equals 2^17 − 1. Like the range above, it is inclusive and is written into the
		/// text rather than read from any setting.
		/// </summary>
		internal const String message_ValueMaxVocabularyLength = "The value of MaxVocabularyStringLength should be from 0 to 131071.";

		internal const String message_wrongNamespaceName = "\"xml\" prefix  with a namespace name other than XML namespace name";

		internal const String message_xmlns = "The prefix \"xmlns\" cannot be bound to any namespace explicitly";

		/// <summary>
		/// The namespace URI here is literal text inside escaped quotes and holds no placeholder.
		/// </summary>
		internal const String message_xmlnsConnotBeBoundToPrefix = "The namespace \"http://www.w3.org/2000/xmlns/\" cannot be bound to any prfix explicitly";

		/// <summary>
		/// This text has no placeholder, so the bytes that failed to decode as a decimal are not
		/// part of the message.
		/// </summary>
		internal const String message_invalidDotNetDecimalEncoding = "Invalid DotNet decimal encoding.";
	}
}
