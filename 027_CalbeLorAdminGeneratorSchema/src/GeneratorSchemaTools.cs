using System;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Text;
using Sage.Common.Contracts;

/*
 * 	UID				    Name				Action								Description
 * 
 *  MMS_12_CS_UID		MenuExists			Exception							Menu already exists.
 *  MMS_12_CS_UID		NoTarget			Exception							Target not found.
 *  MMS_12_CS_UID		NoFeature			Exception							Feature not found.
 *  MMS_12_CS_UID		TargetNoRef			Remove Target from XML				Target is not used in the Menu.
 *	MMS_12_CS_UID		FeatureNoRef		Remove Feature from XML				Feature is not used.
 *  MMS_12_CS_UID		DataSourceExist		Exception							DataSource already exists.
 *  MMS_12_CS_UID		DataModelExist		Exception							DataModel alredy exists.
 * 
 * 
*/
namespace CalbeLorAdmin.GeneratorSchema
{
    public static class GeneratorSchemaTools
    {
        // Every overload reads and writes with this serializer, which registers ModelExtensionFile as an
        // extra type, so a File of that type reads and writes. It is built once: a serializer made with
        // extra types is not cached, and each one made loads another generated assembly.
        private static readonly XmlSerializer ComponentSerializer = new XmlSerializer(typeof(Component), new Type[] { typeof(ModelExtensionFile) });

		#region Public Methods

		/// <summary>
		/// Gets the schema.
		/// </summary>
		/// <returns></returns>
		public static XmlSchema GetSchema()
        {
            // The XSD is an embedded resource named after the assembly; renaming the assembly or
            // the resource makes the stream null and Read fail.
            Assembly assembly = Assembly.GetAssembly(typeof(GeneratorSchemaTools));
            Stream str = assembly.GetManifestResourceStream(assembly.GetName().Name + ".Schema.CCGSchema.xsd");
            XmlSchema schema = XmlSchema.Read(str, null);

            return (schema);
        }


		/// <summary>
		/// Deserialize a Component.
		/// </summary>
		/// <param name="path">Path to the Component file</param>
		/// <returns>Instanciated Component.</returns>
		public static Component Deserialize(string path)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(GetSchema());
            
            XmlSerializer serializer = ComponentSerializer;
            Component c = null;
            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                c = (Component)serializer.Deserialize(reader);
                reader.Close();
            }
            
            return (c);
        }


		/// <summary>
		/// Deserialize a Component.
		/// </summary>
		/// <param name="str">source stream</param>
		/// <returns>Instanciated Component.</returns>
		public static Component Deserialize(Stream str)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(GetSchema());

            XmlSerializer serializer = ComponentSerializer;
            Component c = null;
            // Rewinds so that a stream already read or written is parsed from the start.
            if (str.Position != 0)
                str.Position = 0;
            using (XmlReader reader = XmlReader.Create(str, settings))
            {
                c = (Component)serializer.Deserialize(reader);
                reader.Close();
            }

            return (c);
        }


		/// <summary>
		/// Serializes from XmlDoc.
		/// </summary>
		/// <param name="xdoc">Source XmlDocument.</param>
		/// <returns>Component</returns>
		public static Component Deserialize(XmlDocument xdoc)
        {
            // Goes through a temporary file so the path overload's schema check and extra types
            // apply; if Deserialize throws, the file is not deleted.
            string path = System.IO.Path.GetTempFileName();
            xdoc.Save(path);
            
            Component c = Deserialize(path);
            System.IO.File.Delete(path);
            
            return c;
        }


		/// <summary>
		/// Serialize a Component to a string.
		/// </summary>
		/// <param name="c">Component to serialize</param>
		/// <returns>The string containing the XML</returns>
		public static string Serialize(Component c)
        {
            // XmlWriter starts with a UTF-8 byte order mark, which GetString keeps as a leading
            // U+FEFF character.
            XmlSerializer serializer = ComponentSerializer;
            byte[] byData = null;

            using (MemoryStream ms = new MemoryStream())
            {
                XmlWriterSettings xws = new XmlWriterSettings();
                xws.Indent = true;
                xws.IndentChars = "  ";
                xws.NewLineOnAttributes = true;

                using (XmlWriter writer = XmlWriter.Create(ms, xws))
                {
                    serializer.Serialize(writer, c);
                    writer.Close();
                }
                ms.Close();
                // ToArray still works after Close on a MemoryStream.
                byData = ms.ToArray();
            }
            
            UTF8Encoding encoder = new UTF8Encoding();
            return (encoder.GetString(byData));
        }


		/// <summary>
		/// Serialize a Component to a byte[]
		/// </summary>
		/// <param name="c">Component to serialize</param>
		/// <returns>A byte[]</returns>
		public static byte[] SerializeToArray(Component c)
        {

            XmlSerializer serializer = ComponentSerializer;
            byte[] byData = null;

            using (MemoryStream ms = new MemoryStream())
            {
                XmlWriterSettings xws = new XmlWriterSettings();
                xws.Indent = true;
                xws.IndentChars = "  ";
                xws.NewLineOnAttributes = true;

                using (XmlWriter writer = XmlWriter.Create(ms, xws))
                {
                    serializer.Serialize(writer, c);
                    writer.Close();
                }
                ms.Close();
                byData = ms.ToArray();
            }

            return byData;
        }
		#endregion


		#region Private Methods

		/// <summary>
		/// Recursive call to check items in a menu element
		/// </summary>
		/// <param name="me"></param>
		/// <param name="menuGuids"></param>
		/// <param name="menuTargetsGuids"></param>
		/// <param name="targetsGuids"></param>
		/// <param name="removeInvalidMenuItems"></param>
		private static void AddMenuItemsToList(MenuElement me,
                                        System.Collections.Generic.List<System.Guid> menuGuids,
                                        System.Collections.Generic.List<System.Guid> menuTargetsGuids,
                                        System.Collections.Generic.List<System.Guid> targetsGuids, bool removeInvalidMenuItems)
        {
            // Is it not in the list already ?
            if (menuGuids.Contains(new Guid(me.Guid)))
            {
                throw new Exception(String.Format(txtRes.MenuFolderExists, me.Guid));
            }
            // Add it to the list
            menuGuids.Add(new Guid(me.Guid));

            MenuFolder mf = me as MenuFolder;
            if (mf == null)
                return;

            if ((mf.MenuFolders != null) && (mf.MenuFolders.Count > 0))
            {
                // Loop through the folder to check the items it contains
                // be careful to go backwards since we can remove some links.
                for (int i = mf.MenuFolders.Count - 1; i >= 0; i--)
                {
                    MenuItem mi = mf.MenuFolders[i] as MenuItem;
                    // MenuItem ?
                    if (mi != null)
                    {
                        // An item needs a TargetGuid or a Dashboard; dashboard-only items have no
                        // target to record.
                        if (string.IsNullOrEmpty(mi.TargetGuid) && string.IsNullOrEmpty(mi.Dashboard))
                        {
                            throw new Exception(String.Format(txtRes.MenuItemNoTarget, me.Guid));
                        }

                        // If no Target, it is a dashboard.
                        if (!String.IsNullOrEmpty(mi.TargetGuid))
                        {
                            // If the target does not exists we remove it
                            if (removeInvalidMenuItems && !targetsGuids.Contains(new Guid(mi.TargetGuid)))
                            {
                                mf.MenuFolders.RemoveAt(i);
                                continue;
                            }

                            // Keep track of the used target, the app will simply override it if needed.
                            // Add it once only
                            if (!menuTargetsGuids.Contains(new Guid(mi.TargetGuid)))
                            {
                                menuTargetsGuids.Add(new Guid(mi.TargetGuid));
                            }
                        }

                        // Is it not in the list already ?
                        if (menuGuids.Contains(new Guid(mi.Guid)))
                        {
                            throw new Exception(String.Format(txtRes.MenuFolderExists, mi.Guid));
                        }
                        menuGuids.Add(new Guid(mi.Guid));

                    }
                }

            }
            // Sub folders!
            if (mf.MenuFolders != null)
            {
                foreach (MenuElement menuElement in mf.MenuFolders)
                {
                    MenuFolder menufolder = menuElement as MenuFolder;
                    if (menufolder != null)
                        AddMenuItemsToList(menuElement, menuGuids, menuTargetsGuids, targetsGuids, removeInvalidMenuItems);
                }
            }
        }


		/// <summary>
		/// Validate the component elements.
		/// </summary>
		/// <param name="c"></param>
		public static void ValidateComponent(Component c)
        {
            ValidateComponent(c, false, false);
        }


		/// <summary>
		/// Validate the component elements.
		/// </summary>
		/// <param name="c"></param>
		/// <param name="removeInvalidMenuItems">flag indicating whether the tool should clean up the Menus to remove invalid menu items</param>
		/// <param name="removeNonReferencedTargets">Flag indicating whether the tool should clean up the Targets to remove non referenced ones</param>
		/// <returns>List of comments</returns>
		public static List<string> ValidateComponent(Component c, bool removeInvalidMenuItems, bool removeNonReferencedTargets)
        {
            // Will contain all the Targets from all the MenuElements in the document.
            List<Guid> menusGuids = new List<Guid>();
            List<Guid> menusTargetsGuids = new List<Guid>();
            List<Guid> targetsGuids = new List<Guid>();
            // Will contain all the Features from all the Targets in the document.
            List<Guid> targetsFeaturesGuids = new List<Guid>();
            List<Guid> featuresGuids = new List<Guid>();
            // Datasources and DMs
            List<string> dataSourceNames = new List<string>();
            List<string> dataModelNames = new List<string>();

            List<string> comment = new List<string>(); 

            Int32 iTotal = 0;

            // Check Targets
            if (c.Targets != null)
            {
                // Targets are gathered first because menu checks resolve against them; duplicate
                // target Guids are not rejected.
                foreach (Target t in c.Targets)
                {
                    targetsGuids.Add(new Guid(t.Guid));
                    iTotal++;
                }
            }

            // Get all the Menus/MenuFolders then their MenuItems.
            if (c.Menus != null)
            {
                foreach (MenuElement me in c.Menus)
                {
                    // Get MenuFolder, then recursively look for MenuFolder/MenuItem.
                    AddMenuItemsToList(me, menusGuids, menusTargetsGuids, targetsGuids, removeInvalidMenuItems);
                    // Move on to the next MenuElement in the list.
                    iTotal++;
                }
            }

            // Valid if all the Targets referenced exist
            foreach (Guid guid in menusTargetsGuids)
            {
                if (!targetsGuids.Contains(guid))
                {
                    throw new Exception(String.Format(txtRes.NoTarget, guid.ToString()));
                }
            }

            // Valid if all the Targets exists in the menus
            if (c.Targets != null)
            {
                // Only DataForm and Workspace targets must be used by a menu; other target types
                // are kept even when nothing refers to them.
                for (int i = c.Targets.Count - 1; i >= 0; i--)
                {
                    Target t = c.Targets[i];
                    if (IsMenuTarget(t) && !menusTargetsGuids.Contains(new Guid(t.Guid)))
                    {
                        if (removeNonReferencedTargets)
                        {
                            comment.Add(string.Format(txtRes.TargetHasNoReferenceDeleted, t.Guid, t.Name));
                            c.Targets.RemoveAt(i);
                        }
                        else
                        {
                            comment.Add(string.Format(txtRes.TargetHasNoReference, t.Guid, t.Name));
                        }
                    }
                }
            }

            // Target Features
            if (c.Targets != null)
            {
                // Runs after unused targets may be removed, so their features then count as unused
                // as well.
                foreach (Target t in c.Targets)
                {
                    Guid guid = new Guid(t.FeatureGuid);
                    // Keep track of the used target, the app will simply override it if needed.
                    // Add it once only
                    if (!targetsFeaturesGuids.Contains(guid))
                    {
                        targetsFeaturesGuids.Add(guid);
                        iTotal++;
                    }
                }
            }
            // Features
            if (c.Features != null)
            {
                foreach (Feature f in c.Features)
                {
                    featuresGuids.Add(new Guid(f.Guid));
                    iTotal++;
                }
            }
            // Valid if all the Features referenced exist
            foreach (Guid guid in targetsFeaturesGuids)
            {
                if (!featuresGuids.Contains(guid))
                {
                    throw new Exception(String.Format(txtRes.NoFeature, guid.ToString()));
                }
            }
            // Valid if all the Features are referenced by the Targets
            if (c.Features != null)
            {
                for (int i = c.Features.Count - 1; i >= 0; i--)
                {
                    Feature f = c.Features[i];
                    if (!targetsFeaturesGuids.Contains(new Guid(f.Guid)))
                    {
                        // The same flag controls removing features as well as targets.
                        if (removeNonReferencedTargets)
                        {
                            comment.Add(string.Format(txtRes.FeatureHasNoReferenceDeleted, f.Guid, f.Name));
                            c.Features.RemoveAt(i);
                        }
                        else
                        {
                            comment.Add(string.Format(txtRes.FeatureHasNoReference, f.Guid, f.Name));
                        }
                    }
                }
            }

            // DataSources
            if (c.DataSources != null)
            {
                foreach (DataSource ds in c.DataSources)
                {
                    if (dataSourceNames.Contains(ds.Name))
                        throw new Exception(String.Format(txtRes.DataSourceExist, ds.Name));

                    dataSourceNames.Add(ds.Name);
                    iTotal++;
                }
            }

            // DataModels
            if (c.DataModels != null)
            {
                foreach (DataModel dm in c.DataModels)
                {
                    if (!dataSourceNames.Contains(dm.DataSourceName))
                        comment.Add( string.Format(txtRes.DataSourceNonExists, dm.DataSourceName));

                    if (dataModelNames.Contains(dm.Name))
                        throw new Exception(String.Format(txtRes.DataModelExist, dm.Name));

                    dataModelNames.Add(dm.Name);
                    iTotal++;
                }
            }

            // Files : Can't contain duplicate files
			if (c.Files != null)
			{
				List<File> files = new List<File>();
				foreach (File fi in c.Files)
				{
					// Each file has to exist at its Path on the machine that runs validation.
					if (!System.IO.File.Exists(fi.Path))
						throw new Exception(String.Format(txtRes.FileDoesNotExist, fi.Path));

					if (!FileIsUnique(fi, files))
						throw new Exception(String.Format(txtRes.DuplicateFile, Path.GetFileName(fi.Path), fi.Type));

					files.Add(fi);
					iTotal++;
				}
			}

            // Counts targets, top-level menus, distinct target features, features, data sources,
            // models and files; zero only adds a comment.
            if (iTotal == 0)
                comment.Add(txtRes.EmptyComponent);

            return (comment);
        }


		/// <summary>
		/// True if the Target is a MenuTarget
		/// </summary>
		/// <param name="t"></param>
		/// <returns></returns>
		private static bool IsMenuTarget(Target t)
        {
            // Decides which targets must be referenced from a menu.
            return ((t.Type == TargetType.DataForm) || (t.Type == TargetType.Workspace));
        }


		/// <summary>
		/// Check whether the file is already unique.
		/// </summary>
		/// <param name="file"></param>
		/// <param name="existing"></param>
		/// <returns></returns>
		private static bool FileIsUnique(File file, ICollection<File> existing)
		{
			foreach (File fi in existing)
			{
				// Uniqueness is file name plus RelativeDeploymentPath plus Type, the parts
				// StoragePath uses, so the same name in different source folders still collides.
				if (Path.GetFileName(fi.Path) == Path.GetFileName(file.Path) &&
					fi.RelativeDeploymentPath == file.RelativeDeploymentPath &&
					fi.Type == file.Type)
					return false;
			}
			return true;
		}
		#endregion


	}
}
