using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using CalbeLorAdmin.GeneratorSchema;

namespace CalbeLorAdmin.GeneratorAPI
{
    /// <summary>
    /// Accumulates several component definitions into one, merging one file at a time; state
    /// persists across calls so later files are checked against earlier ones.
    /// </summary>
    internal sealed class MergeComponent
    {
        private Component _Component;
        /// <summary>
        /// Keyed by parsed GUID, so differently formatted strings for the same GUID still count as
        /// duplicates.
        /// </summary>
        private Dictionary<Guid, Target> _targets = new Dictionary<Guid, Target>();
        private Dictionary<Guid, Feature> _features = new Dictionary<Guid, Feature>();

        public Component Component
        {
            get { return _Component; }
        }

        public MergeComponent()
        {
            _Component = new Component();
            // Menus is created up front because the menu merge indexes and appends to it without a
            // null check.
            _Component.Menus = new List<MenuElement>();
        }

        public void Merge(string fileName)
        {
            // Relative file paths in the definition are resolved against this file's folder, so
            // the directory is taken from the given name.
            Component c = GeneratorSchemaTools.Deserialize(fileName);

            string xmlPath = Path.GetDirectoryName(Path.GetFullPath(fileName));

            this.Merge(c, xmlPath);
        }

        /// <summary>
        /// Menus are merged first and files last; a duplicate conflict throws partway, leaving
        /// earlier sections of this component already merged.
        /// </summary>
        public void Merge(Component c, string xmlPath)
        {
            this.MergeMenu(c.Menus);
            this.MergeFeatures(c.Features);
            this.MergeTargets(c.Targets);
            this.MergeDataSources(c.DataSources);
            this.MergeDataModels(c.DataModels);
            this.MergeFiles(c.Files, xmlPath);
        }

        private void MergeFiles(List<CalbeLorAdmin.GeneratorSchema.File> files, string xmlPath)
        {
            if ((files != null) && (files.Count > 0))
            {
                if (_Component.Files == null)
                    _Component.Files = new List<CalbeLorAdmin.GeneratorSchema.File>();

                foreach (CalbeLorAdmin.GeneratorSchema.File f in files)
                {
                    // Combine returns f.Path unchanged when it is already rooted, so absolute
                    // paths are kept as they are.
                    f.Path = System.IO.Path.Combine(xmlPath, f.Path);

                    // UriBuilder normalises the path, e.g. "C:\a\..\b\x.dll" becomes "C:\b\x.dll"
                    // in LocalPath.
                    UriBuilder ub = new UriBuilder(f.Path);

                    f.Path = ub.Uri.LocalPath;

                    // Files are never deduplicated; the same file listed in two components appears
                    // twice.
                    _Component.Files.Add(f);
                }
            }
        }

        private void MergeTargets(List<Target> targets)
        {
            if (targets != null)
            {
                Guid g;

                foreach (Target t in targets)
                {
                    // Throws FormatException if a target GUID is missing or malformed.
                    g = new Guid(t.Guid);

                    if (_targets.ContainsKey(g))
                    {
                        // Check whether the two targets are identical

                        CompareElements.CompareTargets(t, _targets[g]);
                    }
                    else
                    {
                        // The first definition of a GUID wins; later identical copies are dropped.
                        _targets.Add(g, t);

                        if (_Component.Targets == null)
                            _Component.Targets = new List<Target>();

                        _Component.Targets.Add(t);
                    }
                }
            }
        }

        private void MergeFeatures(List<Feature> features)
        {
            if (features != null)
            {
                Guid g;

                foreach (Feature f in features)
                {
                    // Throws FormatException if a feature GUID is missing or malformed.
                    g = new Guid(f.Guid);

                    if (_features.ContainsKey(g))
                    {
                        // Check whether the two features are identical

                        CompareElements.CompareFeatures(f, _features[g]);
                    }
                    else
                    {
                        _features.Add(g, f);

                        if (_Component.Features == null)
                            _Component.Features = new List<Feature>();

                        _Component.Features.Add(f);
                    }
                }
            }
        }

        private void MergeMenu(List<MenuElement> menuElements)
        {
            if (menuElements != null)
            {
                foreach (MenuElement me in menuElements)
                {
                    // Elements are merged in document order, so a folder must come before items
                    // whose parent it is for them to nest directly.
                    if (me is MenuFolder)
                    {
                        MenuFolder mf = me as MenuFolder;

                        // Assume the MoveToGuid is not Empty, in which case we cannot tell where to merge it,
                        // it will just be removed from its initial place in the XML document and 
                        // merged into the main element.
                        this.MergeMenuFolder(new Guid(mf.MoveToGuid), mf);
                    }

                    if (me is MenuItem)
                    {
                        MenuItem mi = me as MenuItem;

                        // Assume the MoveToGuid is not Empty, in which case we cannot tell where to merge it,
                        // it will just be removed from its initial place in the XML document and 
                        // merged into the main element.
                        this.MergeMenuItem(new Guid(mi.MoveToGuid), mi);
                    }
                }
            }
        }

        /// <summary>
        /// Places a folder under parentGuid, first adopting any top-level folders and items parked earlier
        /// because this folder did not yet exist, then merging its children recursively.
        /// </summary>
        private void MergeMenuFolder(Guid parentGuid, MenuFolder folder)
        {
            // Check elements in this._Component.Menus that should be moved into this folder

            for (int i = this._Component.Menus.Count - 1; i >= 0; i--)
            {
                // Walks backwards so RemoveAt does not shift entries still to be visited.
                MenuElement parked = this._Component.Menus[i];
                if (parked is MenuFolder || parked is MenuItem)
                {
                    if (new Guid(parked.MoveToGuid).CompareTo(new Guid(folder.Guid)) == 0)
                    {
                        // Should move the folder or item into folder

                        if (folder.MenuFolders == null)
                            folder.MenuFolders = new List<MenuElement>();

                        // The adopted element is added to the incoming folder's children, so the
                        // recursive pass below merges it into the new copy.
                        folder.MenuFolders.Add(parked);

                        parked.MoveToGuid = "";

                        this._Component.Menus.RemoveAt(i);
                    }
                }
            }

            // Check if folder already exists.

            MenuFolder mf = FindMenuFolder(this._Component.Menus, new Guid(folder.Guid));

            // An existing folder with the same GUID is reused; only Name and Icon must agree.
            if (mf != null)
            {
                // Check whether the two folders match - names and icons
                if ((mf.Name != folder.Name) || (mf.Icon != folder.Icon))
                    throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.MergeDifferentMenuFolder, folder.Guid));
            }
            else
            {
                // Need to create new folder and add it to the end of the move to folder
                
                MenuFolder newFolder = new MenuFolder();

                newFolder.Guid = folder.Guid;
                newFolder.Icon = folder.Icon;
                newFolder.Name = folder.Name;
                newFolder.Type = folder.Type;
                newFolder.WebIcon = folder.WebIcon;
                newFolder.WebTitle = folder.WebTitle;
                newFolder.WebURL = folder.WebURL;
                newFolder.Dashboard = folder.Dashboard;
                newFolder.Position = folder.Position;

                // Find destination for the new folder and move folder
                MenuFolder mlf = FindMenuFolder(this._Component.Menus, parentGuid);

                if (mlf != null)
                {
                    if (mlf.MenuFolders == null)
                        mlf.MenuFolders = new List<MenuElement>();

                    mlf.MenuFolders.Add(newFolder);
                }
                else
                {
                    // Main Menu needs to be added, but it cannot be guaranteed it will be created 
                    // at the end. Should work for the current scenario.

                    newFolder.MoveToGuid = parentGuid.ToString();
                    // Parked at top level with MoveToGuid set, so a later folder with that GUID
                    // can adopt it.
                    this._Component.Menus.Add(newFolder);
                }
            }

            // Now deal with the elements in this folder

            if (folder.MenuFolders != null)
            {
                foreach (MenuElement me in folder.MenuFolders)
                {
                    if (me is MenuFolder)
                        this.MergeMenuFolder(new Guid(folder.Guid), (MenuFolder)me);
                    else
                        this.MergeMenuItem(new Guid(folder.Guid), (MenuItem)me);
                }
            }
        }

        private void MergeMenuItem(Guid parentGuid, MenuItem item)
        {
            MenuFolder mf = FindMenuFolder(this._Component.Menus, parentGuid);

            if (mf != null)
            {
                if (mf.MenuFolders == null)
                    mf.MenuFolders = new List<MenuElement>();

                // Items are appended without any duplicate check.
                mf.MenuFolders.Add(item);
            }
            else
            {
                item.MoveToGuid = parentGuid.ToString();
                this._Component.Menus.Add(item);
            }
        }

        /// <summary>
        /// Depth-first search through nested folders; returns the first folder whose GUID matches,
        /// or null.
        /// </summary>
        private MenuFolder FindMenuFolder(List<MenuElement> folders, Guid g)
        {
            if (folders != null)
            {
                foreach (MenuElement me in folders)
                {
                    if (me is MenuFolder)
                    {
                        MenuFolder mf = (MenuFolder)me;

                        if (me is MenuFolder)
                        {
                            if (new Guid(mf.Guid).CompareTo(g) == 0)
                                return mf;

                            MenuFolder nestedFolder = FindMenuFolder(mf.MenuFolders, g);

                            if (nestedFolder != null)
                                return nestedFolder;
                        }
                    }
                }
            }

            return null;
        }

        private void MergeDataSources(List<DataSource> sources)
        {
            if (sources != null)
            {
                if (this._Component.DataSources == null)
                    this._Component.DataSources = new List<DataSource>();

                // Data sources and models are appended as-is, with no duplicate detection.
                this._Component.DataSources.AddRange(sources.ToArray());
            }
        }

        private void MergeDataModels(List<DataModel> models)
        {
            if (models != null)
            {
                if (this._Component.DataModels == null)
                    this._Component.DataModels = new List<DataModel>();

                this._Component.DataModels.AddRange(models.ToArray());
            }
        }
    }
}
