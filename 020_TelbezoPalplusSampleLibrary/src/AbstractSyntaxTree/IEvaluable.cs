namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	/// <summary>
	/// Specifies an interface for node behavior that need evaluation to calculate the values. A concrete implementation may be a unary or binary expression. 
	/// </summary>
	internal interface IEvaluable
	{
		/// <summary>
		/// Should calculate the values for the given expression.
		/// </summary>
		void EvaluateValue();
	}
}
