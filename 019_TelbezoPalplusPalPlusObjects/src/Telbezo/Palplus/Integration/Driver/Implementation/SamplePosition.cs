using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.RegularExpressions;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
	internal class SamplePosition : ISamplePosition, IEquatable<SamplePosition>
	{
		/// <summary>
		/// Matches "holder:&lt;text&gt;&lt;digits&gt;:&lt;digits&gt;", e.g. "Tray1:Slot3:12" gives
		/// holder "Tray1", slot 3, index 12. The holder is greedy, so for a holder name containing
		/// ':' the last two colon-separated parts are taken as slot and index.
		/// </summary>
		private static readonly Regex holderSlotIndexRegex = new Regex(@"^(?<holder>.+):.+?(?<slot>\d+):(?<index>\d+)$", RegexOptions.Compiled);

		internal static bool ParseVialLocation(string vialLocation, out string containerName, out int slotIndex, out int index)
		{
			Match match = holderSlotIndexRegex.Match(vialLocation);
			if (match.Success)
			{
				containerName = match.Groups["holder"].Value;
				// int.Parse can still throw OverflowException for digit runs too long for an int.
				slotIndex = int.Parse(match.Groups["slot"].Value);
				index = int.Parse(match.Groups["index"].Value);
				return true;
			}
			else
			{
				containerName = null;
				slotIndex = -1;
				// On failure the out values are placeholders and callers must rely on the return
				// value only.
				index = 1;
				return false;
			}
		}

		/// <summary>
		/// Returns null and a sample position when the location is valid; otherwise returns a
		/// message describing the expected format and leaves samplePosition null.
		/// </summary>
		internal static string CheckVialPosition(TraySystem traySystem, string vialPosition, out ISamplePosition samplePosition)
		{
			samplePosition = null;
			string containerName = null;
			int slotIndex;
			int index;

			if (!ParseVialLocation(vialPosition, out containerName, out slotIndex, out index))
			{
				return "TrayHolderName:SlotName:Index, Index [1..Max]";
			}

			TrayContainer trayContainer = traySystem.GetContainer(containerName);
			if (trayContainer == null)
			{
				// An unknown holder name is reported with the generic format, not the given name.
				return $"TrayHolderName:Slot{slotIndex}:{index}, Index [1..Max]";
			}

			TraySlot traySlot = trayContainer.GetSlot(slotIndex);
			if (traySlot == null)
			{
				return $"{containerName}:SlotName:{index}, SlotName [1..{trayContainer.SlotCount}]";
			}

			// A tray without a type or with no bins cannot hold a sample.
			if ((traySlot.TrayTypeObject == null) || (traySlot.BinCount < 1))
			{
				return $"The tray type has not been set on the tray containing '{vialPosition}'";
			}
			// checking for vial type is only important for rack containers but causing troubles
			// for the block heater due to it missing additional knowledge about the bins that
			// are requested (i.e. vials)
			if ((traySlot.TrayKind == TrayKind.Rack) && (traySlot.VialTypeObject == null))
			{
				return $"The vial type has not been set on the tray containing '{vialPosition}'";
			}

			// Indices are 1-based and must not exceed the bin count, e.g. 1..96 for a 96-bin tray.
			if ((index < 1) || (index > traySlot.BinCount))
			{
				return $"{containerName}:Slot{slotIndex}:Index, Index [1..{traySlot.BinCount}]";
			}

			samplePosition = From(trayContainer.ContainerReference, traySlot.TrayReference, slotIndex, index);

			return null;
		}

		internal static SamplePosition From(MachineObjectReference container, MachineObjectReference tray, int slotIndex, int index)
		{
			return new SamplePosition()
				{
					ContainerObjectReference = container,
					TrayObjectReference = tray,
					SlotIndex = slotIndex,
					Index = index
				};
		}

		#region ISamplePosition implementation

		internal MachineObjectReference TrayObjectReference { get; set; }

		internal MachineObjectReference ContainerObjectReference { get; set; }


		#region Implementation of ISamplePosition

		[SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "WebService contract")]
		public Uri TrayAddress => TrayObjectReference == null ? null : TrayObjectReference.Address;

		[Obsolete(@"Just use Tray insted of TrayReferenc")]
		public IModuleReference TrayReference => Tray;

		public IModuleReference Tray => TrayObjectReference == null ? null : new ModuleReference(TrayObjectReference);

		/// <summary>
		/// Throws NullReferenceException when no container reference is set.
		/// </summary>
		public string ContainerName => ContainerObjectReference.ObjectName;

		public int SlotIndex { get; set; }

		public int Index { get; set; }

		public string Location
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				// Produces the same "holder:SlotN:index" form that ParseVialLocation accepts.
				sb.Append(ContainerObjectReference.ObjectName);
				sb.Append(":Slot");
				sb.Append(SlotIndex);
				sb.Append(':');
				sb.Append(Index);
				return sb.ToString();
			}
		}
		#endregion

		#endregion ISamplePosition implementation

		#region overrides

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(@"SamplePosition: ");
			sb.Append(Location);
			sb.Append(']');
			return sb.ToString();
		}

		public bool Equals(SamplePosition other)
		{
			// Delegates to the operator, so equality is by container id, slot and index, and the
			// tray reference is ignored.
			return this == other;
		}

		public static bool operator ==(SamplePosition a, SamplePosition b)
		{
			if (ReferenceEquals(a, b))
				return true;

			if (((object)a == null) || ((object)b == null))
				return false;

			// Both positions must have a container reference here, or this throws.
			return a.ContainerObjectReference.ObjectId == b.ContainerObjectReference.ObjectId && a.SlotIndex == b.SlotIndex && a.Index == b.Index;
		}

		public static bool operator !=(SamplePosition a, SamplePosition b)
		{
			return !(a == b);
		}

		#region Overrides of Object

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		///     <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object other)
		{
			SamplePosition otherVial = other as SamplePosition;
			if (otherVial == null)
				return false;
			return Equals(otherVial);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
		/// </returns>
		public override int GetHashCode()
		{
			// The base hash is replaced whenever a container exists; it only remains when the
			// container is null.
			int hash = base.GetHashCode();
			if (ContainerObjectReference != null)
				hash = ContainerObjectReference.ObjectId.GetHashCode();
			// Uses the same three fields as the equality check, so equal positions hash equally.
			return hash ^ SlotIndex.GetHashCode() ^ Index.GetHashCode();
		}

		#endregion

		#endregion
	}
}
