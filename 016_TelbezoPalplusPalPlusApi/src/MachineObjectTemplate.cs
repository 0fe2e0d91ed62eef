using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using NLog;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Represents a template containing information about MachineObject relations and parameter values.
    /// </summary>
    public class MachineObjectTemplate
    {
        /// <summary>
        /// Only used to report failures of ApplyToMachineObject and CreateMachineObject, including
        /// failed cleanup.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof (MachineObjectTemplate).FullName);

        //Required

        private readonly IMachineDataService dataService;
        
        //Optional
        
        private ITree<IMachineObjectData> templateRootObject;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataService">Service providing access to machine services</param>
        public MachineObjectTemplate(IMachineDataService dataService) : this(dataService, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataService">Service providing access to machine services</param>
        /// <param name="templateRoot">The machine object to use for creating the template.</param>
        public MachineObjectTemplate(IMachineDataService dataService, IMachineObjectData templateRoot)
        {
            // Checked before anything else so that InitializeWith never runs against a null
            // service.
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            this.dataService = dataService;

            // A null root leaves the template uninitialized; Load must then be called before Save
            // or applying it.
            if (templateRoot != null)
            {
                InitializeWith(templateRoot);
            }
        }
        
        /// <summary>
        /// Returns a value indicating whether the template was initialized or not.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return this.templateRootObject != null;
            }
        }

        /// <summary>
        /// Returns the description reference of the template root object.
        /// </summary>
        public MachineObjectReference DescriptionReference
        {
            get
            {
                // Null exactly when IsInitialized is false.
                return this.templateRootObject == null
                    ? null
                    : this.templateRootObject.Node.MachineObjectDescription.GetReference();
            }
        }

        /// <summary>
        /// Loads a template from a given file.
        /// </summary>
        /// <param name="path">Path of the template file.</param>
        public void Load(string path)
        {
            // The checks run before opening the file, so a bad path never replaces a tree that is
            // already loaded.
            if (String.IsNullOrEmpty(path))
            {
                throw new ArgumentException("path is invalid");
            }

            if (!File.Exists(path))
            {
                throw new FileNotFoundException(string.Format("template file {0} not found", path));
            }

            // templateRootObject is assigned only once DeserializeTemplate returns, so a malformed
            // file leaves the previous tree in place.
            using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // Comments, processing instructions and whitespace are skipped so that the
                // reader's position checks in DeserializeTemplate only ever see elements and text.
                var settings = new XmlReaderSettings
                {
                    IgnoreComments = true,
                    IgnoreProcessingInstructions = true,
                    IgnoreWhitespace = true
                };

                using (var reader = XmlReader.Create(fileStream, settings))
                {
                    templateRootObject = DeserializeTemplate(reader, dataService);
                }
            }
        }

        /// <summary>
        /// Saves the template to a given file.
        /// </summary>
        /// <param name="path">Path of the file to store the template in.</param>
        public void Save(string path)
        {
            // Without a tree there is no root whose description could fill the basedOn attribute.
            if (!IsInitialized)
            {
                throw new InvalidOperationException("The template has to be loaded first.");
            }

            if (String.IsNullOrEmpty(path))
            {
                throw new ArgumentException("path is invalid");
            }

            // FileMode.Create truncates an existing file, so a write that fails partway can leave
            // the old template lost.
            using (var fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                var settings = new XmlWriterSettings { Indent = true };

                using (var writer = XmlWriter.Create(fileStream, settings))
                {
                    SerializeTemplate(writer, templateRootObject);
                }
            }
        }

        /// <summary>
        /// Common operations while initializing the template.
        /// </summary>
        /// <param name="rootObject">The machine object to build the tree for.</param>
        private void InitializeWith(IMachineObjectData rootObject)
        {
            //local function for adding all children of the given machine object)
            Action<MachineObjectTemplateNode> addChildren = null;
            // Walks depth first. A child reference that no longer resolves to an object is skipped
            // along with its whole subtree, so the template can hold fewer objects than the
            // machine does.
            addChildren = currentRoot =>
                            {
                                foreach (var childReference in currentRoot.Node.Children)
                                {
                                    // Only the header and user parameter fragment is fetched, so
                                    // the template holds just those parameters.
                                    var child = dataService.GetMachineObject(childReference, ParameterFragment.HeaderUser);

                                    if (child == null)
                                    {
                                        continue;
                                    }

                                    // Children are copies of what the service returned, so later
                                    // changes to the tree never touch the machine.
                                    var childTree = new MachineObjectTemplateNode(child);
                                    currentRoot.Add(childTree);
                                    addChildren(childTree);
                                }
                            };

            //use a copy of the MachineObjectData instances to ensure that no access to the actual instances is possible
            var root = new MachineObjectTemplateNode(new MachineObjectData((MachineObjectData) rootObject));

            // The tree is fully built before it is assigned, so an exception during the walk
            // leaves the previous template in place.
            addChildren(root);

            templateRootObject = root;
        }

        /// <summary>
        /// Synchronizes the tree below the given machine object with the children tree of this template.
        /// </summary>
        /// <param name="rootObject">The root object to synchronize.</param>
        public void ApplyToMachineObject(IMachineObjectData rootObject)
        {
            // Collects every object created in this call, in creation order, so that a failure can
            // undo exactly these and nothing that existed before.
            var createdObjects = new List<IMachineObjectData>();

            // Only PalException triggers the rollback; any other exception escapes with the new
            // objects left in place.
            try
            {
                //create all children defined by the template
                foreach (var templateSubTree in templateRootObject.Children)
                {
                    // The template root itself is not recreated. Its children are added under
                    // rootObject next to the existing children.
                    CreateSubtree(templateSubTree, rootObject, createdObjects);
                }

                //delete all machine objects that are not defined by the template
                foreach (var childReference in rootObject.Children)
                {
                    // rootObject.Children is read after the creation step, so it can already
                    // include the objects just created; the createdObjects check below keeps
                    // those.
                    var child = dataService.GetMachineObject(childReference);

                    //only creatable objects are removed
                    if (child != null && child.MachineObjectDescription.HasCapability("ICreatable")
                        && !createdObjects.Any(createdObject => createdObject.ObjectId == child.ObjectId))
                    {
                        // Deleted objects are not recorded, so a later failure cannot restore
                        // them. The rollback only removes what was created.
                        dataService.DeleteMachineObject(childReference);
                    }
                }
            }
            catch (PalException e)
            {
                logger.ErrorException("Cannot apply template to MachineObject.", e);
                // Cleanup happens before the rethrow. The original exception is only logged, and
                // callers see just PalOperationFailedException.
                FailAndRecover(createdObjects);
                throw new PalOperationFailedException("Cannot apply template.");
            }
        }

        /// <summary>
        /// Creates the machine object tree defined by the template.
        /// </summary>
        /// <returns>The root machine object of the created tree.</returns>
        public IMachineObjectData CreateMachineObject()
        {
            // The root is added to the list before its children, so the reverse-order rollback
            // deletes it last.
            var createdObjects = new List<IMachineObjectData>();

            try
            {
                // A null parent makes the new object a root, with no parent reference.
                var rootObject = CreateNode(templateRootObject.Node, null);
                createdObjects.Add(rootObject);

                foreach (var templateSubTree in templateRootObject.Children)
                {
                    CreateSubtree(templateSubTree, rootObject, createdObjects);
                }

                return rootObject;
            }
            catch (PalException e)
            {
                logger.ErrorException("Cannot create MachineObjects from template.", e);
                FailAndRecover(createdObjects);
                throw new PalOperationFailedException("Cannot apply template.");
            }
        }

        /// <summary>
        /// Creates the MachineObject of the given node in the given parent machine object, then proceeds with it's child nodes.
        /// </summary>
        /// <param name="subTree">The nodes to create.</param>
        /// <param name="parent">The parent instance.</param>
        /// <param name="createdObjects">Collection that holds all created objects so far.</param>
        private void CreateSubtree(ITree<IMachineObjectData> subTree, IMachineObjectData parent, ICollection<IMachineObjectData> createdObjects)
        {
            // Children are created right after their parent, so every parent in createdObjects
            // comes before its children.
            var createdObject = CreateNode(subTree.Node, parent != null ? parent.GetReference() : null);
            createdObjects.Add(createdObject);

            foreach (var subTreeChild in subTree.Children)
            {
                CreateSubtree(subTreeChild, createdObject, createdObjects);
            }
        }

        /// <summary>
        /// Tries to revert all operations on the MachineObject.
        /// </summary>
        private void FailAndRecover(IEnumerable<IMachineObjectData> createdObjects)
        {
            // Deletes in reverse order so that children go before their parents. For example, with
            // creation order A, A/B, A/B/C, C is deleted first and A last.
            try
            {
                // The cast to MachineObjectData throws InvalidCastException for any other
                // IMachineObjectData implementation, and that is not caught here.
                foreach (MachineObjectData machineObject in createdObjects.Reverse())
                {
                    dataService.DeleteMachineObject(machineObject.GetReference());
                }
            }
            catch (PalException e)
            {
                // The first failed delete ends the cleanup. The remaining objects stay in place
                // and the error is only logged, so the caller's own exception is still thrown.
                logger.ErrorException("Cannot cleanup after error while creating MachineObjects from template.", e);
            }
        }

        /// <summary>
        /// Creates a single MachineObject based on the data of the given node.
        /// </summary>
        /// <param name="original">The node to use to create the MachineObject.</param>
        /// <param name="parent">Reference of the parent object, or null for a root object.</param>
        /// <returns>The created MachineObject.</returns>
        private IMachineObjectData CreateNode(IMachineObjectData original, MachineObjectReference parent)
        {
            // Every created object gets a new Guid, so applying a template never reuses the
            // ObjectIds stored in the file.
            var reference = MachineObjectReference.FromObject(original.DescriptionName, original.Name, Guid.NewGuid());
            var createdObject = parent != null
                ? dataService.CreateMachineObject(reference, parent)
                : dataService.CreateMachineObject(reference);

            foreach (var parameter in original.Parameters)
            {
                // Read-only parameters are skipped because the new object has to supply them
                // itself.
                if (parameter.ParameterDescription.IsReadOnly)
                {
                    continue;
                }

                createdObject.SetValue(parameter.Name, parameter.Value);
            }

            // A single save after all values are set, so a failing SetValue leaves the object
            // created but not saved; it is still undone only if it was already added to
            // createdObjects by the caller.
            dataService.SaveMachineObject(createdObject);

            return createdObject;
        }

        /// <summary>
        /// Writes the given tree to the given stream.
        /// </summary>
        /// <param name="writer">XmlWriter to stream to.</param>
        /// <param name="root">Root of the tree to write.</param>
        private static void SerializeTemplate(XmlWriter writer, ITree<IMachineObjectData> root)
        {
            //local function for serializing a machine object tree
            Action<ITree<IMachineObjectData>> writeMachineObject = null;
            writeMachineObject = currentRoot =>
                                    {
                                        // The objects are written as a flat list of sibling
                                        // elements in depth-first order, with the root first. The
                                        // tree shape can only be restored from each object's own
                                        // Children references.
                                        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(MachineObjectData));
                                        serializer.Serialize(writer, currentRoot.Node);

                                        foreach (var childObject in currentRoot.Children)
                                        {
                                            writeMachineObject(childObject);
                                        }
                                    };

            // The element name and namespace must match what DeserializeTemplate searches for, or
            // saved files cannot be read back.
            writer.WriteStartElement("MachineObjectTemplate", "http://telbezo.ch/pal3/api/v1/");

            writer.WriteStartAttribute("version");
            // Loading only accepts a version exactly equal to XmlSerialization.Version, so
            // changing the version makes all older files unreadable.
            writer.WriteValue(XmlSerialization.Version.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("basedOn");
            writer.WriteValue(root.Node.MachineObjectDescription.Name);
            writer.WriteEndAttribute();

            writeMachineObject(root);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Parses a machine object tree from the given source.
        /// </summary>
        /// <param name="reader">XmlReader to stream from.</param>
        /// <param name="dataService">Instance allowing access to the RDB relative to the given machine data.</param>
        /// <returns>The deserialized machine object.</returns>
        private static ITree<IMachineObjectData> DeserializeTemplate(XmlReader reader, IMachineDataService dataService)
        {
            // Accepts a reader that is already on the root element, or one that is still in front
            // of it, for example on the XML declaration.
            if (reader.Name != "MachineObjectTemplate"
                && !reader.ReadToFollowing("MachineObjectTemplate"))
            {
                throw new XmlException("No template found in file.");
            }

            //parse root element attribute that holds version information
            if (!reader.MoveToAttribute("version"))
            {
                throw new XmlException("Missing version attribute.");
            }

            Version templateVersion;

            try
            {
                // The version string must parse as a System.Version with at least major.minor; an
                // empty value or a value with one part raises an exception here.
                templateVersion = new Version(reader.ReadContentAsString() ?? String.Empty);
            }
            catch (FormatException)
            {
                throw new XmlException("Invalid version attribute.");
            }

            // The versions must match exactly, so even a difference only in the revision number is
            // rejected.
            if (!templateVersion.Equals(XmlSerialization.Version))
            {
                throw new XmlException("Incombatible version: template file does not match expected version.");
            }

            //get name from attribute
            if (!reader.MoveToAttribute("basedOn"))
            {
                throw new XmlException("Missing basedOn attribute.");
            }

            // basedOn is required and must not be empty, but its value is not compared with the
            // root object's description afterwards.
            var machineObjectDescriptionName = reader.ReadContentAsString();

            if (String.IsNullOrEmpty(machineObjectDescriptionName))
            {
                throw new XmlException("Invalid MachineObjectDescription Name specified in attribute basedOn.");
            }

            //go back and deserialize child elements of root element
            reader.MoveToElement();

            var children = new List<MachineObjectData>();

            if (!reader.IsEmptyElement)
            {
                // Deserialize leaves the reader on the node after the element it consumed. If that
                // node is already the next MachineObject, it must be used directly, because
                // ReadToFollowing would skip past it.
                for (var found = reader.ReadToDescendant("MachineObject", "http://telbezo.ch/pal3/api/v1/");
                    found;
                    found = (reader.NodeType == XmlNodeType.Element && reader.Name == "MachineObject")
                                || reader.ReadToFollowing("MachineObject", "http://telbezo.ch/pal3/api/v1/"))
                {
                    var serializer = new System.Xml.Serialization.XmlSerializer(typeof(MachineObjectData));

                    // Any MachineObject element with the same name at a deeper level is also found
                    // by ReadToFollowing and read as a separate entry.
                    var machineObject = serializer.Deserialize(reader) as MachineObjectData;

                    if (machineObject == null)
                    {
                        throw new XmlException("Error while deserializing MachineObjectData.");
                    }

                    //try to find the description that the machine data is based on
                    var machineObjectDescription = dataService.GetMachineObjectDescription(machineObject.DescriptionName);

                    if (machineObjectDescription == null)
                    {
                        throw new XmlException(String.Format("Unsupported child {0} found, cannot read template.", machineObject.DescriptionName));
                    }

                    //tie the child to the real machine object description
                    ((IPartialSerialized) machineObject).CompleteDeserialization(new object[] {machineObjectDescription});

                    children.Add(machineObject);
                }
            }

            reader.Read();

            // Checked after reading so that a root element that is empty and one that has no
            // MachineObject elements both fail the same way.
            if (children.Count == 0)
            {
                throw new XmlException("The template does not contain any data.");
            }

            //local function for restoring machine object tree
            Action<MachineObjectTemplateNode> restoreTree = null;
            // Rebuilds the parent links by matching each child reference's ObjectId against the
            // flat list. A reference with no matching entry is skipped, and an entry that nothing
            // refers to is silently dropped.
            restoreTree = currentRoot =>
                            {
                                foreach (var currentChildReference in currentRoot.Node.Children)
                                {
                                    //The lambda really has to access the ObjectId, do not resolve statically
                                    // ReSharper disable PossibleUnintendedReferenceComparison
                                    var child = children.FirstOrDefault(currentChild => currentChild.ObjectId == currentChildReference.ObjectId);
                                    // ReSharper restore PossibleUnintendedReferenceComparison

                                    if (child == null)
                                    {
                                        continue;
                                    }

                                    var childTree = new MachineObjectTemplateNode(child);
                                    currentRoot.Add(childTree);
                                    restoreTree(childTree);
                                }
                            };

            //restore the whole tree
            var templateRoot = new MachineObjectTemplateNode(children[0]);
            restoreTree(templateRoot);

            return templateRoot;
        }

        /// <summary>
        /// Holds a root object and child tree.
        /// </summary>
        internal class MachineObjectTemplateNode : ITree<IMachineObjectData>
        {
            private readonly IMachineObjectData root;
            /// <summary>
            /// The list grows only through Add, which accepts only MachineObjectTemplateNode, so
            /// every child is a node of this same type.
            /// </summary>
            private readonly IList<ITree<IMachineObjectData>> children = new List<ITree<IMachineObjectData>>();

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="root">Item this instance is a tree of.</param>
            internal MachineObjectTemplateNode(IMachineObjectData root)
            {
                if (root == null)
                {
                    throw new ArgumentNullException("root");
                }

                this.root = root;
            }

            /// <summary>
            /// Adds the given machine object tree to the child collection.
            /// </summary>
            /// <param name="child">Tree to add as child.</param>
            internal void Add(MachineObjectTemplateNode child)
            {
                if (child == null)
                {
                    throw new ArgumentNullException("child");
                }

                this.children.Add(child);
            }

            /// <summary>
            /// Returns the data this instance is a tree of.
            /// </summary>
            public IMachineObjectData Node
            {
                get
                {
                    return root;
                }
            }

            /// <summary>
            /// Returns all children of this node.
            /// </summary>
            public IEnumerable<ITree<IMachineObjectData>> Children
            {
                get
                {
                    return this.children;
                }
            }
        }
    }
}
