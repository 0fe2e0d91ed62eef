namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Defined the possible coordinate axes for a robot head and their associated ids in a handling machine tool.
	/// </summary>
	public enum RobotAxis
	{
		/// <summary>
		/// The x-axis for the robot head-left. This axis can only be moved when the single or parallel movement 
		/// strategy is selected for the robot. 
		/// </summary>
		X = 1,

		/// <summary>
		/// The y-axis for the robot head-left. This axis can only be moved when the single or parallel movement 
		/// strategy is selected for the robot.  
		/// </summary>
		Y = 2,

		/// <summary>
		/// The z-axis for the robot head-left. This axis can always be moved.  
		/// </summary>
		Z = 3,

		/// <summary>
		/// The V-axis for the robot head-right. This axis can only be moved when the single and parallel movement 
		/// strategy is selected for the robot.  
		/// </summary>
		V = 4,

		/// <summary>
		/// The W-axis for the robot head-right. This axis can only be moved when the single and parallel movement 
		/// strategy is selected for the robot.  
		/// </summary>
		W = 5,
	}
}
