/*
 * Builds per-message content negotiation contexts for an HTTP message encoder. The constructor
 * fills a table that maps compression media types to factories, and copies the compression level,
 * modes and accepted content types from the parent binding element. FromRequestMessage reads the
 * negotiation headers from the message's HTTP property. It picks a response content type through
 * SelectEncoder and a compression through LookupCompression, then stores both on a new context
 * property. The static helpers map a CompressionAlgorithms value either to a factory or to an
 * Accept-Encoding header string.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
	internal sealed class ContentNegotiationContextFactory : ICompressionSelector
	{
		#region Constructor
		public ContentNegotiationContextFactory(MessageEncodingBindingElementCollection bindingElements, SmartHttpMessageEncodingBindingElement parent)
		{

			// Keyed by each factory's MediaType. A later factory with the same MediaType would
			// replace an earlier entry.
			_compressionLookupCache = new Dictionary<string, ContentEncoding>();

			GzipCompressionFactory gzip = new GzipCompressionFactory(parent._compressionLevel);
			DeflateCompressionFactory deflate = new DeflateCompressionFactory(parent._compressionLevel);
			LzmaCompressionFactory lzma = new LzmaCompressionFactory(parent._compressionLevel);
			BZip2CompressionFactory bzip2 = new BZip2CompressionFactory(parent._compressionLevel);
			LzfCompressionFactory lzf = new LzfCompressionFactory();
			Lzf3CompressionFactory lzf3 = new Lzf3CompressionFactory();
			Lzf4CompressionFactory lzf4 = new Lzf4CompressionFactory();

			// Only the deflate factory takes the zlib flag. The LZF variants take no compression
			// level at all.
			deflate.zlibFormat = parent.ZlibFormat;

			_compressionLookupCache[gzip.MediaType] = gzip;
			_compressionLookupCache[deflate.MediaType] = deflate;
			_compressionLookupCache[lzma.MediaType] = lzma;
			_compressionLookupCache[bzip2.MediaType] = bzip2;
			_compressionLookupCache[lzf.MediaType] = lzf;
			_compressionLookupCache[lzf3.MediaType] = lzf3;
			_compressionLookupCache[lzf4.MediaType] = lzf4;

			// Gzip is the starting default, and it can be replaced through
			// ICompressionSelector.DefaultCompression.
			_defaultCompression = gzip;
			_compressionMode = parent._compressionMode;
			_encodingMode = parent._encodingMode;
			_supportedContextTypes = parent.GetAcceptList();
			_encoderLookupCache = new Dictionary<string, string>();
		}
		#endregion

		#region Interface Methods

		ContentEncoding ICompressionSelector.SelectCompression(string acceptEncodingHeader)
		{
			return LookupCompression(acceptEncodingHeader);
		}

		ContentEncoding ICompressionSelector.DefaultCompression
		{
			get
			{
				return _defaultCompression;
			}
			set
			{
				_defaultCompression = value;
			}
		}
		#endregion

		#region Compression Lookup

		/// <summary>
		/// Tries the whole header as one key first, so a single-token header hits directly.
		/// Otherwise it returns the factory for the first comma-separated, trimmed token that is
		/// known, in header order. Tokens carrying parameters such as ";q=0.5" do not match.
		/// Returns null when nothing matches, and the header must not be null.
		/// </summary>
		public ContentEncoding LookupCompression(string encoderHeader)
		{
			ContentEncoding compression;
			if (_compressionLookupCache.TryGetValue(encoderHeader, out compression))
				return compression;

			// ok, look up the gross way
			string[] encoderTypes = encoderHeader.Split(',');

			for (int ii = 0; ii < encoderTypes.Length; ii++)
			{
				if (_compressionLookupCache.TryGetValue(encoderTypes[ii].Trim(), out compression))
				{
					return compression;
				}

			}


			return null;
		}

		#endregion
		
		#region Create Context

		public ContentNegotiationContextProperty FromRequestMessage(Message message)
		{
			object httpMessagePropertyObj = null;
			string contentEncoding = null;
			string acceptEncoding = null;
			string accept = null;

			// The context keeps a reference back to this factory.
			ContentNegotiationContextProperty context = new ContentNegotiationContextProperty(this);
			context._compressionMode = _compressionMode;
			context._encodingMode = _encodingMode;

			// The request property wins. With only a response property, just Content-Encoding is
			// read, so accept and acceptEncoding stay null and neither selection below runs.
			if (message.Properties.TryGetValue(HttpRequestMessageProperty.Name, out httpMessagePropertyObj))
			{

				HttpRequestMessageProperty httpRequest = httpMessagePropertyObj as HttpRequestMessageProperty;
				contentEncoding = httpRequest.Headers["Content-Encoding"];
				acceptEncoding = httpRequest.Headers["Accept-Encoding"];
				accept = httpRequest.Headers["Accept"];
				context._acceptEncoding = acceptEncoding;
				context._accept = accept;

			}
			else if (message.Properties.TryGetValue(HttpResponseMessageProperty.Name, out httpMessagePropertyObj))
			{
				HttpResponseMessageProperty httpResponse = httpMessagePropertyObj as HttpResponseMessageProperty;
				contentEncoding = httpResponse.Headers["Content-Encoding"];
			}

			// if the client asked for context qualities and we have multiple supported context types, choose a response type
			if (!string.IsNullOrEmpty(accept) && _supportedContextTypes.Count > 1)
			{
				// With one or no supported content types this is skipped, and the selected type
				// keeps its default value.
				context._selectedResponseContentType = SelectEncoder(accept);
			}

			// With mode None, no compression is chosen even when the client sent Accept-Encoding.
			if (_compressionMode != SmartCompressionMode.None)
			{
				if (acceptEncoding != null)
				{
					context._compression = LookupCompression(acceptEncoding);
				}
			}
			
			return context;
		}

		/// <summary>
		/// The cache is locked only around each read and write, while the search runs outside the
		/// lock. Two threads may both compute a result and store the same value. Only matches are
		/// cached, so unmatched headers are split again on every call. Example: "text/xml,
		/// application/json" with only application/json supported returns the second token and
		/// caches it under the full header string.
		/// </summary>
		public string SelectEncoder(string accept)
		{
			string mediaType;
			lock (_encoderLookupCache)
			{
				if (_encoderLookupCache.TryGetValue(accept, out mediaType))
					return mediaType;
			}

			// ok, look up the gross way
			string[] accepts = accept.Split(',');
			for (int ii = 0; ii < accepts.Length; ii++)
			{
				mediaType = accepts[ii].Trim();
				if (_supportedContextTypes.Contains(mediaType))
				{
					lock (_encoderLookupCache)
					{
						_encoderLookupCache[accept] = mediaType;
					}
					return mediaType;
				}

			}

			return null;
		}
		#endregion

		#region Internal BindingElement Helpers

		/// <summary>
		/// DeflateGZip and any unlisted value both yield a gzip factory.
		/// </summary>
		public static ContentEncoding GetContentEncoding(CompressionAlgorithms compressionAlgorithms, int compressionLevel, bool zlibFormat)
		{
			switch (compressionAlgorithms)
			{
				case CompressionAlgorithms.DeflateGZip: return new GzipCompressionFactory(compressionLevel);
				case CompressionAlgorithms.Deflate: return new DeflateCompressionFactory(compressionLevel) { zlibFormat = zlibFormat };
				case CompressionAlgorithms.GZip: return new GzipCompressionFactory(compressionLevel);
				case CompressionAlgorithms.Lzma: return new LzmaCompressionFactory(compressionLevel);
				case CompressionAlgorithms.BZip2: return new BZip2CompressionFactory(compressionLevel);
				case CompressionAlgorithms.Lzf: return new LzfCompressionFactory();
				case CompressionAlgorithms.Lzf3: return new Lzf3CompressionFactory();
				case CompressionAlgorithms.Lzf4: return new Lzf4CompressionFactory();
				default: return new GzipCompressionFactory(compressionLevel);
			}
		}

		/// <summary>
		/// DeflateGZip and any unlisted value both advertise both deflate and gzip.
		/// </summary>
		public static string GetAcceptEncodingHeader(CompressionAlgorithms compressionAlgorithms)
		{
			switch (compressionAlgorithms)
			{
				case CompressionAlgorithms.DeflateGZip: return "deflate, gzip";
				case CompressionAlgorithms.Deflate: return "deflate";
				case CompressionAlgorithms.GZip: return "gzip";
				case CompressionAlgorithms.Lzma: return "x-lzma";
				case CompressionAlgorithms.BZip2: return "x-bzip2";
				case CompressionAlgorithms.Lzf: return "x-lzf";
				case CompressionAlgorithms.Lzf3: return "x-lzf3";
				case CompressionAlgorithms.Lzf4: return "x-lzf4";
				default: return "deflate, gzip";
			}
		}

		/// <summary>
		/// Filled only in the constructor and read without locking by LookupCompression.
		/// </summary>
		internal Dictionary<string, ContentEncoding> _compressionLookupCache;
		internal ContentEncoding _defaultCompression;

		internal SmartCompressionMode _compressionMode;
		internal SmartMessageEncodingMode _encodingMode;
		internal List<string> _supportedContextTypes;

		/// <summary>
		/// Maps a full Accept header string to the media type chosen for it, and gains one entry
		/// per distinct matching header.
		/// </summary>
		private Dictionary<string, string> _encoderLookupCache;
		#endregion
	}
}
