using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Serves as a type description for the DilutorValve component. This special valve 
	/// contains of a valve and a stage which can be potentially extended to be like a syringe.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class DilutorValveType : MachineObjectData, ITemplateBasedMachineObjectType, IValveType
	{
		/// <summary>
		/// Registered as the type name through the ModelObject attribute; renaming it changes the
		/// type name this object is known by.
		/// </summary>
		public const string TypeName = "DilutorValveTypeDescription";
		
		//############### constructor declaration ###############
		internal DilutorValveType(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new DilutorValveType CreateUpdateObject()
		{
			// Converts the base update copy back to DilutorValveType.
			return base.CreateUpdateObject().ToModelObject<DilutorValveType>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   // Index 0 relies on the ModelObject attribute declared on this class.
			   return typeof(DilutorValveType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
		/// Command of valve position on which sampling takes place
		/// </summary>
		public ParameterAccessor<int> ToolPositionPort
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "ToolPositionPort"); 
			}
		}

		/// <summary>
		/// Command of valve position on which valve is physically used at switch on
		/// </summary>
		public ParameterAccessor<int> HomePositionPort
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "HomePositionPort"); 
			}
		}

		/// <summary>
		/// Port used while the plunger homes; the DilutorValve instance class has the same
		/// parameter name.
		/// </summary>
		public ParameterAccessor<int> PlungerHomingPositionPort
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "PlungerHomingPositionPort"); 
			}
		}

		/// <summary>
		/// Offsets exist for ports 1 to 8 only, matching the instance class DilutorValve.
		/// </summary>
		public ParameterAccessor<double> OffsetPort1
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "OffsetPort1"); 
			}
		}

		public ParameterAccessor<double> OffsetPort2
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "OffsetPort2"); 
			}
		}

		public ParameterAccessor<double> OffsetPort3
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "OffsetPort3"); 
			}
		}

		public ParameterAccessor<double> OffsetPort4
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "OffsetPort4"); 
			}
		}

		public ParameterAccessor<double> OffsetPort5
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "OffsetPort5"); 
			}
		}

		public ParameterAccessor<double> OffsetPort6
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "OffsetPort6"); 
			}
		}

		public ParameterAccessor<double> OffsetPort7
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "OffsetPort7"); 
			}
		}

		public ParameterAccessor<double> OffsetPort8
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "OffsetPort8"); 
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
