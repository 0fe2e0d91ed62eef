namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	/// <summary>
	/// Defines the operator types used within <see cref="Expression"/> definitions.
	/// </summary>
	internal enum Operation { 
		/// <summary>Calculates the logical 'or' of the left and right operand.</summary>
		LogicalOr,
		/// <summary>Calculates the logical 'xor' of the left and right operand.</summary>
		LogicalXor,
		/// <summary>Calculates the logical 'and' of the left and right operand.</summary>
		LogicalAnd,
		/// <summary>Indicates whether the left and right operand are equal.</summary>
		Equal,
		/// <summary>Indicates whether the left and right operand are not equal.</summary>
		NotEqual,
		/// <summary>Indicates whether the left operand is lower than the right operand.</summary>
		LessThan,
		/// <summary>Indicates whether the left operand is lower or equal than the right operand.</summary>
		LessThanOrEqual,
		/// <summary>Indicates whether the left operand is bigger or equal than the right operand.</summary>
		GreaterThanOrEqual,
		/// <summary>Indicates whether the left operand is bigger than the right operand.</summary>
		GreaterThan,
		/// <summary>Indicates whether the left operand is a subtype of the right operand.</summary>
		Is,
		/// <summary>Calculates the logical 'addition' of the left and right operand.</summary>
		Addition,
		/// <summary>Calculates the logical 'subtraction' of the left and right operand.</summary>
		Subtraction,
		/// <summary>Calculates the 'product' of the left and right operand.</summary>
		Multiplication,
		/// <summary>Calculates the 'fraction' of the left and right operand.</summary>
		Division,
		/// <summary>Calculates the 'remainder' of the left and right operand.</summary>
		Modulo,
		/// <summary>Calculates the 'promotion' of the operand.</summary>
		UnaryPlus,
		/// <summary>Calculates the 'negation' of the operand.</summary>
		UnaryMinus,
		/// <summary>Calculates the logical 'not' of the operand.</summary>
		LogicalNot
	}
}
