using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Serves as an individual valve component of the Stack.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class DilutorValve : MachineObjectData, IDilutorValve
	{
		/// <summary>
		/// Registered as the type name through the ModelObject attribute; renaming it changes the
		/// type name this object is known by.
		/// </summary>
		public const string TypeName = "DilutorValveDescription";
		
		//############### constructor declaration ###############
		internal DilutorValve(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new DilutorValve CreateUpdateObject()
		{
			// Converts the base update copy back to DilutorValve so the port and offset accessors
			// stay available.
			return base.CreateUpdateObject().ToModelObject<DilutorValve>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   // Depends on the ModelObject attribute above being present; index 0 throws if it is
			   // removed.
			   return typeof(DilutorValve).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}		

		/// <summary>
		/// Defines the number of ports with certain position home and park position are set.
		/// </summary>
		public ParameterAccessor<int> NumberOfPorts
		{
			get 
			{ 
				// Each access wraps the named parameter in a fresh accessor; the name string has
				// to match the stored parameter name exactly.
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
		/// Port number used while the plunger homes, held as an int like the other port commands.
		/// </summary>
		public ParameterAccessor<int> PlungerHomingPositionPort
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "PlungerHomingPositionPort"); 
			}
		}

		/// <summary>
		/// Returns the current valve position
		/// </summary>
		public ParameterAccessor<int> CurrentPositionPort
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "CurrentPositionPort"); 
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
		/// Offsets exist for ports 1 to 8 only, so a NumberOfPorts above 8 has no offset parameter
		/// for the extra ports.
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
		/// Valve Drive Position
		/// </summary>
		public ParameterAccessor<double> ValveDrivePosition
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "ValveDrivePosition"); 
			}
		}
		#endregion
	}
}
