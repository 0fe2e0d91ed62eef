/*
 * Reads a rectangular well plate type from the DirectModule key-value store and exposes its grid
 * size, dimensions, offsets, volume, speeds and flags as read-only typed properties. Every getter
 * hands one fixed key to TryGetValue and returns null when the lookup fails, with value types
 * wrapped in Nullable so a missing key differs from 0 or false. IndexingOrientation_Enum is
 * layered over the raw IndexingOrientation int, and TypeName is read by reflection from the class
 * attribute.
 */
#pragma warning disable 1591

using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Framework;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules {
	/// <summary>
	/// This attribute's description name is what TypeName returns; the [0] index in Metadata throws
	/// if the attribute is missing.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "WellPlateTypeRectangleDescription")]
	public class WellPlateTypeRectangle : DirectModule {
		/// <summary>
		/// Constructor is internal.
		/// </summary>
		internal WellPlateTypeRectangle() {}
		
		/// <summary>
		/// Gets the definition type name for this driver object.
		/// </summary>
		public static new string TypeName {
			get { return Metadata.Name; }
		}
		/// <summary>
		/// Gets the metadata attribute for this driver object.
		/// </summary>
		static DriverModelObjectAttribute Metadata {
			// The attribute is looked up on every call; nothing is cached.
			get { return typeof(WellPlateTypeRectangle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		public Quantity TotalRowLengthY {
			get {
				Quantity value;
				if (TryGetValue("TotalRowLengthY", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity TotalColumnLengthX {
			get {
				Quantity value;
				if (TryGetValue("TotalColumnLengthX", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		/// <summary>
		/// Rows and Columns are int?; a plate of 8 rows and 12 columns reads as 8 and 12, while a
		/// missing key reads as null, not 0.
		/// </summary>
		public System.Nullable<int> Rows {
			get {
				int value;
				if (TryGetValue("Rows", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public System.Nullable<int> Columns {
			get {
				int value;
				if (TryGetValue("Columns", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity LengthX {
			get {
				Quantity value;
				if (TryGetValue("LengthX", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity LengthY {
			get {
				Quantity value;
				if (TryGetValue("LengthY", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity LengthZ {
			get {
				Quantity value;
				if (TryGetValue("LengthZ", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity CavityDepth {
			get {
				Quantity value;
				if (TryGetValue("CavityDepth", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity CavityDiameter {
			get {
				Quantity value;
				if (TryGetValue("CavityDiameter", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		/// <summary>
		/// FirstSampleOffset and SlotOffset are EuclideanVector values; either may be null
		/// independently of the other.
		/// </summary>
		public EuclideanVector FirstSampleOffset {
			get {
				EuclideanVector value;
				if (TryGetValue("FirstSampleOffset", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public EuclideanVector SlotOffset {
			get {
				EuclideanVector value;
				if (TryGetValue("SlotOffset", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity ZTolerance {
			get {
				Quantity value;
				if (TryGetValue("ZTolerance", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		/// <summary>
		/// The stored value is an int, and 1 and 2 are the only values named here.
		/// </summary>
		public enum IndexingOrientationOptions
		{
			RowsDirectionX	= 1,
			ColumnsDirectionY	= 2
		}
		/// <summary>
		/// Converts through text: a stored 2 becomes 2 as a string and then ColumnsDirectionY.
		/// Unnamed numbers such as 0 still parse, to an unnamed value, and a null
		/// IndexingOrientation leaves nothing to parse, so Enum.Parse throws ArgumentException;
		/// check IndexingOrientation first.
		/// </summary>
		public IndexingOrientationOptions IndexingOrientation_Enum {
			get { return (IndexingOrientationOptions)Enum.Parse(typeof(IndexingOrientationOptions), IndexingOrientation.ToString()); }
		}

		public System.Nullable<int> IndexingOrientation {
			get {
				int value;
				if (TryGetValue("IndexingOrientation", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public System.Nullable<int> SlotSpan {
			get {
				int value;
				if (TryGetValue("SlotSpan", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		/// <summary>
		/// MaxVolume is a Quantity under its own key; null means it is not set.
		/// </summary>
		public Quantity MaxVolume {
			get {
				Quantity value;
				if (TryGetValue("MaxVolume", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity PenetrationSpeed {
			get {
				Quantity value;
				if (TryGetValue("PenetrationSpeed", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity DepenetrationSpeed {
			get {
				Quantity value;
				if (TryGetValue("DepenetrationSpeed", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity DefNdlPenetrDepth {
			get {
				Quantity value;
				if (TryGetValue("DefNdlPenetrDepth", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		/// <summary>
		/// SupportsBottomSense and HasFoil are bool?, so an absent key gives null rather than
		/// false.
		/// </summary>
		public System.Nullable<bool> SupportsBottomSense {
			get {
				bool value;
				if (TryGetValue("SupportsBottomSense", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public System.Nullable<bool> HasFoil {
			get {
				bool value;
				if (TryGetValue("HasFoil", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}
	} // WellPlateTypeRectangle
}
#pragma warning restore 1591
