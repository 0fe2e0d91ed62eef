// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'CollisionAvoidanceSystemDescription'.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "CollisionAvoidanceSystemDescription")]
	public partial class CollisionAvoidanceSystem : MachineObjectData
	{
		/// <summary>
		/// Repeats the name given in the ModelObject attribute above as a separate literal, so
		/// editing one string leaves the other unchanged.
		/// </summary>
		public const string TypeName = "CollisionAvoidanceSystemDescription";

		/// <summary>
		/// Internal, so only code in this assembly can build an instance, and it does so by passing
		/// an existing MachineObjectData to the base constructor.
		/// </summary>
		internal CollisionAvoidanceSystem(MachineObjectData dataObject)
			: base(dataObject)
	{}
	
	/// <summary>
	  /// Creates a writable object to update this object.
	  /// </summary>
		public CollisionAvoidanceSystem CreateUpdateObject()
		{
			// The base call produces the writable copy, and
			// ToModelObject<CollisionAvoidanceSystem> gives it this class's type so the accessors
			// below can be used on it.
			return PalPlusObjectsExtensions.ToModelObject<CollisionAvoidanceSystem>(base.CreateUpdateObject());
		}

		private static ModelObjectAttribute Metadata
		{
			get
			{
				// Looks the attribute up by reflection on every access, ignoring inherited ones;
				// index 0 finds it because the class declares one ModelObject attribute.
				return (ModelObjectAttribute)typeof(CollisionAvoidanceSystem)
					.GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
			}
		}
	
	//// 'Timeout'.
	public ParameterAccessor<double> Timeout
	{
		get
		{
			// Each get builds a new accessor bound to this object and the key "Timeout"; the key
			// string, not the property name, selects the parameter.
			return new ParameterAccessor<double>(this, "Timeout");
		}
	}

	//// 'UseSharedSpace'.
	public ParameterAccessor<bool> UseSharedSpace
	{
		get
		{
			return new ParameterAccessor<bool>(this, "UseSharedSpace");
		}
	}

	//// 'LeftBoundary'.
	public ParameterAccessor<double> LeftBoundary
	{
		get
		{
			return new ParameterAccessor<double>(this, "LeftBoundary");
		}
	}

	//// 'RightBoundary'.
	public ParameterAccessor<double> RightBoundary
	{
		get
		{
			return new ParameterAccessor<double>(this, "RightBoundary");
		}
	}

	//// 'StrictBoundries'.
	public ParameterAccessor<bool> StrictBoundries
	{
		get
		{
			// The key is the literal "StrictBoundries", so changing its spelling changes which
			// parameter the accessor addresses.
			return new ParameterAccessor<bool>(this, "StrictBoundries");
		}
	}
	}
}
