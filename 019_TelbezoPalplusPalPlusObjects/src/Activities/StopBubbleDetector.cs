using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// waits until capacitance level change has been detected
	/// and fills NumberOfExpectedLevelChanges Parameter variable
	/// with value of counted level changes.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "StopBubbleDetector")]
	public class StopBubbleDetector : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists. The parameter accessors below read and write
		/// that object by string key.
		/// </summary>
		internal StopBubbleDetector(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new StopBubbleDetector activity instance.
		/// </summary>
		public StopBubbleDetector() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Yields "StopBubbleDetector" from the attribute. Renaming the class alone does not
			// change it.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// If the first attribute found is not a ModelObjectAttribute, the "as" cast gives null
			// and TypeName throws NullReferenceException.
			get { return typeof(StopBubbleDetector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Target parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
		/// <summary>
		/// Access to NumberOfExcpectedLevelChanges parameter.
		/// </summary>
		public ParameterAccessor<Int32> NumberOfExcpectedLevelChanges { get { return new ParameterAccessor<Int32>(this, "NumberOfExcpectedLevelChanges"); } }
		/// <summary>
		/// Access to BubbleFilter parameter.
		/// </summary>
		public ParameterAccessor<Int32> BubbleFilter { get { return new ParameterAccessor<Int32>(this, "BubbleFilter"); } }
		/// <summary>
		/// Access to CompareOption parameter.
		/// </summary>
		public ParameterAccessor<Int32> CompareOption { get { return new ParameterAccessor<Int32>(this, "CompareOption"); } }
	}
}
