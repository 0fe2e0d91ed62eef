/*
 * Extends the partial ParameterType with two more subclasses. The XmlInclude attributes on both
 * parts of the class merge, so XmlSerializer treats these alongside the nine subclasses declared
 * with the base.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {

    // The two parameter kinds the scheduler web service sends in a script's parameter lists.
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoubleUnitParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MachineObjectPathParameterType))]
    public partial class ParameterType {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class DoubleUnitParameterType : ParameterType {
        /// <summary>
        /// value is non-nullable, so a missing value attribute reads as 0 and is always written out
        /// again. A missing unit stays null and is omitted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unit { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class MachineObjectPathParameterType : ParameterType {
        /// <summary>
        /// Here value is a string rather than a number, so an absent attribute reads as null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }
    }
}
