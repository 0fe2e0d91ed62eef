/*
 * Holds per-type value formats from configuration and lays them over a Fast Infoset writer
 * profile. ApplyConfiguration clones the profile, writes only the formats that were set, and hands
 * the clone back through the ref parameter, so the profile object passed in is never changed. Each
 * setting becomes an XmlFastInfosetFormat by matching names, so the two enums must keep the same
 * member names for every value except NotSet.
 */
using System;
using System.Configuration;
using Sysalin.FastInfoset;

namespace Sysalin.WCFX.Configuration
{
    /// <summary>
    /// Per-type formats that refine a chosen Fast Infoset writer profile. A format left NotSet keeps
    /// the profile's own; a format the profile can't take for that type is refused by the profile.
    /// </summary>
    public class WriterProfileDetailsElement : ConfigurationElement
    {
        /// <summary>
        /// Every format defaults to NotSet, so an empty element changes nothing in the profile.
        /// </summary>
        [ConfigurationProperty("dateTimeFormat", DefaultValue = XmlFastInfosetFormatSetting.NotSet)]
        public XmlFastInfosetFormatSetting DateTimeFormat
        {
            get { return (XmlFastInfosetFormatSetting)base["dateTimeFormat"]; }
            set { base["dateTimeFormat"] = value; }
        }

        [ConfigurationProperty("timeSpanFormat", DefaultValue = XmlFastInfosetFormatSetting.NotSet)]
        public XmlFastInfosetFormatSetting TimeSpanFormat
        {
            get { return (XmlFastInfosetFormatSetting)base["timeSpanFormat"]; }
            set { base["timeSpanFormat"] = value; }
        }

        [ConfigurationProperty("longFormat", DefaultValue = XmlFastInfosetFormatSetting.NotSet)]
        public XmlFastInfosetFormatSetting LongFormat
        {
            get { return (XmlFastInfosetFormatSetting)base["longFormat"]; }
            set { base["longFormat"] = value; }
        }

        [ConfigurationProperty("intFormat", DefaultValue = XmlFastInfosetFormatSetting.NotSet)]
        public XmlFastInfosetFormatSetting IntFormat
        {
            get { return (XmlFastInfosetFormatSetting)base["intFormat"]; }
            set { base["intFormat"] = value; }
        }

        [ConfigurationProperty("shortFormat", DefaultValue = XmlFastInfosetFormatSetting.NotSet)]
        public XmlFastInfosetFormatSetting ShortFormat
        {
            get { return (XmlFastInfosetFormatSetting)base["shortFormat"]; }
            set { base["shortFormat"] = value; }
        }

        [ConfigurationProperty("doubleFormat", DefaultValue = XmlFastInfosetFormatSetting.NotSet)]
        public XmlFastInfosetFormatSetting DoubleFormat
        {
            get { return (XmlFastInfosetFormatSetting)base["doubleFormat"]; }
            set { base["doubleFormat"] = value; }
        }

        [ConfigurationProperty("floatFormat", DefaultValue = XmlFastInfosetFormatSetting.NotSet)]
        public XmlFastInfosetFormatSetting FloatFormat
        {
            get { return (XmlFastInfosetFormatSetting)base["floatFormat"]; }
            set { base["floatFormat"] = value; }
        }

        [ConfigurationProperty("guidFormat", DefaultValue = XmlFastInfosetFormatSetting.NotSet)]
        public XmlFastInfosetFormatSetting GuidFormat
        {
            get { return (XmlFastInfosetFormatSetting)base["guidFormat"]; }
            set { base["guidFormat"] = value; }
        }

        [ConfigurationProperty("booleanFormat", DefaultValue = XmlFastInfosetFormatSetting.NotSet)]
        public XmlFastInfosetFormatSetting BooleanFormat
        {
            get { return (XmlFastInfosetFormatSetting)base["booleanFormat"]; }
            set { base["booleanFormat"] = value; }
        }

        [ConfigurationProperty("decimalFormat", DefaultValue = XmlFastInfosetFormatSetting.NotSet)]
        public XmlFastInfosetFormatSetting DecimalFormat
        {
            get { return (XmlFastInfosetFormatSetting)base["decimalFormat"]; }
            set { base["decimalFormat"] = value; }
        }

        /// <summary>
        /// Replaces the profile with a copy that carries the formats set here.
        /// </summary>
        internal void ApplyConfiguration(ref Sysalin.FastInfoset.XmlFastInfosetWriterProfile profile)
        {
            // Changes go to a clone because the profile passed in may be in use elsewhere.
            Sysalin.FastInfoset.XmlFastInfosetWriterProfile p = profile.Clone();
            // A setter that refuses a format for its type throws here, before profile is
            // reassigned, so the caller keeps the unchanged profile.
            if (DateTimeFormat != XmlFastInfosetFormatSetting.NotSet) p.DateTimeFormat = ToFormat(DateTimeFormat);
            if (TimeSpanFormat != XmlFastInfosetFormatSetting.NotSet) p.TimeSpanFormat = ToFormat(TimeSpanFormat);
            if (LongFormat != XmlFastInfosetFormatSetting.NotSet) p.LongFormat = ToFormat(LongFormat);
            if (IntFormat != XmlFastInfosetFormatSetting.NotSet) p.IntFormat = ToFormat(IntFormat);
            if (ShortFormat != XmlFastInfosetFormatSetting.NotSet) p.ShortFormat = ToFormat(ShortFormat);
            if (DoubleFormat != XmlFastInfosetFormatSetting.NotSet) p.DoubleFormat = ToFormat(DoubleFormat);
            if (FloatFormat != XmlFastInfosetFormatSetting.NotSet) p.FloatFormat = ToFormat(FloatFormat);
            if (GuidFormat != XmlFastInfosetFormatSetting.NotSet) p.GuidFormat = ToFormat(GuidFormat);
            if (BooleanFormat != XmlFastInfosetFormatSetting.NotSet) p.BooleanFormat = ToFormat(BooleanFormat);
            if (DecimalFormat != XmlFastInfosetFormatSetting.NotSet) p.DecimalFormat = ToFormat(DecimalFormat);
            // The caller's variable now points to the new copy; anything still holding the old
            // profile doesn't see these formats.
            profile = p;
        }

        static XmlFastInfosetFormat ToFormat(XmlFastInfosetFormatSetting setting)
        {
            // The format is matched by name: the setting's ToString gives its member name, which
            // Enum.Parse looks up in XmlFastInfosetFormat. NotSet never gets here because every
            // call is guarded. A setting with no member of the same name would make Enum.Parse
            // throw ArgumentException.
            return (XmlFastInfosetFormat)Enum.Parse(typeof(XmlFastInfosetFormat), setting.ToString());
        }
    }
}
