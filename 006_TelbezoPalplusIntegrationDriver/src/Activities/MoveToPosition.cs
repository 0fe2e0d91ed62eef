using System;
using System.Diagnostics;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Lets system head move to a defined position.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "MoveToPosition")]
	public class MoveToPosition : Activity
	{
		/// <summary>
		/// Creates a new direct execution activity MoveToPosition.
		/// </summary>
		public MoveToPosition(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}
		
		/// <summary>
		/// Creates a new MoveToPosition from a transboundary serializable data object.
		/// </summary>
		internal MoveToPosition(ActivityData dataObject) : base(dataObject)
		{
		}
		
		/// <summary>
		/// Creates a new MoveToPosition.
		/// </summary>
		public MoveToPosition() : base()
		{
		}
		
		/// <summary>
		/// Returns the driver model type name of this activity type.
		/// </summary>
		public static string TypeName 
		{ 
		    get
		    {
			// This must equal the attribute name above, since both name the driver type.
			return "MoveToPosition";
		    } 
		}
		
		/// <summary>
		/// Returns the metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Throws if the attribute is removed, because element [0] is read without a length
				// check.
				return (typeof(MoveToPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
			}
		}
		
		/// <summary>
		/// Reference point.
		/// </summary>
		public IModuleReference ReferencePoint
		{
			get
			{
				IModuleReference value;
				// Null means no reference point has been stored under this key.
				if (this.TryGetValue("ReferencePoint", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["ReferencePoint"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter ReferencePoint.
		/// </summary>
		public IParameterDefinition ReferencePoint_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("ReferencePoint");
			}
		}
		
		/// <summary>
		/// Movement in X direction.
		/// </summary>
		public Quantity MovementX
		{
			get
			{
				Quantity value;
				// MovementX, MovementY and MovementZ are independent keys. Each reads null until
				// it is set on its own.
				if (this.TryGetValue("MovementX", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["MovementX"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter MovementX.
		/// </summary>
		public IParameterDefinition MovementX_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("MovementX");
			}
		}
		
		/// <summary>
		/// Movement in Y direction.
		/// </summary>
		public Quantity MovementY
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("MovementY", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["MovementY"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter MovementY.
		/// </summary>
		public IParameterDefinition MovementY_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("MovementY");
			}
		}
		
		/// <summary>
		/// Movement in Z direction.
		/// </summary>
		public Quantity MovementZ
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("MovementZ", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["MovementZ"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter MovementZ.
		/// </summary>
		public IParameterDefinition MovementZ_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("MovementZ");
			}
		}
		
		/// <summary>
		/// Maximum search distance in case vial is described with touch down mode (default 10 mm).
		/// </summary>
		public Quantity SearchDistance
		{
			get
			{
				Quantity value;
				// The 10 mm default described above is not applied here: an unset value reads as
				// null.
				if (this.TryGetValue("SearchDistance", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["SearchDistance"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter SearchDistance.
		/// </summary>
		public IParameterDefinition SearchDistance_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("SearchDistance");
			}
		}
		
		/// <summary>
		/// Speed fraction for move to maintenance/vial position (0&lt;Value&lt;=1).
		/// </summary>
		public Quantity AccelerationFactor
		{
			get
			{
				Quantity value;
				// The range 0 < Value <= 1 described above is not checked by this getter or
				// setter. For example, 0.5 would be stored unchanged, and so would 2.
				if (this.TryGetValue("AccelerationFactor", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["AccelerationFactor"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter AccelerationFactor.
		/// </summary>
		public IParameterDefinition AccelerationFactor_Definition
		{
			get
			{
				// Use this definition to look up the allowed range before setting
				// AccelerationFactor.
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("AccelerationFactor");
			}
		}
		
		/// <summary>
		/// True: Use touch down for Vial position defintion; False: Vial tip based.
		/// </summary>
		public Nullable<bool> UseTouchDown
		{
			get
			{
				bool value;
				// Null means unset, which is distinct from false (tip based).
				if (this.TryGetValue("UseTouchDown", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["UseTouchDown"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter UseTouchDown.
		/// </summary>
		public IParameterDefinition UseTouchDown_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("UseTouchDown");
			}
		}
		
		/// <summary>
		/// If true, then does not move to directly to sample position even on default, but adheres to with ReferencePoint defined path.
		/// </summary>
		public Nullable<bool> ForceDirectMovement
		{
			get
			{
				bool value;
				// Null means unset. Only an explicit true or false is stored under this key.
				if (this.TryGetValue("ForceDirectMovement", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["ForceDirectMovement"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter ForceDirectMovement.
		/// </summary>
		public IParameterDefinition ForceDirectMovement_Definition
		{
			get
			{
				// A direct cast, so it throws when Definition is not an
				// IParameterDefinitionContainer.
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("ForceDirectMovement");
			}
		}
	}
}
