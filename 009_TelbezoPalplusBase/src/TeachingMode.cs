namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Current mode of manual teaching.
	/// </summary>
	public enum TeachingMode
	{
		/// <summary>
		/// The robot axes can be controlled manually by the user.
		/// </summary>
		Axes,

		/// <summary>
		/// The HMT axis are released for manual teaching.
		/// </summary>
		Released,

		/// <summary>
		/// The robot can be controlled using penetration manually.
		/// </summary>
		PenetrationDepth,
		// Names other parts use; each stands where Enum.ToString keeps giving the original name.
		PenetratingTarget = PenetrationDepth,
	}
}
