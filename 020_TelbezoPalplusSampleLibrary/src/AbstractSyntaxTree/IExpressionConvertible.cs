namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	/// <summary>
	/// Used by leaf node classes.
	/// Provides service for conversion of a literal value into an <see cref="Expression"/>.
	/// </summary>
	internal interface IExpressionConvertible
	{
		/// <summary>
		/// Converts this instance to an Expression.
		/// </summary>
		Expression ToExpression();
	}
}
