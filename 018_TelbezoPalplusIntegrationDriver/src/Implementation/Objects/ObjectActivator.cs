using System;
using System.Globalization;
using System.Management.Instrumentation;
using System.Reflection;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.PalPlusApi.Serialization;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects {
	/// <summary>
	/// Provides a structured way to create new driver model objects.
	/// </summary>
	internal static class ObjectActivator {
		

		internal const string MasterCapabilityModuleTypeName = "Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.MasterCapabilityModule";
		/// <summary>
		/// Creates a new dynamically generated driver model object.
		/// </summary>
		/// <param name="objectType">The object's type.</param>
		/// <returns>A new driver model object instance</returns>
		public static object NewObject(Type objectType) {
			// NonPublic is included so types with only internal or private constructors can be
			// created; with null arguments a parameterless constructor is required.
			return Activator.CreateInstance(objectType, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, null, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Caches the resolved type once found; it is never cleared, and a failed lookup is retried
		/// on the next call.
		/// </summary>
		private static Type masterCapability;
		internal static T NewCapability<T>() where T : ICapability {
			// Every capability type gets the same master module instance type; the cast through
			// object only succeeds if that module implements T, otherwise it throws
			// InvalidCastException.
			return (T)(object)NewMasterCapabilityModule();
		}

		internal static DynamicModule NewMasterCapabilityModule() {
			if (masterCapability == null) {
				// Resolved by name at run time, so the module's assembly has to be loadable even
				// though nothing references it at compile time.
				Type type = TypeHelper.GetType(MasterCapabilityModuleTypeName);
				if (type == null) {
					throw new InstanceNotFoundException("The MasterCapabilityModule was not found. Have you included the PalPlusDriverObjects.dll?");
				}
				masterCapability = type;
			}
			return (DynamicModule)NewObject(masterCapability);
		}
	}
}
