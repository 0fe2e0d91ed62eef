using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Interface for a base class of all parameters.
    /// </summary>
    public interface IParameter
    {
        /// <summary>
        /// Gets the name of the object.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the description of this parameter object.
        /// </summary>
        /// <value>The parameter description.</value>
        IParameterDescription ParameterDescription { get; }

        /// <summary>
        /// Gets or sets the parameter's value.
        /// </summary>
        /// <value>The parameter's value.</value>
        object Value { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is storing a quantity value.
        /// </summary>
        /// <value><c>true</c> if this instance is quantity; otherwise, <c>false</c>.</value>
        bool IsQuantity { get; }

        /// <summary>
        /// Gets the parameter as a <see cref="Quantity">Quantity</see> by converting the instantiated parameter number in the
        /// unit. The quantity contains the conversion unit
        /// in which the parameter number is converted from the parameter unit
        /// so far the conversion achieved a value unit pair.
        /// Accuracy depends on the conversion equations and constants in
        /// the unit converter elements.
        /// If the parameter is not a numeric value like double, int or long
        /// a <see cref="PalRunTimeException"> PalRunTimeExceptions</see> is thrown.
        /// </summary>
        /// <value>The quantity value.</value>
        Quantity QuantityValue { get; set; }
    }
}
