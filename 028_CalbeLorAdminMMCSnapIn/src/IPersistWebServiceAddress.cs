namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// Interface which defines how the web service address can be persisted.
	/// </summary>
	public interface IPersistWebServiceAddress
	{
		/// <summary>
		/// Address of the web service.
		/// </summary>
		string Address
		{ get; set; }

		/// <summary>
		/// Load the address of the web service.
		/// </summary>
		void Load();

		/// <summary>
		/// Validate the address and throw an exception if incorrect.
		/// </summary>
		void ValidateAddress();

		/// <summary>
		/// Save the address of the web service.
		/// </summary>
		void Save();
	}
}
