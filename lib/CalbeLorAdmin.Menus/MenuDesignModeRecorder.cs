using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Sage.Common.Contracts;

namespace CalbeLorAdmin.Menus
{
    /// <summary>
    /// Records changes made to a user menu (folders and items added under a parent), keeps them as
    /// a menu diff (Serialize/Load) and applies them to a menu document in the host's format:
    /// UserMenuDefinition/Options/MenuOption, each MenuOption holding its own Options.
    /// </summary>
    public class MenuDesignModeRecorder
    {
        /// <summary>
        /// Design: applied to the real menu, where a change under a parent the menu lacks is
        /// skipped. ConsoleApp: the console rebuilds menus from the diff alone, so such a parent
        /// is added at the top level to hold the change.
        /// </summary>
        public enum RecorderMode
        {
            Design,
            ConsoleApp
        }

        private const string C_ICON = "icon";
        private const string C_FEATURETARGET = "FeatureTargetGuid";
        private static readonly string[] s_optionAttributes = { "WebTitle", "WebIcon", "WebURL" };

        private MenuChanges _changes = new MenuChanges();

        public MenuChanges Changes
        {
            get { return _changes; }
        }

        /// <summary>Records a folder added under gParent.</summary>
        public void recAddMenu(Guid gParent, string name, Guid guid, Parameters parameters, int position, NavigationItemType type)
        {
            Record(gParent, OptionType.System, name, guid, parameters, position, type);
        }

        /// <summary>Records an item of the given option type added under gParent.</summary>
        public void recAddMenuItem(Guid gParent, OptionType optionType, string name, Guid guid, Parameters parameters, int position, NavigationItemType type)
        {
            Record(gParent, optionType, name, guid, parameters, position, type);
        }

        private void Record(Guid gParent, OptionType optionType, string name, Guid guid, Parameters parameters, int position, NavigationItemType type)
        {
            _changes.Items.Add(new MenuChange
            {
                Parent = gParent,
                Guid = guid,
                Name = name,
                OptionType = optionType,
                Position = position,
                NavigationItemType = type,
                Parameters = parameters == null ? new List<Parameter>() : new List<Parameter>(parameters)
            });
        }

        /// <summary>The recorded changes as the bytes of a menu diff file.</summary>
        public byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new XmlSerializer(typeof(MenuChanges)).Serialize(ms, _changes);
                return ms.ToArray();
            }
        }

        public void Load(Stream stream)
        {
            _changes = (MenuChanges)new XmlSerializer(typeof(MenuChanges)).Deserialize(stream);
        }

        public void Load(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                Load(fs);
            }
        }

        /// <summary>
        /// Applies the changes, in the order recorded, to target. An option is placed among its
        /// parent's options by Position; adding a Guid that is already there updates that option
        /// and keeps its children. The changes only add, so revert (the untouched base menu) is
        /// not read.
        /// </summary>
        public void ApplyChanges(XmlDocument target, XmlDocument revert, RecorderMode mode)
        {
            XmlElement rootOptions = GetOptions(target.DocumentElement);
            foreach (MenuChange change in _changes.Items)
            {
                XmlElement parent = FindOption(target, change.Parent);
                if (parent == null)
                {
                    if (mode != RecorderMode.ConsoleApp)
                        continue;
                    parent = target.CreateElement("MenuOption");
                    parent.SetAttribute("Guid", change.Parent.ToString());
                    parent.SetAttribute("Type", OptionType.System.ToString());
                    rootOptions.AppendChild(parent);
                }

                XmlElement option = FindOption(target, change.Guid);
                if (option == null)
                {
                    option = target.CreateElement("MenuOption");
                }
                else
                {
                    option.ParentNode.RemoveChild(option);
                    option.Attributes.RemoveAll();
                    XmlNode oldParameters = option.SelectSingleNode("Parameters");
                    if (oldParameters != null)
                        option.RemoveChild(oldParameters);
                }
                SetOption(option, change);
                Insert(GetOptions(parent), option, change.Position);
            }
        }

        private static void SetOption(XmlElement option, MenuChange change)
        {
            option.SetAttribute("Guid", change.Guid.ToString());
            option.SetAttribute("Name", change.Name);
            option.SetAttribute("Type", change.OptionType.ToString());
            option.SetAttribute("Position", change.Position.ToString());
            option.SetAttribute("NavigationItemType", change.NavigationItemType.ToString());

            XmlElement parameters = null;
            foreach (Parameter p in change.Parameters)
            {
                if (p.Name == C_ICON)
                    option.SetAttribute("Icon", p.Value);
                else if (p.Name == C_FEATURETARGET)
                    option.SetAttribute("FeatureTargetGUID", p.Value);
                else if (Array.IndexOf(s_optionAttributes, p.Name) >= 0)
                    option.SetAttribute(p.Name, p.Value);
                else
                {
                    if (parameters == null)
                    {
                        parameters = option.OwnerDocument.CreateElement("Parameters");
                        option.InsertBefore(parameters, option.FirstChild);
                    }
                    XmlElement parameter = option.OwnerDocument.CreateElement("Parameter");
                    parameter.SetAttribute("Type", p.Name);
                    parameter.SetAttribute("Value", p.Value);
                    parameters.AppendChild(parameter);
                }
            }
        }

        /// <summary>Before the first option with a higher Position, so equal positions keep their order.</summary>
        private static void Insert(XmlElement options, XmlElement option, int position)
        {
            foreach (XmlNode node in options.ChildNodes)
            {
                XmlElement sibling = node as XmlElement;
                int siblingPosition;
                if (sibling != null && int.TryParse(sibling.GetAttribute("Position"), out siblingPosition) && siblingPosition > position)
                {
                    options.InsertBefore(option, sibling);
                    return;
                }
            }
            options.AppendChild(option);
        }

        private static XmlElement GetOptions(XmlElement owner)
        {
            XmlElement options = owner.SelectSingleNode("Options") as XmlElement;
            if (options == null)
            {
                options = owner.OwnerDocument.CreateElement("Options");
                owner.AppendChild(options);
            }
            return options;
        }

        private static XmlElement FindOption(XmlDocument doc, Guid guid)
        {
            foreach (XmlElement option in doc.GetElementsByTagName("MenuOption"))
            {
                Guid g;
                if (Guid.TryParse(option.GetAttribute("Guid"), out g) && g == guid)
                    return option;
            }
            return null;
        }
    }

    /// <summary>The changes a recorder holds, in the order they were made.</summary>
    [XmlRoot("MenuChanges")]
    public class MenuChanges
    {
        public MenuChanges()
        {
            Items = new List<MenuChange>();
        }

        [XmlElement("Change")]
        public List<MenuChange> Items { get; set; }

        public int ChangesCount
        {
            get { return Items.Count; }
        }
    }

    /// <summary>One option added under Parent.</summary>
    public class MenuChange
    {
        [XmlAttribute]
        public Guid Parent { get; set; }

        [XmlAttribute]
        public Guid Guid { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public OptionType OptionType { get; set; }

        [XmlAttribute]
        public int Position { get; set; }

        [XmlAttribute]
        public NavigationItemType NavigationItemType { get; set; }

        [XmlElement("Parameter")]
        public List<Parameter> Parameters { get; set; }
    }
}
