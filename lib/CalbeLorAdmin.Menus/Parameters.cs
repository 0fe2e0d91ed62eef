/*
 * Name/value pairs recorded with a menu option; applying changes turns some names into option
 * attributes and writes the rest as Parameter elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CalbeLorAdmin.Menus
{
    /// <summary>A named value recorded with a menu option (icon, FeatureTargetGuid, Dashboard...).</summary>
    public class Parameter
    {
        /// <summary>
        /// XmlSerializer needs this constructor to read a diff back.
        /// </summary>
        public Parameter()
        {
        }

        public Parameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }

    public class Parameters : List<Parameter>
    {
    }
}
