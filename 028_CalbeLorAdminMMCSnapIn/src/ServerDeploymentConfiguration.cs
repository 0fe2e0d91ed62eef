namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// Server deployment configuration type.
	/// </summary>
	public enum ServerDeploymentConfiguration
	{
		/// <summary>
		/// Unknown server deployment state
		/// </summary>
		Unknown,
		/// <summary>
		/// On-premise server deployment configuration.
		/// </summary>
		OnPremise,
		/// <summary>
		/// On-cloud server deployment configuration.
		/// </summary>
		OnCloud
	}
}
