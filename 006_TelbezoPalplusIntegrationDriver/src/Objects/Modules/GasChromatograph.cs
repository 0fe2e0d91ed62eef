/*
 * Presents a gas chromatograph module as read-only typed properties over the key-value store
 * inherited from DirectModule. Each getter calls TryGetValue with one fixed key and returns null
 * when the lookup fails, so every property must be null-checked before use. The static TypeName
 * reads the description name from the class attribute by reflection, so it needs no instance.
 */
#pragma warning disable 1591


using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Framework;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules {
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "GCDescription")]
	public class GasChromatograph : DirectModule {
		/// <summary>
		/// Constructor is internal.
		/// </summary>
		internal GasChromatograph() {}
		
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
			get { return typeof(GasChromatograph).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		/// <summary>
		/// Ready, Injected and CryoTrap are typed as IModuleReference; the declared type of the out
		/// variable decides what TryGetValue is asked to produce.
		/// </summary>
		public IModuleReference Ready {
			get {
				IModuleReference value;
				if (TryGetValue("Ready", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		public IModuleReference Injected {
			get {
				IModuleReference value;
				if (TryGetValue("Injected", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}
		
		public IModuleReference CryoTrap {
			get {
				IModuleReference value;
				if (TryGetValue("CryoTrap", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}

		/// <summary>
		/// No default is supplied here: a missing FakeInjectionDelay key simply gives null.
		/// </summary>
		public Quantity FakeInjectionDelay {
			get {
				Quantity value;
				if (TryGetValue("FakeInjectionDelay", out value)) {
					return value;
				}
				else {
					return null;
				}
			}
		}
	} // GasChromatograph
}
#pragma warning restore 1591
