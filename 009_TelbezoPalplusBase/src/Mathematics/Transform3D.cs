namespace Telbezo.Palplus.Base.Mathematics {
	/// <summary>
	/// Base of the 3D transforms.
	/// </summary>
	public abstract class Transform3D {
		public abstract bool IsAffine {
			get;
		}
	}
}
