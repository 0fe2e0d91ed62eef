/*
 * Exposes Fast Infoset encoder settings as configuration attributes with defaults, and copies them
 * into a FastInfosetSettings object. The static constructor registers the nested configurator with
 * PropertyConfigurator for this element and FastInfosetSettings pair, once, before the type is
 * first used. The configurator reads each property, resolves the writer profile and lets an
 * optional writerProfileDetails child adjust it before assigning.
 */
using System.Configuration;
using System.ServiceModel.Configuration;
using System.ServiceModel;

namespace Sysalin.WCFX.Configuration
{
    using Sysalin.Utils;

    using Sysalin.WCFX;
    using Sysalin.WCFX.Channels;

    using Sysalin.FastInfoset;

    public class FastInfosetSettingsElement : ConfigurationElement
    {
        static FastInfosetSettingsElement()
        {
            PropertyConfigurator.RegisterConfigurator<FastInfosetSettingsElement, FastInfosetSettings>(new PetPropertyConfigurator());
        }

        public FastInfosetSettingsElement()
        {
        }


        /// <summary>
        /// Both the maximum string length and the maximum string index default to 32768 when the
        /// attribute is absent.
        /// </summary>
        [ConfigurationProperty("maxVocabularyStringLength", DefaultValue = (int)(32768))]
		public int MaxVocabularyStringLength
        {
            get { return (int)base["maxVocabularyStringLength"]; }
            set { base["maxVocabularyStringLength"] = value; }
        }

        [ConfigurationProperty("maxVocabularyStringIndex", DefaultValue = (int)(32768))]
        public int MaxVocabularyStringIndex
        {
            get { return (int)base["maxVocabularyStringIndex"]; }
            set { base["maxVocabularyStringIndex"] = value; }
        }

        [ConfigurationProperty("writerProfile", DefaultValue = XmlFastInfosetWriterProfile.Basic)]
        public XmlFastInfosetWriterProfile WriterProfile
        {
            get { return (XmlFastInfosetWriterProfile)base["writerProfile"]; }
            set { base["writerProfile"] = value; }
        }

        [ConfigurationProperty("writerProfileDetails", DefaultValue = null)]
        public WriterProfileDetailsElement WriterProfileDetails
        {
            get { return (WriterProfileDetailsElement)base["writerProfileDetails"]; }
            set { base["writerProfileDetails"] = value; }
        }

        /// <summary>
        /// The string defaults "true" and "PerEncoder" are converted to bool and
        /// FastInfosetSessionMode by the configuration system when the property is defined.
        /// </summary>
        [ConfigurationProperty("permitStateful", DefaultValue = "true")]
        public bool PermitStateful
        {
            get { return (bool)base["permitStateful"]; }
            set { base["permitStateful"] = value; }
        }

        [ConfigurationProperty("sessionMode", DefaultValue = "PerEncoder")]
        public FastInfosetSessionMode SessionMode
        {
            get { return (FastInfosetSessionMode)base["sessionMode"]; }
            set { base["sessionMode"] = value; }
        }

		#region PetPropertyConfigurator

        private class PetPropertyConfigurator : IPropertyConfigurator
        {
            /// <summary>
            /// The registration in the static constructor pairs exactly these two types; any other
            /// source or target throws InvalidCastException.
            /// </summary>
            void IPropertyConfigurator.Configure(object source, object target)
            {
                FastInfosetSettingsElement sourceElement = (FastInfosetSettingsElement)source;
                FastInfosetSettings targetProperty = (FastInfosetSettings)target;

                // Basic is the starting value, so a profile value not matched by any case below
                // results in Basic.
                Sysalin.FastInfoset.XmlFastInfosetWriterProfile profile = Sysalin.FastInfoset.XmlFastInfosetWriterProfile.Basic;

                switch (sourceElement.WriterProfile)
                {
                    case XmlFastInfosetWriterProfile.Basic:
                        profile = Sysalin.FastInfoset.XmlFastInfosetWriterProfile.Basic;
                        break;
                    case XmlFastInfosetWriterProfile.DotNet:
                        profile = Sysalin.FastInfoset.XmlFastInfosetWriterProfile.DotNet;
                        break;
                    case XmlFastInfosetWriterProfile.Literal:
                        profile = Sysalin.FastInfoset.XmlFastInfosetWriterProfile.Literal;
                        break;
                    case XmlFastInfosetWriterProfile.Compact:
                        profile = Sysalin.FastInfoset.XmlFastInfosetWriterProfile.Compact;
                        break;
                }

                // When a details element is present, it receives the profile by reference and may
                // replace or alter it, and the final value is what the target gets. Without it,
                // the profile chosen by the switch is used as is.
                WriterProfileDetailsElement profileDetails = sourceElement.WriterProfileDetails;
                if (profileDetails != null)
                {
                    profileDetails.ApplyConfiguration(ref profile);
                }

                targetProperty.WriterProfile = profile;
                targetProperty.MaxVocabularyStringLength = sourceElement.MaxVocabularyStringLength;
                targetProperty.MaxVocabularyStringIndex = sourceElement.MaxVocabularyStringIndex;
                targetProperty.PermitStateful = sourceElement.PermitStateful;
                targetProperty.SessionMode = sourceElement.SessionMode;
            }
        }

        #endregion
    }
}
