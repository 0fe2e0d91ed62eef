/*
 * Holds one XmlFastInfosetFormat choice for each primitive value type, and lets callers build,
 * copy and adjust such sets. Every public setter passes its value through CheckValue against a
 * static array of the formats allowed for that type. An unsupported pairing throws
 * ArgumentException and leaves the stored choice as it was. Four preset sets are built once in the
 * static constructor through those same setters, and no preset is ever handed out directly. Each
 * static property returns a fresh Clone, so changes a caller makes stay with that caller. Copying
 * goes field by field through CopyFrom, with no validation step.
 */
using System;

namespace Sysalin.FastInfoset
{
	/// <summary>
	/// Encoding formats used for primitive types by the Fast Infoset writer.
	/// </summary>
	public sealed class XmlFastInfosetWriterProfile
	{
		#region Constructors

		/// <summary>
		/// These are the per-type choices. They are internal, so code in the same assembly can read
		/// or write them without the checks the public setters apply.
		/// </summary>
		internal XmlFastInfosetFormat _dateTimeFormat;
		internal XmlFastInfosetFormat _timeSpanFormat;
		internal XmlFastInfosetFormat _longFormat;
		internal XmlFastInfosetFormat _intFormat;
		internal XmlFastInfosetFormat _shortFormat;
		internal XmlFastInfosetFormat _doubleFormat;
		internal XmlFastInfosetFormat _floatFormat;
		internal XmlFastInfosetFormat _guidFormat;
		internal XmlFastInfosetFormat _booleanFormat;
		internal XmlFastInfosetFormat _decimalFormat;
		internal XmlFastInfosetFormat _stringFormat;

		/// <summary>
		/// Create a new instance of the <see cref="XmlFastInfosetWriterProfile" />.
		/// </summary>
		private XmlFastInfosetWriterProfile()
		{
            // All eleven fields start as Literal and are assigned directly rather than through the
            // setters. Literal appears in every allowed-format array, so each value that has a
            // setter is one its setter would also accept.
            this._dateTimeFormat = XmlFastInfosetFormat.Literal;
            this._timeSpanFormat = XmlFastInfosetFormat.Literal;
            this._longFormat = XmlFastInfosetFormat.Literal;
            this._intFormat = XmlFastInfosetFormat.Literal;
            this._shortFormat = XmlFastInfosetFormat.Literal;
            this._doubleFormat = XmlFastInfosetFormat.Literal;
            this._floatFormat = XmlFastInfosetFormat.Literal;
            this._guidFormat = XmlFastInfosetFormat.Literal;
            this._booleanFormat = XmlFastInfosetFormat.Literal;
            this._decimalFormat = XmlFastInfosetFormat.Literal;
            this._stringFormat = XmlFastInfosetFormat.Literal;
		}

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="source">Profile to copy.</param>
        public XmlFastInfosetWriterProfile(XmlFastInfosetWriterProfile source)
        {
            // Leaves all copying to CopyFrom. A null source fails there with
            // NullReferenceException on the first field read.
            this.CopyFrom(source);
        }

		/// <summary>
		/// Copy from other profile.
		/// </summary>
		public void CopyFrom(XmlFastInfosetWriterProfile source)
		{
            // Overwrites all eleven choices of this instance, including _stringFormat, which has
            // no property. Nothing is checked, so whatever the source holds is taken as is.
            // Because the values are enums, the two instances share no state afterwards.
            this._dateTimeFormat = source._dateTimeFormat;
            this._timeSpanFormat = source._timeSpanFormat;
            this._longFormat = source._longFormat;
            this._intFormat = source._intFormat;
            this._shortFormat = source._shortFormat;
            this._doubleFormat = source._doubleFormat;
            this._floatFormat = source._floatFormat;
            this._guidFormat = source._guidFormat;
            this._booleanFormat = source._booleanFormat;
			this._decimalFormat = source._decimalFormat;
			this._stringFormat = source._stringFormat;
		}

		/// <summary>
		/// Clone object.
		/// </summary>
		/// <returns><see cref="XmlFastInfosetWriterProfile" />.</returns>
		public XmlFastInfosetWriterProfile Clone()
		{
			// Goes through the copy constructor, so the result is a separate instance with the
			// same eleven choices. Later changes to either instance do not affect the other.
			return new XmlFastInfosetWriterProfile(this);
		}

		#endregion

		#region Formatting Traits

        /// <summary>
        /// Get or set datetime encoding format.
        /// </summary>
        public XmlFastInfosetFormat DateTimeFormat
        {
            get { return this._dateTimeFormat; }
            set 
            { 
                // CheckValue runs before the assignment, so a rejected value throws and the old
                // format stays in place. Its bool result is ignored because it either returns true
                // or throws. For example, DotNet passes here because it is in _dateTimeFormatMask,
                // but LongFormat would reject the same value.
                CheckValue(value, _dateTimeFormatMask);
                _dateTimeFormat = value;
            }
        }

        /// <summary>
        /// Get or set decimal encoding format.
        /// </summary>
        public XmlFastInfosetFormat DecimalFormat
        {
            get { return this._decimalFormat; }
            set 
            { 
                // Decimal has the widest mask. It accepts all six formats that appear in any mask,
                // including both Binary and DotNet.
                CheckValue(value, _decimalFormatMask);
                _decimalFormat = value;
            }
        }

        /// <summary>
        /// Get or set timespan encoding format.
        /// </summary>
        public XmlFastInfosetFormat TimeSpanFormat
        {
            get { return this._timeSpanFormat; }
            set 
            { 
                // Only Literal and LiteralNoIndex pass here. Setting Binary or RestrictedAlphabet,
                // for example, throws ArgumentException.
                CheckValue(value, _timeSpanFormatMask);
                _timeSpanFormat = value;
            }
        }
        
        /// <summary>
        /// Get or set integer type encoding format.
        /// </summary>
        public XmlFastInfosetFormat LongFormat
        {
            get { return this._longFormat; }
            set 
            { 
                // Long, int and short share one list of allowed formats: Binary plus the Literal
                // and RestrictedAlphabet forms, but not DotNet.
                CheckValue(value, _longFormatMask);
                _longFormat = value;
            }
        }

        /// <summary>
        /// Get or set integer type encoding format.
        /// </summary>
        public XmlFastInfosetFormat IntFormat
        {
            get { return this._intFormat; }
            set 
            { 
                CheckValue(value, _intFormatMask);
                _intFormat = value;
            }
        }

        /// <summary>
        /// Get or set integer type encoding format.
        /// </summary>
        public XmlFastInfosetFormat ShortFormat
        {
            get { return this._shortFormat; }
            set 
            { 
                CheckValue(value, _shortFormatMask);
                _shortFormat = value;
            }
        }

        /// <summary>
        /// Get or set double type encoding format.
        /// </summary>
        public XmlFastInfosetFormat DoubleFormat
        {
            get { return this._doubleFormat; }
            set 
            { 
                // Double and float accept the same five formats as the integer types, so DotNet is
                // rejected here too.
                CheckValue(value, _doubleFormatMask);
                _doubleFormat = value;
            }
        }
        
        /// <summary>
        /// Get or set float type encoding format.
        /// </summary>
        public XmlFastInfosetFormat FloatFormat
        {
            get { return this._floatFormat; }
            set 
            { 
                CheckValue(value, _floatFormatMask);
                _floatFormat = value;
            }
        }
                
        /// <summary>
        /// Get or set boolean type encoding format.
        /// </summary>
        public XmlFastInfosetFormat BooleanFormat
        {
            get { return this._booleanFormat; }
            set 
            { 
                // Boolean allows only Binary and the two Literal forms. Setting RestrictedAlphabet
                // or DotNet throws.
                CheckValue(value, _booleanFormatMask);
                _booleanFormat = value;
            }
        }
                
        /// <summary>
        /// Get or set Guid type encoding format.
        /// </summary>
        public XmlFastInfosetFormat GuidFormat
        {
            get { return this._guidFormat; }
            set 
            { 
                // Guid has the same three allowed formats as Boolean.
                CheckValue(value, _guidFormatMask);
                _guidFormat = value;
            }
        }
                
        #endregion

		#region Predefined Profiles

        /// <summary>
        /// Literal profile (mostly text based encoding)
        /// </summary>
        public static XmlFastInfosetWriterProfile Literal
        {
            // Returns a copy of the shared instance. A caller may change the result without
            // altering what later callers of this property receive.
            get { return __literal.Clone(); }
        }

        /// <summary>
        /// Basic profile that offers primitive type encoding, but no alphabet encoding.
        /// </summary>
        public static XmlFastInfosetWriterProfile Basic
        {
            // Like Literal, this is a clone, so edits to the returned profile do not leak into the
            // shared preset.
            get { return __basic.Clone(); }
        }

		/// <summary>
		/// Compact profile that offer minimum size at cost of performance.
		/// </summary>
		public static XmlFastInfosetWriterProfile Compact
		{
            // This is also a clone of the shared preset, so the caller can modify it without
            // affecting other callers.
            get { return __compact.Clone(); }
		}

		/// <summary>
		/// Performance profile that uses DotNet encoding for date-time and decimal values.
		/// </summary>
		public static XmlFastInfosetWriterProfile DotNet
		{
            // Hands out a copy of the performance settings.
            get { return __performance.Clone(); }
		}

        #endregion

		/// <summary>
		/// The allowed-format arrays are static field initializers. C# runs them before the static
		/// constructor body, which matters because that body calls the validating setters that read
		/// these arrays. CheckValue scans them linearly, so the order of entries within an array
		/// has no effect.
		/// </summary>
		static readonly XmlFastInfosetFormat[] _dateTimeFormatMask = new XmlFastInfosetFormat[]
            {
                XmlFastInfosetFormat.DotNet, 
                XmlFastInfosetFormat.Literal, 
                XmlFastInfosetFormat.LiteralNoIndex, 
                XmlFastInfosetFormat.RestrictedAlphabet, 
                XmlFastInfosetFormat.RestrictedAlphabetNoIndex,
            };
            
		static readonly XmlFastInfosetFormat[] _decimalFormatMask = new XmlFastInfosetFormat[]
            {
                XmlFastInfosetFormat.Binary, 
                XmlFastInfosetFormat.DotNet, 
                XmlFastInfosetFormat.Literal, 
                XmlFastInfosetFormat.LiteralNoIndex, 
                XmlFastInfosetFormat.RestrictedAlphabet, 
                XmlFastInfosetFormat.RestrictedAlphabetNoIndex
            };
            
		static readonly XmlFastInfosetFormat[] _timeSpanFormatMask = new XmlFastInfosetFormat[]
            {
                XmlFastInfosetFormat.Literal, 
                XmlFastInfosetFormat.LiteralNoIndex, 
            };
            
		static readonly XmlFastInfosetFormat[] _longFormatMask = new XmlFastInfosetFormat[]
            {
                XmlFastInfosetFormat.Binary, 
                XmlFastInfosetFormat.Literal, 
                XmlFastInfosetFormat.LiteralNoIndex, 
                XmlFastInfosetFormat.RestrictedAlphabet, 
                XmlFastInfosetFormat.RestrictedAlphabetNoIndex,
            };
            
		static readonly XmlFastInfosetFormat[] _intFormatMask = new XmlFastInfosetFormat[]
            {
                XmlFastInfosetFormat.Binary, 
                XmlFastInfosetFormat.Literal, 
                XmlFastInfosetFormat.LiteralNoIndex, 
                XmlFastInfosetFormat.RestrictedAlphabet, 
                XmlFastInfosetFormat.RestrictedAlphabetNoIndex,
            };
            
		static readonly XmlFastInfosetFormat[] _shortFormatMask = new XmlFastInfosetFormat[]
            {
                XmlFastInfosetFormat.Binary, 
                XmlFastInfosetFormat.Literal, 
                XmlFastInfosetFormat.LiteralNoIndex, 
                XmlFastInfosetFormat.RestrictedAlphabet, 
                XmlFastInfosetFormat.RestrictedAlphabetNoIndex,
            };
            
		static readonly XmlFastInfosetFormat[] _doubleFormatMask = new XmlFastInfosetFormat[]
            {
                XmlFastInfosetFormat.Binary, 
                XmlFastInfosetFormat.Literal, 
                XmlFastInfosetFormat.LiteralNoIndex, 
                XmlFastInfosetFormat.RestrictedAlphabet, 
                XmlFastInfosetFormat.RestrictedAlphabetNoIndex,
            };
            
		static readonly XmlFastInfosetFormat[] _floatFormatMask = new XmlFastInfosetFormat[]
            {
                XmlFastInfosetFormat.Binary, 
                XmlFastInfosetFormat.Literal, 
                XmlFastInfosetFormat.LiteralNoIndex, 
                XmlFastInfosetFormat.RestrictedAlphabet, 
                XmlFastInfosetFormat.RestrictedAlphabetNoIndex,
            };
            
		static readonly XmlFastInfosetFormat[] _guidFormatMask = new XmlFastInfosetFormat[]
            {
                XmlFastInfosetFormat.Binary, 
                XmlFastInfosetFormat.Literal, 
                XmlFastInfosetFormat.LiteralNoIndex, 
            };
            
		static readonly XmlFastInfosetFormat[] _booleanFormatMask = new XmlFastInfosetFormat[]
            {
                XmlFastInfosetFormat.Binary, 
                XmlFastInfosetFormat.Literal, 
                XmlFastInfosetFormat.LiteralNoIndex, 
            };
            
		/// <summary>
		/// The four shared presets are built once and only ever handed out as clones. __performance
		/// backs the DotNet property.
		/// </summary>
		private static XmlFastInfosetWriterProfile __literal;
        private static XmlFastInfosetWriterProfile __basic;
		private static XmlFastInfosetWriterProfile __performance;
		private static XmlFastInfosetWriterProfile __compact;
        static XmlFastInfosetWriterProfile ()
		{
            // Each preset starts from the all-Literal state set by the private constructor. All
            // four then set the ten formats that have setters, so only _stringFormat stays at that
            // Literal default.
            __literal = new XmlFastInfosetWriterProfile();
            __basic = new XmlFastInfosetWriterProfile();
			__performance = new XmlFastInfosetWriterProfile();
			__compact = new XmlFastInfosetWriterProfile();
            
            // Literal Profile
            __literal.BooleanFormat = XmlFastInfosetFormat.Literal;
            // These assignments repeat the constructor defaults, so the literal preset matches a
            // newly constructed instance.
            __literal.DateTimeFormat = XmlFastInfosetFormat.Literal;
            __literal.DoubleFormat = XmlFastInfosetFormat.Literal;
            __literal.FloatFormat = XmlFastInfosetFormat.Literal;
            __literal.GuidFormat = XmlFastInfosetFormat.Literal;
            __literal.IntFormat = XmlFastInfosetFormat.Literal;
            __literal.LongFormat = XmlFastInfosetFormat.Literal;
            __literal.ShortFormat = XmlFastInfosetFormat.Literal;
            __literal.TimeSpanFormat = XmlFastInfosetFormat.Literal;
            __literal.DecimalFormat = XmlFastInfosetFormat.Literal;
            
            // Performance Profile
            __performance.DateTimeFormat = XmlFastInfosetFormat.DotNet; 
            // DotNet is allowed only by the DateTime and Decimal masks, so the other types here
            // use Binary. TimeSpan has no Binary option and uses LiteralNoIndex instead.
            __performance.DecimalFormat = XmlFastInfosetFormat.DotNet; 
            __performance.TimeSpanFormat = XmlFastInfosetFormat.LiteralNoIndex; 
            __performance.LongFormat = XmlFastInfosetFormat.Binary;
            __performance.IntFormat = XmlFastInfosetFormat.Binary; 
            __performance.ShortFormat = XmlFastInfosetFormat.Binary; 
            __performance.DoubleFormat = XmlFastInfosetFormat.Binary; 
            __performance.FloatFormat = XmlFastInfosetFormat.Binary; 
            __performance.GuidFormat = XmlFastInfosetFormat.Binary; 
            __performance.BooleanFormat = XmlFastInfosetFormat.Binary;
            
            // Basic Profile
            __basic.DateTimeFormat = XmlFastInfosetFormat.RestrictedAlphabet; 
            // TimeSpan stays on Literal because its mask offers neither Binary nor
            // RestrictedAlphabet. DateTime uses RestrictedAlphabet above because its mask has no
            // Binary either.
            __basic.TimeSpanFormat = XmlFastInfosetFormat.Literal; 
            __basic.LongFormat = XmlFastInfosetFormat.Binary;
            __basic.IntFormat = XmlFastInfosetFormat.Binary; 
            __basic.ShortFormat = XmlFastInfosetFormat.Binary; 
            __basic.DoubleFormat = XmlFastInfosetFormat.Binary; 
            __basic.FloatFormat = XmlFastInfosetFormat.Binary; 
            __basic.GuidFormat = XmlFastInfosetFormat.Binary; 
            __basic.BooleanFormat = XmlFastInfosetFormat.Binary;
            __basic.DecimalFormat = XmlFastInfosetFormat.Binary;
            
            // Compact Profile
            __compact.DateTimeFormat = XmlFastInfosetFormat.RestrictedAlphabet; 
            // Guid and Boolean are set to Literal because their masks exclude RestrictedAlphabet.
            // Assigning that value to them would throw during type initialization, which .NET
            // reports as TypeInitializationException on the first use of the class.
            __compact.TimeSpanFormat = XmlFastInfosetFormat.Literal; 
            __compact.LongFormat = XmlFastInfosetFormat.RestrictedAlphabet;
            __compact.IntFormat = XmlFastInfosetFormat.RestrictedAlphabet; 
            __compact.ShortFormat = XmlFastInfosetFormat.RestrictedAlphabet; 
            __compact.DoubleFormat = XmlFastInfosetFormat.RestrictedAlphabet; 
            __compact.FloatFormat = XmlFastInfosetFormat.RestrictedAlphabet; 
            __compact.GuidFormat = XmlFastInfosetFormat.Literal; 
            __compact.BooleanFormat = XmlFastInfosetFormat.Literal;
            __compact.DecimalFormat = XmlFastInfosetFormat.RestrictedAlphabet;
		}

        /// <summary>
        /// Scans the mask and returns true on the first matching format. If nothing matches, it
        /// throws ArgumentException with parameter name "value", so it never returns false. An
        /// empty mask would reject every value.
        /// </summary>
        private static bool CheckValue(XmlFastInfosetFormat value, XmlFastInfosetFormat[] mask)
        {
            foreach (XmlFastInfosetFormat fmt in mask)
            {
                if (value == fmt) return true;
            }

            // The message embeds the rejected format via string.Format, so a bad TimeSpanFormat of
            // Binary, for example, names Binary in the text.
            throw new System.ArgumentException(string.Format(
                "The encoding format [{0}] is not supported for this data type.",
                value), "value");
        }
	}
}
