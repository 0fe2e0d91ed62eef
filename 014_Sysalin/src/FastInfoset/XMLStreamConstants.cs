namespace Sysalin.FastInfoset
{
	/// <summary>
	/// Event type codes for a stream reader, numbered 0 to 11.
	/// </summary>
	class XMLStreamConstants
	{
		/**
		 * Indicates an event is a start element.
		 */
		public const int START_ELEMENT = 0;
		/**
		 * Indicates an event is an end element.
		 */
		public const int END_ELEMENT = 1;
		/**
		 * Indicates an event is a processing instruction.
		 */
		public const int PROCESSING_INSTRUCTION = 2;
		/**
		 * Indicates an event is a characters event.
		 */
		public const int CHARACTERS = 3;
		/**
		 * Indicates an event is a comment.
		 */
		public const int COMMENT = 4;
		/**
		 * Indicates an event is a start document.
		 */
		public const int START_DOCUMENT = 5;
		/**
		 * Indicates an event is an end document.
		 */
		public const int END_DOCUMENT = 6;
		/**
		 * Indicates an event is an entity reference.
		 */
		public const int ENTITY_REFERENCE = 7;
		/**
		 * Indicates an event is an attribute.
		 */
		public const int ATTRIBUTE = 8;
		/**
		 * Indicates an event is a DTD.
		 */
		public const int DTD = 9;
		/**
		 * Indicates an event is a CDATA section.
		 */
		public const int CDATA = 10;
		/**
		 * Indicates an event is whitespace
		 */
		public const int SPACE = 11;
	}
}
