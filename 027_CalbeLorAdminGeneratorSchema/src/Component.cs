/*
 * Root object that GeneratorSchemaTools reads and writes: each list maps to one child section of
 * the Component XML root and holds the menus, features, targets, data sources, data models and
 * files. The class never creates these lists, so any absent section stays null, and
 * ValidateComponent checks for that before each loop.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace CalbeLorAdmin.GeneratorSchema
{
    [XmlRoot("Component")]
    public sealed class Component
    {
		#region Private Fields
		private List<GeneratorSchema.MenuElement> _Menus;
        private System.Collections.Generic.List<GeneratorSchema.Feature> _Features;
        private List<Target> _Targets;
        private List<DataSource> _DataSources;
        private List<DataModel> _DataModels;
        private List< GeneratorSchema.File> filesField;
		#endregion


		#region Properties
		/// <summary>
		/// Each entry in the Menus array is written as a MenuFolder or MenuItem element according
		/// to its runtime type, and read back as that subtype.
		/// </summary>
		[XmlArrayItem(typeof(MenuFolder)), XmlArrayItem(typeof(MenuItem))]
        public List<MenuElement> Menus
        {
            get { return _Menus; }
            set { _Menus = value; }
        }


        public System.Collections.Generic.List<Feature> Features
        {
            get { return _Features; }
            set { _Features = value; }
        }

        public List<Target> Targets
        {
            get { return _Targets; }
            set { _Targets = value; }
        }

        public List<DataSource> DataSources
        {
            get { return _DataSources; }
            set { _DataSources = value; }
        }

        public List<DataModel> DataModels
        {
            get { return _DataModels; }
            set { _DataModels = value; }
        }

        public List< File> Files
        {
            get { return filesField; }
            set { filesField = value; }
        }
		#endregion

	}
}
