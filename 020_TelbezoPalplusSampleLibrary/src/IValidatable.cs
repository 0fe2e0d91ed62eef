namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// A concrete implementation should provide a method to validate that the current item is valid for use in the measurement
	/// environment context defined by a IPalScriptContext. For example if there are uncommitted changes, in the new Iteman 
	/// environment, a call to Validate() will determine that the current object is not valid for continued use in the STS
	/// UI and will discard the object and method.
	/// </summary>
	public interface IValidatable : IParsable
	{
		/// <summary>
		/// Gets or sets the assigned machine object cache.
		/// </summary>
		MachineObjectDataCache AssignedMachineObjectCache { get; set; }

		/// <summary>
		///    Set of validation routine which checks whether the associated business logic rules were met.
		/// </summary>
		/// <param name="errorLogger">
		///    A logger collecting all possible error messages. The client is responsible for initializing an instance of at least an empty collection
		///    of error messages.
		/// </param>
		/// <returns>
		///    Returns true if the item was validated. Otherwise returns false.
		/// </returns>
		bool Validate(ErrorLogger errorLogger);
	}
}
