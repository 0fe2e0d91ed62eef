namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	/// <summary>
	/// Provide a service for conversions of the generic Value&lt;OperandA&gt; to Value&lt;OperandB&gt; of the interface type.
	/// </summary>
	/// <typeparam name="ConversionType">Type of the computed value.</typeparam>
	internal interface IValue<ConversionType>
	{
		/// <summary>
		/// Returns the value.
		/// </summary>
		ConversionType Value();
	}
}
