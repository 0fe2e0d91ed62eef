namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Builds samples from a user STS defintion. This builder is used for assemblying samples from STS method definition sequences.
	/// </summary>
	public interface ISampleBuilder : IJobBuilder
	{
		/// <summary>
		///    Gets a <see cref="IMethodDefinition"/> defining the method run to build. Used for building the checkbox body of the sample by setting the definitions for each checkbox.
		/// </summary>
		IMethodDefinition MethodDefinition { get; }

		/// <summary>
		/// Gets a <see cref="ISampleDefinition"/> that holds settings parameters defined by the user. Used for building the body of a job consisting of mixed output values, setpoints and checkboxes in a particular order.
		/// </summary>
		ISampleDefinition SampleDefinition { get; }
	}
}
