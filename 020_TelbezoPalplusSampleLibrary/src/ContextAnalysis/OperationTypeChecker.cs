using System;
using System.Globalization;

using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Type = Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Type;

namespace Telbezo.Palplus.SampleLibrary.ContextAnalysis
{
    /// <summary>
    /// Determines the result type of an operation according to the operator kind
    /// (additive, multiplicative, equality, relational or logical) and the operand types.
    /// 
    /// Hint:
    ///     Object type and object type will not be checked here, because the object type only tells that the operand is an object,
    ///     without more specific information. Whether both object operands are of compatible types is checked in the InferTypeVisitor
    ///     for operations with two operands.
    /// </summary>
    internal static class OperationTypeChecker
    {
        /// <summary>
        /// Determines the expect result type by operation kind and operand.
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="leftType"></param>
        /// <param name="rightType"></param>
        /// <returns></returns>
        public static string GetExpectedResultType(Operation operation, string leftType, string rightType)
        {
            // Operator families share one rule set each; an operation outside these families
            // throws rather than yielding "Error".
            switch (operation)
            {
                case Operation.Addition:
                case Operation.Subtraction:
                    return GetAdditiveResultType(operation, leftType, rightType);

                case Operation.Multiplication:
                case Operation.Division:
                case Operation.Modulo:
                    return GetMultiplicativeResultType(operation, leftType, rightType);

                case Operation.Equal:
                case Operation.NotEqual:
                    return GetEqualityResultType(leftType, rightType);

                case Operation.LessThan:
                case Operation.LessThanOrEqual:
                case Operation.GreaterThanOrEqual:
                case Operation.GreaterThan:
                case Operation.Is:
                    // "Is" shares the relational rules; its right operand of type "DataType" is
                    // accepted there.
                    return GetRelationalResultType(leftType, rightType);


                case Operation.LogicalOr:
                case Operation.LogicalXor:
                case Operation.LogicalAnd:
                    return GetLogicalResultType(leftType, rightType);

                default:
                    // Reaching this means a new binary operation was added without a typing rule.
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Determines the expected result type by operation kind and unary operand.
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static String GetExpectedResultType(Operation operation, String type)
        {
            switch (operation)
            {
                case Operation.LogicalNot:
                    // The operand is not checked, so a non-boolean operand still yields "Boolean".
                    return "Boolean";

                case Operation.UnaryPlus:
                case Operation.UnaryMinus:
                    // Unary sign keeps the operand type, so a quantity stays a quantity; any other
                    // type is an error.
                    if (Type.IsNumericType(type))
                    {
                        return type;
                    }

                    if (Type.IsQuantityType(type))
                    {
                        return type;
                    }

                    return "Error";

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Determines the expected logical operand result type. In general the result is boolean.
        /// In some cases an error occurs.
        /// </summary>
        /// <param name="leftType"></param>
        /// <param name="rightType"></param>
        /// <returns></returns>
        private static string GetLogicalResultType(string leftType, string rightType)
        {
            if (leftType == "Boolean" && rightType == "Boolean")
            {
                return "Boolean";
            }

            return "Error";
        }

        /// <summary>
        /// Determines the expected multiplicative operand result type.
        /// In general the result is number.
        /// In some cases an error occurs.
        /// </summary>
        /// <param name="leftType"></param>
        /// <param name="rightType"></param>
        /// <returns></returns>
        private static string GetMultiplicativeResultType(Operation operation, string leftType, string rightType)
        {
            if (operation == Operation.Multiplication)
            {
                // Two plain numbers widen to the broader type, e.g. Integer * Float gives Float.
                if (Type.IsNumericType(leftType) && Type.IsNumericType(rightType))
                {
                    return GreatestCommonDataType(leftType, rightType);
                }

                // Absolute temperatures cannot be scaled, so this check must come before the
                // number-times-quantity rules.
                if (leftType == "Temperature" || rightType == "Temperature")
                {
                    return "Error";
                }

                if (Type.IsNumericType(leftType) && Type.IsQuantityType(rightType))
                {
                    return rightType;
                }

                if (Type.IsQuantityType(leftType) && Type.IsNumericType(rightType))
                {
                    return leftType;
                }

                if (Type.IsQuantityType(leftType) && Type.IsQuantityType(rightType))
                {
                    // Quantity products are accepted only for these fixed pairs; any other pair
                    // falls through to "Error".
                    if (leftType == "Speed" && rightType == "Time")
                    {
                        return "Length";
                    }

                    if (leftType == "Time" && rightType == "Speed")
                    {
                        return "Length";
                    }

                    if (leftType == "Flow" && rightType == "Time")
                    {
                        return "Volume";
                    }

                    if (leftType == "Time" && rightType == "Flow")
                    {
                        return "Volume";
                    }

                    if (leftType == "AngularSpeed" && rightType == "Time")
                    {
                        return "Angle";
                    }

                    if (leftType == "Time" && rightType == "AngularSpeed")
                    {
                        return "Angle";
                    }
                }
            }

            if (operation == Operation.Division)
            {
                // Integer division stays Integer, so this must precede the general numeric
                // widening rule.
                if (leftType == "Integer" && rightType == "Integer")
                {
                    return "Integer";
                }

                if (Type.IsNumericType(leftType) && Type.IsNumericType(rightType))
                {
                    return GreatestCommonDataType(leftType, rightType);
                }

                if (leftType == "Temperature" || rightType == "Temperature")
                {
                    // A temperature divided by a temperature difference is a plain ratio.
                    if (leftType == "Temperature" && rightType == "DeltaTemperature")
                    {
                        return "Float";
                    }
                    return "Error";
                }

                if (Type.IsQuantityType(leftType) && Type.IsNumericType(rightType))
                {
                    return leftType;
                }

                // These pairs are already matched here, so the identical checks in the quantity
                // block below never trigger for them.
                if (leftType == "Length" && rightType == "Time")
                {
                    return "Speed";
                }

                if (leftType == "Volume" && rightType == "Time")
                {
                    return "Flow";
                }

                if (leftType == "Angle" && rightType == "Time")
                {
                    return "AngularSpeed";
                }

                if (Type.IsQuantityType(leftType) && Type.IsQuantityType(rightType))
                {
                    if (leftType == "Length" && rightType == "Time")
                    {
                        return "Speed";
                    }

                    if (leftType == "Volume" && rightType == "Time")
                    {
                        return "Flow";
                    }

                    if (leftType == "Angle" && rightType == "Time")
                    {
                        return "AngularSpeed";
                    }

                    // A quantity divided by the same quantity cancels to a plain number, e.g.
                    // Length / Length gives Float.
                    if (leftType == rightType)
                    {
                        return "Float";
                    }
                }
            }

            if (operation == Operation.Modulo)
            {
                if (leftType == "Integer" && rightType == "Integer")
                {
                    return "Integer";
                }

                // Percentage is not listed, so modulo with a Percentage operand falls through to
                // "Error".
                if ((leftType == "Integer" && rightType == "Float") || (leftType == "Float" && rightType == "Integer")
                    || (leftType == "Float" && rightType == "Float"))
                {
                    return "Float";
                }

                if (leftType == "Temperature" || rightType == "Temperature")
                {
                    return "Error";
                }

                if (Type.IsQuantityType(leftType) && Type.IsNumericType(rightType))
                {
                    return leftType;
                }

                // Quantity modulo the same quantity keeps that type.
                if (Type.IsQuantityType(leftType) && Type.IsQuantityType(rightType) && leftType == rightType)
                {
                    return leftType;
                }
            }

            // Object type combinations already checked in infer type visitor.
            if (leftType =="Polymorphic" && (Type.IsQuantityType(rightType) || Type.IsSimpleType(rightType))) 
            {
                // A polymorphic left operand takes the right type; object pairs are checked
                // elsewhere.
                return rightType;
            }

            return "Error";
        }

        /// <summary>
        /// Determines the expected additive operand result type.
        /// In general the result is number.
        /// In some cases an error occurs.
        /// </summary>
        /// <param name="leftType"></param>
        /// <param name="rightType"></param>
        /// <returns></returns>
        private static string GetAdditiveResultType(Operation operation, string leftType, string rightType)
        {
            if (Type.IsNumericType(leftType) && Type.IsNumericType(rightType))
            {
                return GreatestCommonDataType(leftType, rightType);
            }

            // Only addition concatenates strings; string subtraction falls through to "Error".
            if (leftType == "String" && rightType == "String" && operation == Operation.Addition)
            {
                return "String";
            }

            // Temperature and its difference follow affine rules: Temperature − Temperature gives
            // DeltaTemperature, but Temperature + Temperature is an error.
            if (leftType == "Temperature" || leftType == "DeltaTemperature" || rightType == "Temperature" || rightType == "DeltaTemperature")
            {
                if (operation == Operation.Addition)
                {
                    if (leftType == "DeltaTemperature" && rightType == "DeltaTemperature")
                    {
                        return "DeltaTemperature";
                    }

                    if (leftType == "Temperature" && rightType == "DeltaTemperature")
                    {
                        return "Temperature";
                    }

                    if (leftType == "DeltaTemperature" && rightType == "Temperature")
                    {
                        return "Temperature";
                    }
                }

                if (operation == Operation.Subtraction)
                {
                    if (leftType == "DeltaTemperature" && rightType == "DeltaTemperature")
                    {
                        return "DeltaTemperature";
                    }

                    if (leftType == "Temperature" && rightType == "Temperature")
                    {
                        return "DeltaTemperature";
                    }

                    if (leftType == "Temperature" && rightType == "DeltaTemperature")
                    {
                        return "Temperature";
                    }
                }

                // Any other mix involving a temperature type is rejected before the general
                // same-quantity rule can accept it.
                return "Error";
            }

            // Other quantities add only to the same quantity, e.g. Length + Length gives Length.
            if (Type.IsQuantityType(leftType) && Type.IsQuantityType(rightType) && leftType == rightType)
            {
                return leftType;
            }

            // Object type combinations already checked in infer type visitor.
            if (leftType == "Polymorphic" && (Type.IsQuantityType(rightType) || Type.IsSimpleType(rightType)))
            {
                return rightType;
            }

            return "Error";
        }

        /// <summary>
        /// Determines the expected relational operand result type.
        /// In general the result is boolean.
        /// In some cases an error occurs.
        /// </summary>
        /// <param name="leftType"></param>
        /// <param name="rightType"></param>
        /// <returns></returns>
        private static string GetRelationalResultType(string leftType, string rightType)
        {
            if (Type.IsNumericType(leftType) && Type.IsNumericType(rightType))
            {
                return "Boolean";
            }

            if (Type.IsQuantityType(leftType) && Type.IsQuantityType(rightType) && leftType == rightType)
            {
                return "Boolean";
            }

            // Any value may be tested against a data type, as in an "Is" check.
            if (leftType != "DataType" && rightType == "DataType")
            {
                return "Boolean";
            }

            // Object type combinations already checked in infer type visitor.
            if (leftType == "Polymorphic")
            {
                if ((Type.IsQuantityType(rightType) || Type.IsSimpleType(rightType)))
                {
                    return "Boolean";
                }
            }

            return "Error";
        }

        /// <summary>
        /// Determines the expected equality operand result type.
        /// In general the result is boolean.
        /// In some cases an error occurs.
        /// </summary>
        /// <param name="leftType"></param>
        /// <param name="rightType"></param>
        /// <returns></returns>
        private static string GetEqualityResultType(string leftType, string rightType)
        {
            if (Type.IsNumericType(leftType) && Type.IsNumericType(rightType))
            {
                return "Boolean";
            }

            if (leftType == "Boolean" && rightType == "Boolean")
            {
                return "Boolean";
            }

            if (leftType == "String" && rightType == "String")
            {
                return "Boolean";
            }

            if (Type.IsQuantityType(leftType) && Type.IsQuantityType(rightType) && leftType == rightType)
            {
                return "Boolean";
            }

            // Compare types of same kind.
            if (Type.IsObjectType(leftType) && rightType == "None")
            {
                return "Boolean";
            }

            // Object type combinations already checked in infer type visitor.
            if (leftType == "Polymorphic" && Type.IsQuantityType(rightType))
            {
                return "Boolean";
            }

            // Object pairs are accepted here; their compatibility is checked by the caller.
            if (Type.IsObjectType(leftType) && Type.IsObjectType(rightType))
            {
                return "Boolean";
            }
            
            return "Error";
        }

        /// <summary>
        /// Percentage wins over Float, and Float over Integer, e.g. Integer and Percentage give
        /// Percentage.
        /// </summary>
        private static string GreatestCommonDataType(string type1, string type2)
        {
            if (type1 == "Percentage" || type2 == "Percentage")
            {
                return "Percentage";
            }

            if (type1 == "Float" || type2 == "Float")
            {
                return "Float";
            }

            return "Integer";
        }


        /// <summary>
        /// Only Integer widens to Float; every other type maps to itself.
        /// </summary>
        public static String GetSuperSetType(String type)
        {
            string superSetType = type;

            switch (type)
            {
                case "Integer":
                    superSetType = "Float";
                    break;
            }
            return superSetType;
        }

        public static string DetermineSuperSetType(string type1, string type2)
        {
            if (type1 == "Integer" && type2 == "Integer")
            {
                return "Integer";
            }

            if (type1 == "Integer" && type2 == "Float")
            {
                return "Float";
            }

            if (type1 == "Float" && type2 == "Integer")
            {
                return "Float";
            }

            if (type1 == "Float" && type2 == "Float")
            {
                return "Float";
            }

            // A "None" first type takes the second type; a "None" second type reaches the object
            // or equality checks.
            if (type1 == "None")
            {
                return type2;
            }

            if (Type.IsObjectType(type1) && Type.IsObjectType(type2))
            {
                // When object types are not compatible the first type is kept rather than "Error".
                if (!Type.IsObjectTypeCompatible(type1, type2))
                {
                    return type1;
                }

                return type2;
            }

            if (type1 != type2)
            {
                return "Error";
            }

            return type1;
        }

        public static Object ToSuperSetValue(System.Type targetType, Object data)
        {
            if (targetType == typeof(Double))
            {
                // Int32 and float become double; other data is returned unchanged unless it is a
                // percentage quantity.
                if (data is Int32 || data is float)
                {
                    return Convert.ToDouble(data,CultureInfo.InvariantCulture);
                }
            }
            if(targetType == typeof(Double) && data is Quantity)
            {
                Quantity quantity = (Quantity)data;
                // A percentage quantity turns into its SI value when a double is wanted.
                if (quantity.Unit.UnitSymbol == "%")
                {
                    return ((Quantity)data).ValueSI;
                }
            }

            return data;
        }

        public static object ConvertToFloat(object data)
        {
            if (data is Double)
            {
                return data;
            }

            if (data is Quantity)
            {
                return ((Quantity)data).ValueSI;
            }

            // Only doubles and quantities can be converted; any other type throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Determines if the types of sourcce and target types are assign compatible.
        /// e.g. an int can be assigned to a float type.
        /// </summary>
        /// <param name="targetType"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public static bool IsAssignCompatible(string targetType, string sourceType)
        {
            // An earlier error makes assignment fail without a second, cascading message.
            if (targetType == "Error" || sourceType == "Error")
            {
                return false;
            }

            if (Type.IsNumericType(targetType) && Type.IsNumericType(sourceType))
            {
                // Percentage and Float accept any numeric source; Integer accepts only Integer, so
                // narrowing is refused.
                if (targetType == "Percentage" || targetType == "Float") 
                {
                    return true;
                }

                if (targetType == "Integer" && sourceType == "Integer") 
                {
                    return true;
                }

                return false;
            }

            if (Type.IsObjectType(targetType) && Type.IsObjectType(sourceType))
            {
                return Type.IsObjectTypeCompatible(targetType, sourceType);
            }

            if (Type.IsObjectType(targetType) && sourceType == "None")
            {
                return true;
            }

            // A source of unknown type is accepted for any target.
            if (sourceType == "Unknown")
            {
                return true;
            }

            return (targetType == sourceType);
        }

        /// <summary>
        /// Determines if the object types of sourcce and target types are assign compatible.
        /// </summary>
        /// <param name="targetType"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public static bool IsObjectAssignCompatible(TypeDenoter targetType, TypeDenoter sourceType)
        {
            if (targetType.DataType == "Error" || sourceType.DataType == "Error")
            {
                return false;
            }

            if (targetType.DataType == "Float")
            {
                // The caller's source type is changed in place, so an Integer source stays Float
                // after this call.
                sourceType.DataType = OperationTypeChecker.GetSuperSetType(sourceType.DataType);
            }

            if (targetType.DataType == "Object" && sourceType.DataType == "Object")
            {
                // Two objects match only when their denoters print the same text.
                return (targetType.Denoter.ToString() == sourceType.Denoter.ToString());
            }

            return targetType.DataType == sourceType.DataType;
        }

        /// <summary>
        /// Internal structure used to represent a binary operator types, where the order is relevant. For example
        /// {"Int8", "Float"} != {"Float", "Int8"}.
        /// </summary>
        private class BinaryTypeSignature : IComparable<BinaryTypeSignature>
        {
            /// <summary>
            /// Gets or sets the left type of the binary operator.
            /// </summary>
            private string LeftType
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the right type of the binary operator.
            /// </summary>
            private string RightType
            {
                get;
                set;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="BinaryTypeSignature"/> class.
            /// </summary>
            /// <param name="leftType">The left type of the binary operator.</param>
            /// <param name="rightType">The right type of the binary operator.</param>
            public BinaryTypeSignature(string leftType, string rightType)
            {
                LeftType = leftType;
                RightType = rightType;
            }

            #region IComparable<BinaryTypeSignature> Members

            /// <summary>
            /// Compare method for the binary type signature.
            /// </summary>
            /// <param name="other">The other signature being compared to this one.</param>
            /// <returns></returns>
            public int CompareTo(BinaryTypeSignature other)
            {
                // Order is left type first, then right type, so swapped pairs are different keys;
                // results are folded to -1, 0 or 1.
                int result = string.Compare(this.LeftType, other.LeftType, StringComparison.InvariantCulture);
                if (result > 0) 
                {
                    return 1;
                }
                else if (result == 0)
                {
                    result = string.Compare(this.RightType, other.RightType, StringComparison.InvariantCulture);
                    if (result > 0)
                    {
                        return 1;
                    }
                    else if (result == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }

            #endregion
        }
    }
}
