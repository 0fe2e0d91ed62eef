using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Releases the tool -> before releasing tool needs to be positioned precisely
	/// in front of PnP gripper. After release the gripper is positioned upwards
	/// by a fixed amount "RetractDistance" (independent of wellplate type).
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "GLSReleaseObject")]
	public class GLSReleaseObject : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists as GLSReleaseObject. Only RetractDistanceAfter
		/// is exposed.
		/// </summary>
		internal GLSReleaseObject(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new GLSReleaseObject activity instance.
		/// </summary>
		public GLSReleaseObject() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the attribute argument, independent of the class identifier.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Not cached. Inherited attributes are excluded, so a missing attribute here makes
			// index 0 throw.
			get { return typeof(GLSReleaseObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to RetractDistanceAfter parameter.
		/// </summary>
		public ParameterAccessor<Double> RetractDistanceAfter { get { return new ParameterAccessor<Double>(this, "RetractDistanceAfter"); } }
	}
}
