namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// Base interface for script parameters.
	/// </summary>
	public interface IScriptParameter
	{
		/// <summary>
		/// Gets the name of the parameter.
		/// </summary>
		/// <value>The name of the parameter.</value>
		string Name { get; }

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		object Value { get; set; }

		/// <summary>
		/// Gets or sets the unit.
		/// </summary>
		/// <value>The unit.</value>
		string Unit { get; set; }

		/// <summary>
		/// Gets a value indicating whether this instance has unit.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance has unit; otherwise, <c>false</c>.
		/// </value>
		bool HasUnit { get; }
	}
}
