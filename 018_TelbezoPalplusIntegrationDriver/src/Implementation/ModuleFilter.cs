namespace Telbezo.Palplus.Integration.Driver.Implementation
{
	/// <summary>
	/// Chooses which modules a lookup returns; Client limits it to those visible to clients.
	/// </summary>
	enum ModuleFilter
	{
		Client, // all modules that are visible to client applications
		None
	}
}
