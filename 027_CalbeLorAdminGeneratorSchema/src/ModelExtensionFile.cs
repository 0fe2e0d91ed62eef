/*
 * A File subtype that adds a DataModel attribute. GeneratorSchemaTools registers it as an extra
 * serializer type, so it can sit in Component.Files, and Equal never matches it against a plain
 * File.
 */
using System.Xml.Serialization;
using System.IO;


namespace CalbeLorAdmin.GeneratorSchema
{
    [XmlType("ModelExtensionFile")]
    [System.Serializable()]
    public class ModelExtensionFile : File
    {
        #region Protected Data Members
        protected string _DataModel;
        #endregion

		#region Constructors
		public ModelExtensionFile()
            : base()
        {
        }
		#endregion

		#region Properties
		[XmlAttribute("DataModel")]
        public string DataModel
        {
            get
            {
                return _DataModel;
            }
            set
            {
                _DataModel = value;
            }
        }
        
		#endregion


	}
}
