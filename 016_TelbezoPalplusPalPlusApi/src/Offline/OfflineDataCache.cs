namespace Telbezo.Palplus.PalPlusApi.Offline
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;


    /// <summary>
    ///     The offline data cache.
    /// </summary>
    internal class OfflineDataCache : IXmlSerializable
    {
        #region Fields

        /// <summary>
        ///     The machine object descriptions by name.
        /// </summary>
        private readonly Dictionary<string, IMachineObjectDescriptionData> machineObjectDescriptionObjects =
            new Dictionary<string, IMachineObjectDescriptionData>();

        /// <summary>
        ///     The activity descriptions by activity name.
        /// </summary>
        private readonly Dictionary<string, IActivityDescriptionData> activityDescriptionObjects =
            new Dictionary<string, IActivityDescriptionData>();

        /// <summary>
        ///     The capability descriptions by name.
        /// </summary>
        private readonly Dictionary<string, ICapabilityDescriptionData> capabilityDescriptionObjects =
            new Dictionary<string, ICapabilityDescriptionData>();

        /// <summary>
        ///     The machine objects by object id.
        /// </summary>
        private readonly Dictionary<Guid, IMachineObjectData> machineObjectDataObjects =
            new Dictionary<Guid, IMachineObjectData>();

        /// <summary>
        ///     Maps the object id of a child machine object to the object id of its parent.
        /// </summary>
        private readonly Dictionary<Guid, Guid> children = new Dictionary<Guid, Guid>();

        #endregion

        /// <summary>
        ///     called when new descriptions are imported
        /// </summary>
        /// <param name="machineObjectDescriptions">MachineObjectDescription of the item.</param>
        /// <param name="activityDescriptions">ActivityDescription of the item.</param>
        /// <param name="capabilityDescriptionData">CapabilityDescriptionData of the item.</param>
        internal void UpdateDescriptions(IEnumerable<IMachineObjectDescriptionData> machineObjectDescriptions, IEnumerable<IActivityDescriptionData> activityDescriptions, IEnumerable<ICapabilityDescriptionData> capabilityDescriptionData)
        {
            // Each call only adds or replaces entries by name. Descriptions not listed in the
            // arguments are kept.
            this.UpdateActivityDescriptions(activityDescriptions);
            this.UpdateMachineObjectDescriptions(machineObjectDescriptions);
            this.UpdateCapabilityDescriptions(capabilityDescriptionData);
        }

        /// <summary>
        ///     Gets a value indicating whether is loaded.
        /// </summary>
        public bool IsLoaded
        {
            get
            {
                // Both machine objects and activity descriptions must be present. Descriptions
                // alone, or an empty cache after Clear, count as not loaded.
                return this.machineObjectDataObjects.Count > 0 && this.activityDescriptionObjects.Count > 0;
            }
        }

        #region Public Methods

        /// <summary>
        ///     Clears the instance.
        /// </summary>
        public void Clear()
        {
            // All five maps are cleared together, so no child link can point into an emptied
            // object map.
            this.machineObjectDescriptionObjects.Clear();
            this.activityDescriptionObjects.Clear();
            this.capabilityDescriptionObjects.Clear();
            this.machineObjectDataObjects.Clear();
            this.children.Clear();
        }
        #endregion

        #region Methods

        /// <summary>
        ///     Updates the machine object description.
        /// </summary>
        /// <param name="machineObjectDescription">Description of the machine object.</param>
        private void UpdateMachineObjectDescriptions(IEnumerable<IMachineObjectDescriptionData> machineObjectDescription)
        {
            foreach (var machineObjectDescriptionData in machineObjectDescription)
            {
                // Entries are keyed by Name, so a later description with the same name replaces
                // the earlier one, also within a single call.
                if (!this.machineObjectDescriptionObjects.ContainsKey(machineObjectDescriptionData.Name))
                {
                    this.machineObjectDescriptionObjects.Add(
                        machineObjectDescriptionData.Name, machineObjectDescriptionData);
                }
                else
                {
                    this.machineObjectDescriptionObjects[machineObjectDescriptionData.Name] =
                        machineObjectDescriptionData;
                }
            }
        }

        /// <summary>
        ///     Updates the capability description.
        /// </summary>
        /// <param name="capabilityDescriptions">Description of the capability.</param>
        private void UpdateCapabilityDescriptions(IEnumerable<ICapabilityDescriptionData> capabilityDescriptions)
        {
            foreach (var capabilityDescriptionData in capabilityDescriptions)
            {
                // Entries are keyed by Name. A later entry with the same name wins.
                if (!this.capabilityDescriptionObjects.ContainsKey(capabilityDescriptionData.Name))
                {
                    this.capabilityDescriptionObjects.Add(capabilityDescriptionData.Name, capabilityDescriptionData);
                }
                else
                {
                    this.capabilityDescriptionObjects[capabilityDescriptionData.Name] = capabilityDescriptionData;
                }
            }
        }

        /// <summary>
        ///     Updates the activity description.
        /// </summary>
        /// <param name="activityDescription">Description of the activity.</param>
        private void UpdateActivityDescriptions(IEnumerable<IActivityDescriptionData> activityDescription)
        {
            foreach (var activityDescriptionData in activityDescription)
            {
                // Entries are keyed by ActivityName. A later entry with the same name wins.
                if (!this.activityDescriptionObjects.ContainsKey(activityDescriptionData.ActivityName))
                {
                    this.activityDescriptionObjects.Add(activityDescriptionData.ActivityName, activityDescriptionData);
                }
                else
                {
                    this.activityDescriptionObjects[activityDescriptionData.ActivityName] = activityDescriptionData;
                }
            }
        }

        /// <summary>
        ///     Updates the machine object.
        /// </summary>
        /// <param name="machineObjects">The machine object.</param>
        internal void UpdateMachineObjects(IEnumerable<IMachineObjectData> machineObjects)
        {
            this.UpdateMachineObjects(machineObjects, false);
        }

        /// <summary>
        ///     Updates the machine object.
        /// </summary>
        /// <param name="machineObjects">The machine object.</param>
        /// <param name="overrideIfExisting">Override existing parameters?</param>
        internal void UpdateMachineObjects(IEnumerable<IMachineObjectData> machineObjects, bool overrideIfExisting)
        {
            foreach (var machineObjectData in machineObjects)
            {
                // With overrideIfExisting false, a new id is added and an existing id is still
                // replaced through the else branch. With true, every id goes straight to the
                // indexer, so the result is the same and the last object for a given id wins.
                if (!overrideIfExisting && !this.machineObjectDataObjects.ContainsKey(machineObjectData.ObjectId))
                {
                    this.machineObjectDataObjects.Add(machineObjectData.ObjectId, machineObjectData);
                }
                else
                {
                    this.machineObjectDataObjects[machineObjectData.ObjectId] = machineObjectData;
                }
            }

            // Rebuilds child-to-parent links from every cached object, not just the new ones, so
            // children listed by an object cached earlier are linked as well. Entries are added or
            // overwritten here and never removed. The cast throws InvalidCastException if any
            // cached object is not a MachineObjectData.
            foreach (MachineObjectData parentData in this.machineObjectDataObjects.Values)
            {
                foreach (var child in parentData.Children)
                {
                    this.children[child.ObjectId] = parentData.ObjectId;
                }
            }
        }

        /// <summary>
        ///     Gets the machine objects.
        /// </summary>
        /// <param name="includeParameters">Include parameters in return values?</param>
        /// <param name="recurse">
        ///     if <see langword="true"/> return all mo if false return only root machine objects
        /// </param>
        /// <returns>a list of the machine object</returns>
        public IEnumerable<IMachineObjectData> GetMachineObjects(bool includeParameters, bool recurse)
        {
            // Without recurse, any object recorded as someone's child is skipped, so only roots
            // are returned. The cast requires every cached object to be a MachineObjectData.
            foreach (MachineObjectData machineObjectData in this.machineObjectDataObjects.Values)
            {
                if (!recurse)
                {
                    if (this.children.ContainsKey(machineObjectData.ObjectId))
                    {
                        continue;
                    }
                }

                if (includeParameters)
                {
                    yield return machineObjectData;
                }
                else
                {
                    // Returns a new object with an empty parameter array. The cached object and
                    // its parameters stay untouched. Children and both kinds of teach points are
                    // carried over.
                    yield return new MachineObjectData(
                        machineObjectData.MachineObjectDescription, 
                        machineObjectData.ObjectId, 
                        machineObjectData.Name,
                        new IParameter[0], 
                        machineObjectData.Children, 
                        machineObjectData.GetTeachPoints(RobotResources.Workspace), 
                        machineObjectData.GetTeachPoints(RobotResources.Joint));
                }
            }
        }

        /// <summary>
        ///     Gets the machine objects by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>the machine object</returns>
        internal IEnumerable<IMachineObjectData> GetMachineObjectByName(string name)
        {
            // Names are not keys, so any number of objects may match, including none. The result
            // is evaluated lazily against the live map.
            return this.machineObjectDataObjects.Values.Where(machineObjectData => machineObjectData.Name == name);
        }

        /// <summary>
        ///     Gets the machine object by guid.
        /// </summary>
        /// <param name="guid">The guid.</param>
        /// <returns>the machine object</returns>
        internal IMachineObjectData GetMachineObject(Guid guid)
        {
            // Returns null when the id is not cached.
            this.machineObjectDataObjects.TryGetValue(guid, out var retVal);

            return retVal;
        }

        /// <summary>
        ///     Gets the machine object description.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>the machine object description</returns>
        internal IMachineObjectDescriptionData GetMachineObjectDescription(string name)
        {
            // Returns null when the name is unknown. A null name throws ArgumentNullException from
            // the dictionary.
            this.machineObjectDescriptionObjects.TryGetValue(name, out var description);

            return description;
        }

        /// <summary>
        ///     Gets the activity description.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>the activity description</returns>
        internal IActivityDescriptionData GetActivityDescription(string name)
        {
            // Returns null when the name is unknown. A null name throws ArgumentNullException from
            // the dictionary.
            this.activityDescriptionObjects.TryGetValue(name, out var retVal);

            return retVal;
        }

        /// <summary>
        ///     Gets the activity descriptions.
        /// </summary>
        /// <returns>a list of all ActivityDescriptions</returns>
        internal IEnumerable<IActivityDescriptionData> GetActivityDescriptions()
        {
            // Returns the live value collection. Changing the cache while enumerating it throws
            // InvalidOperationException.
            return this.activityDescriptionObjects.Values;
        }

        /// <summary>
        ///     Gets the machine object descriptions.
        /// </summary>
        /// <returns>a list of all MachineObjectDescriptions</returns>
        public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptions()
        {
            return this.machineObjectDescriptionObjects.Values;
        }

        /// <summary>
        ///     Gets the capability descriptions.
        /// </summary>
        /// <returns>a list of all CapabilityDescriptions</returns>
        public IEnumerable<ICapabilityDescriptionData> GetCapabilityDescriptions()
        {
            return this.capabilityDescriptionObjects.Values;
        }

        /// <summary>
        ///     Gets the capability description.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>the CapabilityDescription</returns>
        public ICapabilityDescriptionData GetCapabilityDescription(string name)
        {
            // Returns null when the name is unknown. A null name throws ArgumentNullException from
            // the dictionary.
            this.capabilityDescriptionObjects.TryGetValue(name, out var retVal);

            return retVal;
        }

        /// <summary>
        ///     Creates the machine object.
        /// </summary>
        /// <param name="newMachineObject">New machine object.</param>
        /// <param name="parent">The parent.</param>
        /// <exception cref="ArgumentNullException"><paramref name="newMachineObject" /> is null.</exception>
        public void CreateMachineObject(IMachineObjectData newMachineObject, MachineObjectReference parent)
        {
            if (newMachineObject == null)
            {
                throw new ArgumentNullException("newMachineObject");
            }

            // A duplicate id is ignored silently. The existing object and its parent link stay as
            // they were.
            if (this.machineObjectDataObjects.ContainsKey(newMachineObject.ObjectId))
            {
                return;
            }

            this.machineObjectDataObjects.Add(newMachineObject.ObjectId, newMachineObject);

            // The link is made only when the parent is already cached. Otherwise the object is
            // stored as a root. Dictionary.Add throws if the new id is already recorded as a child
            // in the map.
            if (parent != null && this.machineObjectDataObjects.TryGetValue(parent.ObjectId, out var foundParent))
            {
                this.children.Add(newMachineObject.ObjectId, parent.ObjectId);
                ((MachineObjectData)foundParent).AddChild(newMachineObject.GetReference());
            }
        }
        
        /// <summary>
        ///     Deletes the machine object.
        /// </summary>
        /// <param name="machineObject">The machine object.</param>
        /// <exception cref="ArgumentNullException"><paramref name="machineObject" /> is null.</exception>
        public void DeleteMachineObject(IMachineObjectData machineObject)
        {
            if (machineObject == null)
            {
                throw new ArgumentNullException("machineObject");
            }

            // Removing an id that is not cached is a no-op. Links of this object's own children
            // are left in the map.
            this.machineObjectDataObjects.Remove(machineObject.ObjectId);

            // A root has no entry in the map, so there is no parent list to update.
            if (!this.children.TryGetValue(machineObject.ObjectId, out var valueTmp))
            {
                return;
            }

            this.children.Remove(machineObject.ObjectId);

            // The parent may already have been deleted, so its child list is only updated when it
            // is still cached.
            if (this.machineObjectDataObjects.TryGetValue(valueTmp, out var foundParent))
            {
                ((MachineObjectData)foundParent).RemoveChild(machineObject.GetReference());
            }
        }

        /// <summary>
        ///     This method is reserved and should not be used.
        ///     When implementing the IXmlSerializable interface, you should return
        ///     null from this method, and instead, if specifying a custom schema is required, apply:
        ///     XmlSchemaProviderAttribute to the class.
        /// </summary>
        /// <returns>An XmlSchema that describes the XML representation of the object that is produced
        /// by the <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)" />
        /// method and consumed by the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)" />
        /// method.</returns>
        public XmlSchema GetSchema()
        {
            // No schema is provided. The XML layout is defined by WriteXml and ReadXml alone.
            return null;
        }

        /// <summary>
        ///     Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">
        ///     The <see cref="T:System.Xml.XmlReader" /> stream from which the object is deserialized.
        /// </param>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // An empty root element holds no sections. Consume it and leave the cache unchanged,
            // rather than running into the searches below. An empty first section (a machine without
            // activities, written as <ActivityDescriptions />) is no root: it is read below.
            if (reader.IsEmptyElement && reader.Name != "ActivityDescriptions")
            {
                reader.Read();
                return;
            }

            // Skips whitespace and any other nodes up to the first section. The sections are read
            // in the fixed order WriteXml writes them: activity, machine object and capability
            // descriptions, then machine objects.
            while (reader.NodeType != XmlNodeType.Element || reader.Name != "ActivityDescriptions")
            {
                if (!reader.Read())
                {
                    throw new XmlException("missing element ActivityDescriptions");
                }
            }

            // An empty section stays where it is, as the capability section does: ReadToFollowing
            // steps past it to the next one.
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                if (reader.NodeType != XmlNodeType.EndElement && reader.Name != "ActivityDescriptions")
                {
                    List<IActivityDescriptionData> activityDescriptions = new List<IActivityDescriptionData>();

                    while (reader.NodeType != XmlNodeType.EndElement
                           && reader.Name != "ActivityDescriptions")
                    {
                        // EndsWith also accepts prefixed or longer names, for example
                        // "MachineObjectDescription" in the activity section would fail but
                        // "XActivityDescription" would pass.
                        if (reader.NodeType != XmlNodeType.Element || !reader.Name.EndsWith("ActivityDescription"))
                        {
                            throw new XmlException("Expected ActivityDescription element");
                        }

                        // Deserialize consumes the whole element and leaves the reader on the next
                        // node, which is what moves this loop forward.
                        XmlSerializer activityDescriptionXmlSerializer =
                            new XmlSerializer(typeof(ActivityDescriptionData));
                        ActivityDescriptionData activityDescription =
                            (ActivityDescriptionData)activityDescriptionXmlSerializer.Deserialize(reader);
                        activityDescriptions.Add(activityDescription);
                    }

                    this.UpdateActivityDescriptions(activityDescriptions);
                }
            }

            // machine object descriptions
            if (reader.ReadToFollowing("MachineObjectDescriptions") == false)
            {
                throw new XmlException("missing element MachineObjectDescriptions");
            }

            if (!reader.IsEmptyElement)
            {
                reader.Read();
                if (reader.NodeType != XmlNodeType.EndElement && reader.Name != "MachineObjectDescriptions")
                {
                    List<IMachineObjectDescriptionData> moDescriptions =
                        new List<IMachineObjectDescriptionData>();

                    while (reader.NodeType != XmlNodeType.EndElement
                           && reader.Name != "MachineObjectDescriptions")
                    {
                        if (reader.NodeType != XmlNodeType.Element
                            || !reader.Name.EndsWith("MachineObjectDescription"))
                        {
                            throw new XmlException("Expected MachineObjectDescriptions element");
                        }

                        XmlSerializer moXmlSerializer = new XmlSerializer(typeof(MachineObjectDescriptionData));
                        MachineObjectDescriptionData moDescription =
                            moXmlSerializer.Deserialize(reader) as MachineObjectDescriptionData;
                        moDescriptions.Add(moDescription);
                    }

                    this.UpdateMachineObjectDescriptions(moDescriptions);
                }
            }

            // capability descriptions
            if (reader.ReadToFollowing("CapabilityDescriptions") == false)
            {
                throw new XmlException("missing element CapabilityDescriptions");
            }

            // Capabilities are collected into a list that may stay empty, so
            // UpdateCapabilityDescriptions is always called and an empty section changes nothing.
            List<ICapabilityDescriptionData> capabilityDescriptions = new List<ICapabilityDescriptionData>();
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement
                       && reader.Name != "CapabilityDescriptions")
                {
                    if (reader.NodeType != XmlNodeType.Element || !reader.Name.EndsWith("CapabilityDescription"))
                    {
                        throw new XmlException("Expected MachineObjectDescriptions element");
                    }

                    XmlSerializer capabilityXmlSerializer = new XmlSerializer(typeof(CapabilityDescriptionData));
                    CapabilityDescriptionData capabilityDescription =
                        capabilityXmlSerializer.Deserialize(reader) as CapabilityDescriptionData;
                    // A null result is dropped here rather than stored under a null name.
                    if (capabilityDescription != null)
                    {
                        capabilityDescriptions.Add(capabilityDescription);
                    }
                }
            }

            this.UpdateCapabilityDescriptions(capabilityDescriptions);

            // Machine objects
            if (reader.ReadToFollowing("MachineObjects") == false)
            {
                throw new XmlException("missing element MachineObjects");
            }

            // An empty MachineObjects element ends reading with the reader moved past it, leaving
            // the cached objects unchanged.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            reader.Read();
            if (reader.NodeType != XmlNodeType.EndElement && reader.Name != "MachineObjects")
            {
                var machineObjectDataList = new List<IMachineObjectData>();

                while (reader.NodeType != XmlNodeType.EndElement
                       && reader.Name != "MachineObjects")
                {
                    if (reader.NodeType != XmlNodeType.Element || !reader.Name.EndsWith("MachineObject"))
                    {
                        throw new XmlException("Expected MachineObject element");
                    }

                    MachineObjectData machineObjectData =
                        new XmlSerializer(typeof(MachineObjectData)).Deserialize(reader) as MachineObjectData;
                    // Machine object descriptions are read before this section, so the description
                    // can be looked up here. An object whose DescriptionName is not cached is
                    // still added, but without CompleteDeserialization.
                    if (machineObjectData != null
                        && this.machineObjectDescriptionObjects.ContainsKey(machineObjectData.DescriptionName))
                    {
                        ((IPartialSerialized)machineObjectData).CompleteDeserialization(
                            new object[] { this.machineObjectDescriptionObjects[machineObjectData.DescriptionName] });
                    }

                    machineObjectDataList.Add(machineObjectData);
                }

                // The overload without a flag is used, but existing ids are still replaced by what
                // was read.
                this.UpdateMachineObjects(machineObjectDataList);
            }
        }

        /// <summary>
        ///     Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">
        ///     The <see cref="T:System.Xml.XmlWriter" /> stream to which the
        ///     object is serialized.
        /// </param>
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // Activity descriptions
            writer.WriteStartElement("ActivityDescriptions");
            // The sections are written in the same order ReadXml reads them. Changing the order or
            // the element names breaks reading back.
            if (this.activityDescriptionObjects != null)
            {
                // The cast requires every stored activity description to be an
                // ActivityDescriptionData. The element name must match what ReadXml expects.
                foreach (ActivityDescriptionData activityDescription in this.activityDescriptionObjects.Values)
                {
                    writer.WriteStartElement("ActivityDescription");
                    ((IXmlSerializable)activityDescription).WriteXml(writer);
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
            // Each section is flushed once it is written, so the XML written so far is already
            // passed on to the underlying output.
            writer.Flush();

            // MachineObject descriptions
            writer.WriteStartElement("MachineObjectDescriptions");
            if (this.machineObjectDescriptionObjects != null)
            {
                foreach (MachineObjectDescriptionData machineObjectDescription in this.machineObjectDescriptionObjects.Values)
                {
                    writer.WriteStartElement("MachineObjectDescription");
                    ((IXmlSerializable)machineObjectDescription).WriteXml(writer);
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
            writer.Flush();

            // Capability descriptions
            writer.WriteStartElement("CapabilityDescriptions");
            if (this.capabilityDescriptionObjects != null)
            {
                foreach (CapabilityDescriptionData capability in this.capabilityDescriptionObjects.Values)
                {
                    writer.WriteStartElement("CapabilityDescription");
                    ((IXmlSerializable)capability).WriteXml(writer);
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
            writer.Flush();

            // MachineObjects
            writer.WriteStartElement("MachineObjects");
            if (this.machineObjectDataObjects != null)
            {
                // The cast requires every cached object to be a MachineObjectData. Parent links
                // are not written separately. They come back from each object's Children list when
                // UpdateMachineObjects runs in ReadXml.
                foreach (MachineObjectData machineObject in this.machineObjectDataObjects.Values)
                {
                    writer.WriteStartElement("MachineObject");
                    ((IXmlSerializable)machineObject).WriteXml(writer);
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
            writer.Flush();
        }
        /// <summary>
        ///     returns a machine object by reference
        /// </summary>
        /// <param name="reference"> The reference </param>
        /// <returns> The <see cref="IMachineObjectData"/>.</returns>
        public IMachineObjectData GetMachineObjectByReference(MachineObjectReference reference)
        {
            // Scans the values by their own ObjectId rather than using the key. It returns null
            // when none match and throws when more than one value carries the id.
            var foundMachineObjs =
                this.machineObjectDataObjects.Where(p => p.Value.ObjectId == reference.ObjectId);
            var enumerable = foundMachineObjs as KeyValuePair<Guid, IMachineObjectData>[] ?? foundMachineObjs.ToArray();
            if (enumerable.Count() == 0)
            {
                return null;
            }

            if (enumerable.Count() > 1)
            {
                throw new PalOperationFailedException("Several machine objects with same GUID");
            }

            return enumerable.ElementAt(0).Value;
        }

        /// <summary>
        ///     Gets a value indicating whether [is root machine object] [the specified a machine object].
        /// </summary>
        /// <param name="machineObject">The machine object.</param>
        /// <returns><see langword="true"/> if the machine object is root</returns>
        public bool IsRootMachineObject(IMachineObjectData machineObject)
        {
            // Uses only the link map, so an object that is not cached at all also counts as a
            // root.
            return !this.children.ContainsKey(machineObject.ObjectId);
        }

        /// <summary>
        ///     Gets the parent from machine object.
        /// </summary>
        /// <param name="machineObjectToFind">The machine object to find.</param>
        /// <returns>the parent machine object</returns>
        public IMachineObjectData GetParentFromMachineObject(IMachineObjectData machineObjectToFind)
        {
            // Searches the Children lists rather than the link map. If several objects list the
            // same child, the first one in enumeration order is returned. Returns null for a root.
            foreach (var machineObjectData in this.machineObjectDataObjects.Values)
            {
                if (
                    machineObjectData.Children.FirstOrDefault(p => p.ObjectId == machineObjectToFind.ObjectId) != null)
                {
                    return machineObjectData;
                }
            }

            return null;
        }

        #endregion
    }
}
