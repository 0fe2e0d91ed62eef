using System;
using System.Collections.Generic;
using System.Globalization;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// The content encodings (compression) and transfer encodings one side of the lite HTTP
    /// transport understands, looked up by their header tokens.
    /// </summary>
    internal sealed class HttpEncodingContext
    {
        readonly List<ContentEncoding> _contentEncodings = new List<ContentEncoding>();
        readonly Dictionary<string, ContentEncoding> _contentLookup = new Dictionary<string, ContentEncoding>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, TransferEncoding> _transferLookup = new Dictionary<string, TransferEncoding>(StringComparer.OrdinalIgnoreCase);

        public ContentEncoding DefaultContentEncoding { get; set; }

        public void AddContentEncoding(ContentEncoding encoding)
        {
            if (!_contentLookup.ContainsKey(encoding.MediaType)) _contentEncodings.Add(encoding);
            _contentLookup[encoding.MediaType] = encoding;
        }

        public void AddTransferEncoding(TransferEncoding encoding)
        {
            _transferLookup[encoding.Token] = encoding;
        }

        public ContentEncoding GetContentEncoding(string name)
        {
            ContentEncoding encoding;
            _contentLookup.TryGetValue(name.Trim(), out encoding);
            return encoding;
        }

        public TransferEncoding GetTransferEncoding(string name)
        {
            TransferEncoding encoding;
            _transferLookup.TryGetValue(name.Trim(), out encoding);
            return encoding;
        }

        /// <summary>
        /// Picks from an Accept-Encoding value ("gzip;q=0.5, deflate") the known encoding with the
        /// highest quality, the earlier one on a tie; "*" stands for the first one known. Null
        /// when none fits (identity).
        /// </summary>
        public ContentEncoding SelectContentEncoding(string acceptEncoding)
        {
            ContentEncoding best = null;
            double bestQuality = 0;
            foreach (string item in acceptEncoding.Split(','))
            {
                string[] parts = item.Split(';');
                string token = parts[0].Trim();
                double quality = 1;
                for (int i = 1; i < parts.Length; i++)
                {
                    string p = parts[i].Trim();
                    if (p.StartsWith("q=", StringComparison.OrdinalIgnoreCase))
                        double.TryParse(p.Substring(2), NumberStyles.Float, CultureInfo.InvariantCulture, out quality);
                }
                ContentEncoding encoding = token == "*" ? (_contentEncodings.Count > 0 ? _contentEncodings[0] : null) : GetContentEncoding(token);
                if (encoding != null && quality > bestQuality)
                {
                    best = encoding;
                    bestQuality = quality;
                }
            }
            return best;
        }

        /// <summary>
        /// The Accept-Encoding value naming every known content encoding; null when there is none.
        /// </summary>
        public string GetAcceptEncodings()
        {
            if (_contentEncodings.Count == 0) return null;
            List<string> names = new List<string>();
            foreach (ContentEncoding encoding in _contentEncodings) names.Add(encoding.MediaType);
            return String.Join(", ", names.ToArray());
        }
    }
}
