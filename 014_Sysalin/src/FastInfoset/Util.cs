/*
 * Small helpers: an empty-string test that counts null as empty, and a lookup from the event-type
 * constants in XMLStreamConstants to their names.
 */
using System;

namespace Sysalin.FastInfoset
{
	using System;

	class Util
	{
		public static bool isEmptyString(String s)
		{
			if (s != null && !s.Equals(String.Empty))
				return false;
			return true;
		}

		/// <summary>
		/// Returns "UNKNOWN_EVENT_TYPE" for any value with no case, including SPACE (11), which
		/// XMLStreamConstants defines but this switch does not list.
		/// </summary>
		public static string getEventTypeString(int eventType)
		{
			switch (eventType)
			{
				case XMLStreamConstants.START_ELEMENT:
					return "START_ELEMENT";
				case XMLStreamConstants.END_ELEMENT:
					return "END_ELEMENT";
				case XMLStreamConstants.PROCESSING_INSTRUCTION:
					return "PROCESSING_INSTRUCTION";
				case XMLStreamConstants.CHARACTERS:
					return "CHARACTERS";
				case XMLStreamConstants.COMMENT:
					return "COMMENT";
				case XMLStreamConstants.START_DOCUMENT:
					return "START_DOCUMENT";
				case XMLStreamConstants.END_DOCUMENT:
					return "END_DOCUMENT";
				case XMLStreamConstants.ENTITY_REFERENCE:
					return "ENTITY_REFERENCE";
				case XMLStreamConstants.ATTRIBUTE:
					return "ATTRIBUTE";
				case XMLStreamConstants.DTD:
					return "DTD";
				case XMLStreamConstants.CDATA:
					return "CDATA";
			}

			return "UNKNOWN_EVENT_TYPE";
		}
	}
}
