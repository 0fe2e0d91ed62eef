namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Magnet Plate Location of StackDrawer
	/// </summary>
	public enum StackDrawerMagnetPlateLocation
	{
		/// <summary>
		/// Right Hand Side - Default
		/// </summary>
		RightHandSide,

		/// <summary>
		/// Left Hand Side 
		/// </summary>
		LeftHandSide
	}
}
