/*
 * Exposes a vial module's settings as read-only typed properties over the DirectModule store, and
 * the class also declares IVolatileVial. Each getter asks TryGetValue for one fixed key and
 * returns null when the lookup fails, so callers must check every result. Needle depths and speeds
 * come back as Quantity, while VialType is a reference to another module rather than a stored
 * measurement.
 */
#pragma warning disable 1591

using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Framework;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules {
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "VialDescription")]
	public class Vial : DirectModule, IVolatileVial {
		/// <summary>
		/// Constructor is internal.
		/// </summary>
		internal Vial() {}
		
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
			// Uses typeof(Vial) explicitly, so the attribute is always read from this class.
			get { return typeof(Vial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		/// <summary>
		/// MaxIndex is int?, so a missing key reads as null instead of 0.
		/// </summary>
		public System.Nullable<int> MaxIndex {
			get {
				int value;
				if (TryGetValue("MaxIndex", out value)) {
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

		/// <summary>
		/// MaxNdlPenetrDepth and DefNdlPenetrDepth are separate keys; nothing here checks the
		/// default against the maximum.
		/// </summary>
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
		/// VialType is typed as IModuleReference; null means the key was not found.
		/// </summary>
		public IModuleReference VialType  {
			get {
				IModuleReference value;
				if (TryGetValue("VialType", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}
	} // Vial
}
#pragma warning restore 1591
