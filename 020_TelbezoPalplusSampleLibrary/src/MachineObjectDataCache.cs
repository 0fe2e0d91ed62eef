/*
 * Maps object IDs to machine object data. Each ID may be bound to only one instance, and lookups
 * require the ID to be present.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.SampleLibrary
{
    public class MachineObjectDataCache
    {
        private readonly IDictionary<Guid, IMachineObjectData> cache = new Dictionary<Guid, IMachineObjectData>();

        public bool Contains(Guid objectID)
        {
            return this.cache.ContainsKey(objectID);
        }

        public void Add(Guid objectID, IMachineObjectData machineObjectData)
        {
            if (machineObjectData == null)
            {
                throw new ArgumentNullException("machineObjectData");
            }

            // A new ID is stored; a repeat of the same instance for a known ID does nothing.
            if (!this.cache.ContainsKey(objectID))
            {
                this.cache.Add(objectID, machineObjectData);
                return;
            }

            // The comparison is by reference, so an equal but distinct object under a known ID
            // throws.
            if (machineObjectData != this.cache[objectID])
            {
                throw new PalInvalidOperationException("Different machineObjectData with same objectID!!!");
            }
        }

        /// <summary>
        /// An unknown ID throws, so callers test with Contains first.
        /// </summary>
        public IMachineObjectData GetMachineObjectData(Guid objectID)
        {
            if (!this.cache.ContainsKey(objectID))
            {
                throw new InvalidOperationException("No machineObjectData with given objectID found. Call Contains() first!");
            }

            return this.cache[objectID];
        }

        public void Clear()
        {
            this.cache.Clear();
        }
    }
}
