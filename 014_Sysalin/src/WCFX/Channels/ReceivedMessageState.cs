#region Using Directives

using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.Xml;

#endregion

namespace Sysalin.WCFX.Channels {
	/// <summary>
	/// Holds the state data of a received messsage, which helps us reuse the underlying Message handling
	/// doing it this way avoids allocating numerous buffers per message.
	/// </summary>
	internal sealed class ReceivedMessageState {
		#region Fields

		internal MessageProperties _properties;
		internal List<UnknownBufferedHeader> _unknownHeaders;
		internal Dictionary<string, BufferedHeader> _knownHeaders;
		internal int _usedHeaderIndex;
		internal EventHandler _onCloseEvent;

		#endregion Fields

		#region Constructors

		public ReceivedMessageState() {
			_properties = new MessageProperties();
			_unknownHeaders = new List<UnknownBufferedHeader>();
			_knownHeaders = new Dictionary<string, BufferedHeader>();
			_knownHeaders.Add("Action", new StringBufferedHeader());
			_knownHeaders.Add("MessageID", new StringBufferedHeader());
			_knownHeaders.Add("RelatesTo", new StringBufferedHeader());
			_usedHeaderIndex = 0;
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Gets a BufferedHeader for the supplied message version, reader context
		/// </summary>
		/// <param name="reader">Xml reader for recieved message</param>
		/// <param name="version">Version of received message</param>
		/// <returns>The buffered header</returns>
		public BufferedHeader GetBufferedHeader(XmlDictionaryReader reader, MessageVersion version) {
			BufferedHeader header;
			// Action, MessageID and RelatesTo each have a single slot, so a second header with the
			// same local name in one message reuses and reinitializes that slot.
			if (!_knownHeaders.TryGetValue(reader.LocalName, out header)) {
				// Unknown headers are reused in order; _usedHeaderIndex counts those used for the
				// current message, and the list only grows when a message has more of them than
				// any earlier one.
				if (_usedHeaderIndex < _unknownHeaders.Count) {
					header = _unknownHeaders[_usedHeaderIndex];
				}
				else {
					header = new UnknownBufferedHeader();
					_unknownHeaders.Add((UnknownBufferedHeader)header);
				}
				_usedHeaderIndex++;
			}
			header.Init(reader, version);
			return header;
		}

		/// <summary>
		/// Clear the internal buffered headers
		/// </summary>
		public void Clear() {
			_properties.Clear();
			// Resetting the index lets the next message reuse the unknown header objects; the
			// known headers are not cleared here and are reinitialized when next read.
			_usedHeaderIndex = 0;
			for (int i = 0; i < _unknownHeaders.Count; ++i) {
				_unknownHeaders[i].Clear();
			}
		}

		#endregion Methods
	}
}
