using System;
using System.Linq;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Model;
using Telbezo.Palplus.PalPlusApi.Sampling;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// Implementation of <see cref="ISamplePosition" />.
    /// </summary>
    internal class SamplePosition : IEquatable<SamplePosition>, ISamplePosition
    {

        /// <summary>
        /// Creates a new sample position.
        /// </summary>
        /// <param name="container">Container of the sample reated to this position.</param>
        /// <param name="tray">Tray on which the containment is located.</param>
        /// <param name="slotIndex">Slot index of the container.</param>
        /// <param name="index">Index of the sample withing the container to this position.</param>
        /// <returns>Returns new <see cref="SamplePosition" />.</returns>
        internal static SamplePosition From(MachineObjectReference container, MachineObjectReference tray,
                                            int slotIndex, int index)
        {
            // Nothing is validated here; a null container makes Location and the == comparison
            // throw.
            return new SamplePosition
                       {
                           Container = container,
                           Tray = tray,
                           SlotIndex = slotIndex,
                           Index = index
                       };
        }

        /// <summary>
        /// Gets and sets the value Tray.
        /// </summary>
        internal MachineObjectReference Tray { get; set; }

        /// <summary>
        /// Gets and sets the value Container.
        /// </summary>
        internal MachineObjectReference Container { get; set; }

        #region ISamplePosition

        /// <summary>
        /// Gets the address of the location.
        /// </summary>
        public Uri TrayAddress
        {
            get
            {
                if (Tray == null) return null;

                return Tray.Address;
            }
        }

        /// <summary>
        /// Gets the higher level module reference of the contaier location.
        /// </summary>
        public IModuleReference TrayReference
        {
            get
            {
                if (Tray == null) return null;

                return new ModuleReference(Tray);
            }
        }

        /// <summary>
        /// Gets and sets the value SlotIndex.
        /// </summary>
        public int SlotIndex { get; set; }

        /// <summary>
        /// Gets and sets the value Index.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Provides an equality comparer.
        /// Equal is, if the sample is referenced from the same container, from the same slot index
        /// and  with the same index
        /// </summary>
        /// <param name="other">Other <see cref="SamplePosition" />.</param>
        /// <returns>True if equal.</returns>
        public bool Equals(SamplePosition other)
        {
            // Delegates to the == operator, which compares the container id, slot index and index.
            return (this == other);
        }
        #endregion

        #region private helpers
            /// <summary>
            /// Gets the value Location.
            /// </summary>
            public string Location
            {
                get
                {
                    System.Text.StringBuilder res = new System.Text.StringBuilder();
                    // Builds "Name:SlotN:M". For example, container V1, slot 2 and index 5 give
                    // "V1:Slot2:5".
                    res.Append(Container.ObjectName);
                    res.Append(":Slot");
                    res.Append(SlotIndex);
                    res.Append(':');
                    res.Append(Index);
                    return res.ToString();
                }
            }

            public override string ToString()
            {
                System.Text.StringBuilder res = new System.Text.StringBuilder();
                res.Append("SamplePosition: ");
                res.Append(Location);
                // Closes with "]" although nothing opens a bracket.
                res.Append(']');
                return res.ToString();
            }

            // extend declaration of equal
            // Reference is needed because == is cheked below
            // ReSharper disable once RedundantEqualsSign
            public static bool operator ==(SamplePosition a, SamplePosition b)
            {
                // The reference check also makes two nulls equal; the casts to object below avoid
                // calling this operator again.
                if (Object.ReferenceEquals(a, b))
                {
                    return true;
                }
 
                // If on of the parameters is null return false.
                if (((object)a == null) || ((object)b == null))
                {
                    return false;
                }
                
                // Compare with container, slotindex and index
                return a.Container.ObjectId == b.Container.ObjectId && a.SlotIndex == b.SlotIndex
                            && a.Index == b.Index;
            }

            public static bool operator !=(SamplePosition a, SamplePosition b)
            {
                return !(a == b);
            }
            
            public override bool Equals(object other)
            {
                // If the cast to SamplePosition has failed the is not a SamplePosition
                SamplePosition p = other as SamplePosition;
                if ((object)p == null)
                {
                    return false;
                }
                return Equals(p);
            }

            public override int GetHashCode()
            {
                // Uses the same three fields as ==, so equal positions always get the same hash
                // code.
                int containerHash = Container != null ? Container.ObjectId.GetHashCode() : 0;
                return containerHash ^ SlotIndex.GetHashCode() ^ Index.GetHashCode();
            }
        #endregion
    }
}
