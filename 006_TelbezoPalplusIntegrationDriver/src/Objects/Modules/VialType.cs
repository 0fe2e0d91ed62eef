/*
 * Describes a vial type as read-only typed properties over the DirectModule key-value store:
 * dimensions, needle depths, speeds and distances as Quantity, and the cap type as a raw int plus
 * an enum view. Each getter calls TryGetValue with one fixed key and returns null when the lookup
 * fails. CapType_Enum depends on the CapType getter, so it works only when that key is present.
 */
#pragma warning disable 1591

using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Framework;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules {
	/// <summary>
	/// TypeName returns the description name given in this attribute.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "VialTypeDescription")]
	public class VialType : DirectModule {
		/// <summary>
		/// Constructor is internal.
		/// </summary>
		internal VialType() {}
		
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
			get { return typeof(VialType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		/// <summary>
		/// A null result means the key is absent; no getter here falls back to a default.
		/// </summary>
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

		public Quantity MaxNdlPenetrDepth {
			get {
				Quantity value;
				if (TryGetValue("MaxNdlPenetrDepth", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity Diameter {
			get {
				Quantity value;
				if (TryGetValue("Diameter", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity Height {
			get {
				Quantity value;
				if (TryGetValue("Height", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public Quantity Volume {
			get {
				Quantity value;
				if (TryGetValue("Volume", out value)) {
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

		public Quantity StripDistance {
			get {
				Quantity value;
				if (TryGetValue("StripDistance", out value)) {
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

		public Quantity SearchDistance {
			get {
				Quantity value;
				if (TryGetValue("SearchDistance", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		/// <summary>
		/// Value 0 is NoCap, so a stored 0 is a real setting, kept apart from an absent key because
		/// CapType is int?.
		/// </summary>
		public enum CapTypeOptions
		{
			NoCap	= 0,
			MagnetCap	= 1,
			NonMagneticCap	= 2
		}
		/// <summary>
		/// Parses the int's decimal text: a stored 1 gives MagnetCap. A number with no name, such
		/// as 4, still parses to an unnamed value, and a null CapType leaves nothing to parse, so
		/// Enum.Parse throws ArgumentException.
		/// </summary>
		public CapTypeOptions CapType_Enum {
			get { return (CapTypeOptions)Enum.Parse(typeof(CapTypeOptions), CapType.ToString()); }
		}

		public System.Nullable<int> CapType {
			get {
				int value;
				if (TryGetValue("CapType", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}
	} // VialType
}
#pragma warning restore 1591
