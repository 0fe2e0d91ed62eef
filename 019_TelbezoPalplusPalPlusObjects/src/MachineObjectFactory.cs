/*
 * Turns an untyped machine-object record into its typed wrapper class. Create finds a Type from
 * the record's DescriptionName through MachineObjectProxy. CreateInternal then checks that the
 * type's ModelObjectAttribute name equals that DescriptionName and invokes the type's non-public
 * constructor taking MachineObjectData. An unknown name yields null, not an exception.
 */
using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Base.Exceptions;
using System.Reflection;

namespace Telbezo.Palplus.PalPlusObjects {
	/// <summary>
	/// Provides a factory that is capable of creating a typed <see cref="MachineObjectData"/> object
	/// from an untyped <see cref="MachineObjectData"/> object by reflecting over attributes on the
	/// classes. 
	/// </summary>
	public class MachineObjectFactory {

		/// <summary>
		/// Returns null for an unknown name, and also when the created object is not a
		/// TMachineObject, because as never throws.
		/// </summary>
		public static TMachineObject Create<TMachineObject>( IMachineObjectData other ) where TMachineObject : class, IMachineObjectData {
			return Create( other ) as TMachineObject;
		}
		public static IMachineObjectData Create( IMachineObjectData other ) {
			if ( other == null ) {
				throw new ArgumentNullException( "other" );
			}

			var type = MachineObjectProxy.GetProxyType( other.DescriptionName );
			if ( type != null ) {
				return CreateInternal( type, other );
			}

			return null;
		}

		private static IMachineObjectData CreateInternal( Type type, IMachineObjectData other ) {
			if ( other == null ) {
				throw new ArgumentNullException( "other" );
			}

			// Inherited attributes are included, and only the first one found is used.
			var attributes = type.GetCustomAttributes( typeof(ModelObjectAttribute), true );
			if ( attributes.Length > 0 ) {
				ModelObjectAttribute attribute = (ModelObjectAttribute)attributes[0];

				if ( attribute.Name != other.DescriptionName ) {
					throw new PalInvalidResourceException( "The specified MachineObject is not compatible with the requested type." );
				}

				// Passing the record in a one-element array matches the internal constructors the
				// wrapper classes declare, such as AdapterLiquidD7_57(MachineObjectData).
				var constructor = type.GetConstructor( BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance, null, new Type[] { typeof(MachineObjectData) }, null );
				return constructor.Invoke( new IMachineObjectData[] { other } ) as IMachineObjectData;
			}

			throw new InvalidOperationException( "Unsupported MachineObjectType specified." );
		}
	}
}
