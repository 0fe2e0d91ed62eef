using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Serves as an individual valve component of the Stack System.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class TwoPositionNPortValve : MachineObjectData, ITwoPositionNPortValve
	{
		/// <summary>
		/// Registered as the type name through the ModelObject attribute on this class, so changing
		/// the string changes the type name this object is known by.
		/// </summary>
		public const string TypeName = "TwoPositionNPortValveDescription";
		
		//############### constructor declaration ###############
		internal TwoPositionNPortValve(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new TwoPositionNPortValve CreateUpdateObject()
		{
			// The base update object is converted back to this concrete type, so callers get the
			// typed parameter accessors on the copy.
			return base.CreateUpdateObject().ToModelObject<TwoPositionNPortValve>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   // Reads the ModelObject attribute of this class; the index 0 lookup relies on the
			   // attribute declared above staying on the class.
			   return typeof(TwoPositionNPortValve).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}		

		/// <summary>
		/// Valve position of the active/loaded/bypass configuration
		/// </summary>
		public ParameterAccessor<double> ActiveLoadPosition
		{
			get 
			{ 
				// A new accessor is built on every read; the string must match the parameter name
				// exactly, since nothing here checks it at compile time.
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
		public ParameterAccessor<string> HomePosition
		{
			get 
			{ 
				// Unlike the type classes, which hold HomePosition as an int, this instance holds
				// it as a string.
				return new ParameterAccessor<string>(this, "HomePosition"); 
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
		/// Not used for Velaron valve LC7000. Valve Velocity.
		/// </summary>
		public ParameterAccessor<double> Velocity
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "Velocity"); 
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

		/// <summary>
		/// Status is held as a raw int; its value meanings are not defined here.
		/// </summary>
		public ParameterAccessor<int> Status
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "Status"); 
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
