#pragma warning disable 1591

using System;

using Telbezo.Palplus.Integration.Driver.Framework;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules {
	/// <summary>
	/// The attribute's second argument is the definition type name that TypeName reports; Metadata
	/// indexes the attribute array at [0], so removing the attribute makes TypeName throw.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "AdapterControlDescription")]
	public class AdapterControl : DirectModule {
		/// <summary>
		/// Constructor is internal.
		/// </summary>
		internal AdapterControl() {}
		
		/// <summary>
		/// Gets the definition type name for this driver object.
		/// </summary>
		public static new string TypeName {
			// Hides the base TypeName, so the value returned depends on the static type the caller
			// uses.
			get { return Metadata.Name; }
		}
		/// <summary>
		/// Gets the metadata attribute for this driver object.
		/// </summary>
		static DriverModelObjectAttribute Metadata {
			// The lookup is not inherited (false), so a subclass without its own attribute gets an
			// empty array, and [0] throws IndexOutOfRangeException.
			get { return typeof(AdapterControl).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		/// <summary>
		/// Null means the ToolWriteMapId setting is absent, not that its value is zero.
		/// </summary>
		public System.Nullable<int> ToolWriteMapId {
			get {
				int value;
				if (TryGetValue("ToolWriteMapId", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}
	} // AdapterControl
}
#pragma warning restore 1591
