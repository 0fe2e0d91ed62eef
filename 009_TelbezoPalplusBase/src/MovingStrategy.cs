namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Defines a relationship how both robot head shall operate during movement.
	/// </summary>
	public enum MovingStrategy
	{
		/// <summary>
		/// The machine does not control the motion of axes and so does not move axes simultaneously.
		/// </summary>
		Safe,

		/// <summary>
		/// The machine controls the motion of axes such that the axes start moving simultaneously and stop
		/// at the same time however they move independently of each other.
		/// </summary>
		ElevatedParallel,

		/// <summary>
		/// The machine controls the motion of axes such that the axes start moving simultaneously and/or
		/// stop at the same time and move at at angle to the coordinate axes.
		/// </summary>
		SemiParallel,

		/// <summary>
		/// The machine controls the motion of axes such that the axes start moving simultaneously and stop
		/// at the same time and move dependend on each other.
		/// </summary>
		Parallel
	}
}
