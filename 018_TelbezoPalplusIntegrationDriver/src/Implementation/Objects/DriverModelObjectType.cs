namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
	/// <summary>
	/// These are the top model objects 
	/// </summary>
	public enum DriverModelObjectType
	{
		/// <summary>
		/// Kinds of top-level model object the driver works with.
		/// </summary>
		Activity,
		Module,
		Capability
	}
}
