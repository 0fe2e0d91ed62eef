/*
 * Converts transfer mode text from configuration into TransferMode values and back. The
 * constructor fills a dictionary keyed by upper-cased names, so ConvertFrom upper-cases its input
 * and looks it up, which makes parsing case-insensitive. ConvertTo writes fixed mixed-case names
 * that read back to the same value. Any other source or destination type goes to the base
 * TypeConverter.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.ServiceModel;

using Sysalin.WCFX;


namespace Sysalin.WCFX.Configuration {
    /// <summary>
    /// Transfer mode type converter
    /// </summary>
    class TransferModeConverter : TypeConverter {
        // Token: 0x06000242 RID: 578 RVA: 0x0000D91B File Offset: 0x0000BB1B
        public TransferModeConverter() {

            // Create dictionary

            _fromString["BUFFERED"] = TransferMode.Buffered;
            // Keys must stay upper-case because ConvertFrom upper-cases the input before looking
            // it up. For example, "streamedResponse" becomes "STREAMEDRESPONSE" and maps to
            // StreamedResponse.
            _fromString["STREAMEDRESPONSE"] = TransferMode.StreamedResponse;
            _fromString["STREAMED"] = TransferMode.Streamed;
            _fromString["STREAMEDREQUEST"] = TransferMode.StreamedRequest;
        }

        // Token: 0x06000260 RID: 608 RVA: 0x0000DDD4 File Offset: 0x0000BFD4
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (typeof(string) == sourceType)
                return true;
            return base.CanConvertFrom(context, sourceType);
        }
        
        // Token: 0x06000265 RID: 613 RVA: 0x0000DDFC File Offset: 0x0000BFFC
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)	{
			if (typeof(TransferMode) == destinationType)
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		// Token: 0x06000267 RID: 615 RVA: 0x0000DE44 File Offset: 0x0000C044
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			if (value is string)	
            {
                string sValue = (string)value;
                sValue = sValue.ToUpper();

                TransferMode mode;
                // Only an exact match on the upper-cased name succeeds, so surrounding spaces
                // cause a miss.
                if (_fromString.TryGetValue(sValue, out mode)) {
                    return mode;
				}

                // A string that matches no key, including the empty string, throws here and is not
                // passed to the base converter.
                throw new ArgumentOutOfRangeException("value", "Value cannot be converted to TranferMode type");
			}
			return base.ConvertFrom(context, culture, value);
		}

		// Token: 0x06000268 RID: 616 RVA: 0x0000DE80 File Offset: 0x0000C080
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if(typeof(string) == destinationType) 
			{
				// The value is cast to TransferMode before each test. Each name returned here
				// upper-cases to a dictionary key, so the output converts back to the same value.
				if (((TransferMode)value) == TransferMode.Streamed)	return "Streamed";
				if (((TransferMode)value) == TransferMode.Buffered)	return "Buffered";
				if (((TransferMode)value) == TransferMode.StreamedRequest) return "StreamedRequest";
				if (((TransferMode)value) == TransferMode.StreamedResponse) return "StreamedResponse";
				// Any TransferMode value other than the four tested ones ends here.
				throw new ArgumentOutOfRangeException("value", "Failed to convert TransferMode value to string");
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		// Token: 0x04000114 RID: 276
		private Dictionary<string, TransferMode> _fromString = new Dictionary<string, System.ServiceModel.TransferMode>();
	}
}
