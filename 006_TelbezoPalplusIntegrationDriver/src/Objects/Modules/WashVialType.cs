/*
 * Reads a wash vial type's geometry, needle depths, speeds and two capability flags from the
 * DirectModule key-value store as read-only typed properties. Each getter calls TryGetValue with
 * its own fixed key and returns null on failure; the flags are bool? so that absence is not
 * confused with false. TypeName is resolved by reflection from the attribute on this class.
 */
#pragma warning disable 1591

using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Framework;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules {
	/// <summary>
	/// Metadata indexes the attribute array at [0], so this attribute must stay on the class.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "WashVialTypeDescription")]
	public class WashVialType : DirectModule {
		/// <summary>
		/// Constructor is internal.
		/// </summary>
		internal WashVialType() {}
		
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
			get { return typeof(WashVialType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		/// <summary>
		/// No unit or range check is made on any Quantity returned here.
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

		/// <summary>
		/// PenetrationSpeed and DepenetrationSpeed are separate keys, so one can be present without
		/// the other.
		/// </summary>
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
		/// SupportsBottomSense and IsDetectable give null when their key is absent, so test
		/// HasValue before reading Value.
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

		public System.Nullable<bool> IsDetectable {
			get {
				bool value;
				if (TryGetValue("IsDetectable", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}
	} // WashVialType
}
#pragma warning restore 1591
