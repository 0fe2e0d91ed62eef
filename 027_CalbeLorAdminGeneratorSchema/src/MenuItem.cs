/*
 * A leaf menu node whose TargetGuid must name a Target's Guid; validation can drop items whose
 * target is missing.
 */
using System.Xml.Serialization;

namespace CalbeLorAdmin.GeneratorSchema
{
    public sealed class MenuItem : MenuElement
    {
        #region Private Fields

        private string _strTargetGuid;

        #endregion

        #region Properties

        [XmlAttribute("TargetGuid")]
        public string TargetGuid
        {
            get { return _strTargetGuid; }
            set { _strTargetGuid = value; }
        }

        #endregion
    }
}
