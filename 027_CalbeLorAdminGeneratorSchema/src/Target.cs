using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace CalbeLorAdmin.GeneratorSchema
{
	/// <summary>
	/// Target Class
	/// </summary>
	public sealed class Target
    {
        /// <summary>
        /// Target Name
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Target Guid
        /// </summary>
        [XmlAttribute("Guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Target Type
        /// </summary>
        [XmlAttribute("Type")]
        public Sage.Common.Contracts.TargetType Type { get; set; }

        /// <summary>
        /// Actionable
        /// </summary>
        [XmlAttribute("Action"), DefaultValue("")]
        public string Action { get; set; }


		/// <summary>
		/// Target Description
		/// </summary>
		[DefaultValue(""), XmlAttribute("Description")]
		public string Description { get; set; }


		/// <summary>
		/// Target Launcher
		/// </summary>
		[DefaultValue(""), XmlAttribute("Launcher")]
		public string Launcher { get; set; }


		/// <summary>
		/// Target Web URL
		/// </summary>
		[XmlAttribute("WebURL"), DefaultValue("")]
        public string WebURL { get; set; }

        /// <summary>
        /// FeatureGuid
        /// </summary>
        [XmlAttribute("FeatureGuid")]
        public string FeatureGuid { get; set; }

        /// <summary>
        /// Target SearchTag
        /// </summary>
        [DefaultValue(""), XmlAttribute("SearchTag")]
        public string SearchTag { get; set; }
    }
}
