using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Serves as a type description for the SelectorValve component. This component is a special 
	/// implementation of a common multi-position valve.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class SelectorValveType : MachineObjectData, ITemplateBasedMachineObjectType, IValveType
	{
		/// <summary>
		/// Registered as the type name through the ModelObject attribute; renaming it changes the
		/// type name this object is known by.
		/// </summary>
		public const string TypeName = "SelectorValveTypeDescription";
		
		//############### constructor declaration ###############
		internal SelectorValveType(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new SelectorValveType CreateUpdateObject()
		{
			// Converts the base update copy back to SelectorValveType.
			return base.CreateUpdateObject().ToModelObject<SelectorValveType>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   // Index 0 relies on the ModelObject attribute declared on this class.
			   return typeof(SelectorValveType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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

		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get 
			{ 
				return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); 
			}
		}

		/// <summary>
		/// Defines the number of ports with certain position home and park position are set.
		/// </summary>
		public ParameterAccessor<int> NumberOfPorts
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "NumberOfPorts"); 
			}
		}

		/// <summary>
		/// Valve position in case of a shared rotor valve connected to an additional external valve.
		/// </summary>
		public ParameterAccessor<int> HomePositionPort
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "HomePositionPort"); 
			}
		}

		/// <summary>
		/// Only one port offset exists for this type, unlike the eight offsets of the dilutor
		/// valve.
		/// </summary>
		public ParameterAccessor<double> OffsetPort1
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "OffsetPort1"); 
			}
		}

		/// <summary>
		/// Direction in which ports are counted, held as a raw int; its value meanings are not
		/// defined here.
		/// </summary>
		public ParameterAccessor<int> PortCountDirection
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "PortCountDirection"); 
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
		#endregion
	}
}
