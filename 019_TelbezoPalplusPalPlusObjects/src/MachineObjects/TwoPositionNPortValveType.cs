using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Serves as a type description for the TwoPositionNPortValve component. This component is a 
	/// special implementation of a 2-position-Valve..
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class TwoPositionNPortValveType : MachineObjectData, ITemplateBasedMachineObjectType, IValveType
	{
		/// <summary>
		/// Registered as the type name through the ModelObject attribute; renaming it changes the
		/// type name this object is known by.
		/// </summary>
		public const string TypeName = "TwoPositionNPortValveTypeDescription";
		
		//############### constructor declaration ###############
		internal TwoPositionNPortValveType(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new TwoPositionNPortValveType CreateUpdateObject()
		{
			// Converts the base update copy back to TwoPositionNPortValveType.
			return base.CreateUpdateObject().ToModelObject<TwoPositionNPortValveType>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   // Index 0 relies on the ModelObject attribute declared on this class.
			   return typeof(TwoPositionNPortValveType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}		

		/// <summary>
		/// Specifies whether this template defines a producer that can be overwritten by a user (false) or whether this 
		/// template defines a producer that cannot be overwritten by a user(true). By default, all functional templates 
		/// are mutable. Immutable templates are for internal purposes only. 
		/// </summary>
		public ParameterAccessor<bool> IsImmutable
		{
			get 
			{ 
				return new ParameterAccessor<bool>(this, "IsImmutable"); 
			}
		}

		/// <summary>
		/// Boolean flag read like the other parameters; its name string must match the stored
		/// parameter name.
		/// </summary>
		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get 
			{ 
				return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); 
			}
		}

		/// <summary>
		/// Valve position of the active/loaded/bypass configuration
		/// </summary>
		public ParameterAccessor<double> ActiveLoadPosition
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "ActiveLoadPosition"); 
			}
		}

		/// <summary>
		/// Valve position of the standby/load/feed configuration
		/// </summary>
		public ParameterAccessor<double> StandbyInjectPosition
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "StandbyInjectPosition"); 
			}
		}

		/// <summary>
		/// Valve position in case of a shared rotor valve connected to an additional external valve.
		/// </summary>
		public ParameterAccessor<int> HomePosition
		{
			get 
			{ 
				// Int here, while the TwoPositionNPortValve instance holds HomePosition as a
				// string.
				return new ParameterAccessor<int>(this, "HomePosition"); 
			}
		}

		/// <summary>
		/// Time for switching between positions in seconds.
		/// </summary>
		public ParameterAccessor<double> SwitchTime
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "SwitchTime"); 
			}
		}

		/// <summary>
		/// Not used for Velaron valve LC7000. Unknown feature - see X4 documentation.
		/// </summary>
		public ParameterAccessor<double> MoveDelay
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "MoveDelay"); 
			}
		}

		/// <summary>
		/// Not used for Velaron valve LC7000. Synchronize pin logic for external valve connections.
		/// </summary>
		public ParameterAccessor<bool> SyncPinLogic
		{
			get 
			{ 
				return new ParameterAccessor<bool>(this, "SyncPinLogic"); 
			}
		}
		#endregion
	}
}
