using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Each needle guide class below has the same shape, an Id and an Offset vector, and differs
	/// only in its registered type name.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class NeedleGuideTypeNotSpecified : MachineObjectData, INeedleGuideType
	{
		/// <summary>
		/// The type name is registered through the ModelObject attribute, so each needle guide
		/// class needs its own distinct value.
		/// </summary>
		public const string TypeName = "NeedleGuideTypeNotSpecifiedDescription";
		
		//############### constructor declaration ###############
		internal NeedleGuideTypeNotSpecified(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new NeedleGuideTypeNotSpecified CreateUpdateObject()
		{
			// Converts the base update copy back to this needle guide class.
			return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeNotSpecified>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   // Index 0 relies on the ModelObject attribute declared on this class.
			   return typeof(NeedleGuideTypeNotSpecified).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}		

		/// <summary>
		/// Defines the Id of an Automatically created needle guide type. This parameter should not be overwritten by a user.
		/// </summary>
		public ParameterAccessor<int> Id
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "Id"); 
			}
		}

		/// <summary>
		/// A Vector offset, read and written through the same accessor mechanism as the scalar
		/// parameters.
		/// </summary>
		public ParameterAccessor<Vector> Offset
		{
			get 
			{ 
				return new ParameterAccessor<Vector>(this, "Offset"); 
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Same parameter layout as NeedleGuideTypeNotSpecified, registered under its own type name.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class NeedleGuideTypeMagn10or20mL : MachineObjectData, INeedleGuideType
	{
		public const string TypeName = "NeedleGuideTypeMagn10or20mLDescription";
		
		//############### constructor declaration ###############
		internal NeedleGuideTypeMagn10or20mL(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new NeedleGuideTypeMagn10or20mL CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeMagn10or20mL>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   return typeof(NeedleGuideTypeMagn10or20mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}		

		/// <summary>
		/// Defines the Id of an Automatically created needle guide type. This parameter should not be overwritten by a user.
		/// </summary>
		public ParameterAccessor<int> Id
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "Id"); 
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get 
			{ 
				return new ParameterAccessor<Vector>(this, "Offset"); 
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Same parameter layout as the other needle guide types, registered under its own type name.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class NeedleGuideTypeMagn2mL : MachineObjectData, INeedleGuideType
	{
		public const string TypeName = "NeedleGuideTypeMagn2mLDescription";
		
		//############### constructor declaration ###############
		internal NeedleGuideTypeMagn2mL(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new NeedleGuideTypeMagn2mL CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeMagn2mL>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   return typeof(NeedleGuideTypeMagn2mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}		

		/// <summary>
		/// Defines the Id of an Automatically created needle guide type. This parameter should not be overwritten by a user.
		/// </summary>
		public ParameterAccessor<int> Id
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "Id"); 
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get 
			{ 
				return new ParameterAccessor<Vector>(this, "Offset"); 
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Same parameter layout as the other needle guide types, registered under its own type name.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class NeedleGuideTypeFoilCutter : MachineObjectData, INeedleGuideType
	{
		public const string TypeName = "NeedleGuideTypeFoilCutterDescription";
		
		//############### constructor declaration ###############
		internal NeedleGuideTypeFoilCutter(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new NeedleGuideTypeFoilCutter CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeFoilCutter>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   return typeof(NeedleGuideTypeFoilCutter).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}		

		/// <summary>
		/// Defines the Id of an Automatically created needle guide type. This parameter should not be overwritten by a user.
		/// </summary>
		public ParameterAccessor<int> Id
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "Id"); 
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get 
			{ 
				return new ParameterAccessor<Vector>(this, "Offset"); 
			}
		}
		#endregion
	}	
	
	/// <summary>
	/// Same parameter layout as the other needle guide types, registered under its own type name.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class NeedleGuideTypeNonMagn2mL : MachineObjectData, INeedleGuideType
	{
		public const string TypeName = "NeedleGuideTypeNonMagn2mLDescription";
		
		//############### constructor declaration ###############
		internal NeedleGuideTypeNonMagn2mL(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new NeedleGuideTypeNonMagn2mL CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeNonMagn2mL>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   return typeof(NeedleGuideTypeNonMagn2mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}		

		/// <summary>
		/// Defines the Id of an Automatically created needle guide type. This parameter should not be overwritten by a user.
		/// </summary>
		public ParameterAccessor<int> Id
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "Id"); 
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get 
			{ 
				return new ParameterAccessor<Vector>(this, "Offset"); 
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Same parameter layout as the other needle guide types, registered under its own type name.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class NeedleGuideTypeGeneric : MachineObjectData, INeedleGuideType
	{
		public const string TypeName = "NeedleGuideTypeGenericDescription";
		
		//############### constructor declaration ###############
		internal NeedleGuideTypeGeneric(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new NeedleGuideTypeGeneric CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeGeneric>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   return typeof(NeedleGuideTypeGeneric).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}		

		/// <summary>
		/// Defines the Id of an Automatically created needle guide type. This parameter should not be overwritten by a user.
		/// </summary>
		public ParameterAccessor<int> Id
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "Id"); 
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get 
			{ 
				return new ParameterAccessor<Vector>(this, "Offset"); 
			}
		}
		#endregion
	}
}
