using Sysalin.FastInfoset;
using Sysalin.WCFX.Channels;

namespace Sysalin.WCFX
{
    /// <summary>
    /// The Fast Infoset encoding settings a binding configurator hands to the FiMessageEncodingBindingElement
    /// it builds (filled from a FastInfosetSettingsElement in configuration).
    /// </summary>
    public class FastInfosetSettings
    {
        public FastInfosetSettings()
        {
            WriterProfile = XmlFastInfosetWriterProfile.Basic;
            MaxVocabularyStringLength = 64;
            MaxVocabularyStringIndex = 128 * 1024;
            PermitStateful = true;
            SessionMode = FastInfosetSessionMode.PerEncoder;
        }

        public XmlFastInfosetWriterProfile WriterProfile { get; set; }

        public int MaxVocabularyStringLength { get; set; }

        public int MaxVocabularyStringIndex { get; set; }

        public bool PermitStateful { get; set; }

        public FastInfosetSessionMode SessionMode { get; set; }
    }
}
