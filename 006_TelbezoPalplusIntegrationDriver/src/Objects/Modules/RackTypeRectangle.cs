/*
 * Reads the layout of a rectangular rack module from the DirectModule key-value store and returns
 * each setting as a typed, read-only property. Every getter passes one fixed key string to
 * TryGetValue and yields null on failure, and value types are wrapped in Nullable so a missing key
 * stays distinct from zero or false. IndexingOrientation_Enum builds on the raw
 * IndexingOrientation getter, and the static TypeName reads the class attribute by reflection.
 */
#pragma warning disable 1591

using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Framework;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules {
	/// <summary>
	/// TypeName returns the description name given here; without this attribute the [0] index in
	/// Metadata would throw, because the lookup passes inherit as false and would find nothing.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "RackTypeRectangleDescription")]
	public class RackTypeRectangle : DirectModule {
		/// <summary>
		/// Constructor is internal.
		/// </summary>
		internal RackTypeRectangle() {}
		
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
			// Reflection runs on every access of TypeName; the result is not cached.
			get { return typeof(RackTypeRectangle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		public Quantity TotalRowLengthY {
			get {
				Quantity value;
				// The lookup uses the literal key string, not the property name, so renaming the
				// property still reaches the same stored value.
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
		/// An absent Rows key gives null rather than 0, which callers must handle before arithmetic
		/// such as Rows times Columns.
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
		/// FirstSampleOffset, SlotOffset and AlternateSampleOffset are EuclideanVector values, each
		/// read under its own key and each null when that key is absent.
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
		/// The stored setting is an int; 1 and 2 are the values this enum gives names to.
		/// </summary>
		public enum IndexingOrientationOptions
		{
			RowsDirectionX	= 1,
			ColumnsDirectionY	= 2
		}
		/// <summary>
		/// Turns the int into its decimal text and parses that: a stored 1 gives 1 as text and then
		/// RowsDirectionX. Enum.Parse accepts any numeric text, so a stored 7 yields an unnamed
		/// value 7, and a null IndexingOrientation leaves nothing to parse, so Enum.Parse throws
		/// ArgumentException.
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

		public System.Nullable<int> PenetrationVialIndex {
			get {
				int value;
				if (TryGetValue("PenetrationVialIndex", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public EuclideanVector AlternateSampleOffset {
			get {
				EuclideanVector value;
				if (TryGetValue("AlternateSampleOffset", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		/// <summary>
		/// UsesAdapter is a bool?, so an absent key reads as null, not false.
		/// </summary>
		public System.Nullable<bool> UsesAdapter {
			get {
				bool value;
				if (TryGetValue("UsesAdapter", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}
	} // RackTypeRectangle
}
#pragma warning restore 1591
