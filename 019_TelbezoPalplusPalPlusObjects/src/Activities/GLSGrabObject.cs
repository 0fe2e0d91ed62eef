using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// grabs the tool -> before grabbing tool needs to be positioned precisely
	/// in front of PnP gripper. After grabbing the tool is lifted upwards
	/// by a fixed amount "RetractDistance" (independent of wellplate type).
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "GLSGrabObject")]
	public class GLSGrabObject : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. The three Double parameters below
		/// are addressed by string key. RetractDistanceBefore and RetractDistanceAfter are separate
		/// keys.
		/// </summary>
		internal GLSGrabObject(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new GLSGrabObject activity instance.
		/// </summary>
		public GLSGrabObject() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Returns "GLSGrabObject" from the attribute. Renaming the class does not change the
			// registered name.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection runs on every call. If the attribute is absent, index 0 throws. If the
			// first attribute has another type, the cast yields null.
			get { return typeof(GLSGrabObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to GrabDistance parameter.
		/// </summary>
		public ParameterAccessor<Double> GrabDistance { get { return new ParameterAccessor<Double>(this, "GrabDistance"); } }
		/// <summary>
		/// Access to RetractDistanceBefore parameter.
		/// </summary>
		public ParameterAccessor<Double> RetractDistanceBefore { get { return new ParameterAccessor<Double>(this, "RetractDistanceBefore"); } }
		/// <summary>
		/// Access to RetractDistanceAfter parameter.
		/// </summary>
		public ParameterAccessor<Double> RetractDistanceAfter { get { return new ParameterAccessor<Double>(this, "RetractDistanceAfter"); } }
	}
}
