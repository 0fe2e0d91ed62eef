using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition
{
    /// <summary>
    /// Adds parameter values on top of the parameter descriptions defined by DefinitionBase.
    /// </summary>
    abstract class ParameterBase : DefinitionBase, IParameterContainer
    {
        /// <summary>
        /// Values are keyed by parameter name, apart from the descriptions held in the base class.
        /// </summary>
        readonly Dictionary<string, IParameter> parameters = new Dictionary<string, IParameter>();
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterBase" /> class.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected ParameterBase(IJobBuilder builder)
            : base(builder)
        {
        }
        #endregion

        #region Definition
        /// <summary>
        /// Gets if this container is dirty.
        /// </summary>
        protected bool IsDirty { get; private set; }
        #endregion

        #region IParameterContainer implementation
        /// <summary>
        /// The container name follows DefinitionName, so it can be null until the subclass sets its
        /// name.
        /// </summary>
        string IParameterContainer.Name
        {
            get { return DefinitionName; }
        }

        IParameterDescriptionContainer IParameterContainer.DescriptionContainer
        {
            // The same object serves as both the value container and its description container.
            get { return this; }
        }

        IEnumerable<IParameter> IParameterContainer.Parameters
        {
            get { return ParameterContainerUtility.GetParameters(parameters); }
        }

        IParameter IParameterContainer.GetParameter(string parameterName)
        {
            return ParameterContainerUtility.GetParameter(parameters, parameterName);
        }

        void IParameterContainer.SetParameter(IParameter parameter)
        {
            ParameterContainerUtility.SetParameter(parameters, parameter);
            // Every set marks the container dirty; IsDirty is never reset in this class.
            IsDirty = true;
        }

        Parameter<T> IParameterContainer.GetParameter<T>(string parameterName)
        {
            return ParameterContainerUtility.GetParameter<T>(parameters, parameterName);
        }

        bool IParameterContainer.TryGetValue<T>(string parameterName, out T value)
        {
            // The container itself is passed to the utility along with the values, so lookups can
            // also consult its descriptions.
            return ParameterContainerUtility.TryGetValue(this, parameters, parameterName, out value);
        }
        /// <summary>
        /// Gets the value of a parameter.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parameterName">The name of the parameter to retrieve.</param>
        /// <returns>
        /// The value of the parameter.
        /// </returns>
        /// <exception cref="ParameterNotFoundException"> is thrown, if a parameter with the specified name does not exist.</exception>
        /// <exception cref="ArgumentNullException"> is thrown, if parameterName is null.</exception>
        public T GetValue<T>(string parameterName) where T : System.IComparable<T>, System.IEquatable<T>
        {
            return ParameterContainerUtility.GetValue<T>(this, parameters, parameterName);
        }
        /// <summary>
        /// Gets the value of a parameter.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to retrieve.</param>
        /// <returns>
        /// The value of the parameter.
        /// </returns>
        /// <exception cref="ParameterNotFoundException"> is thrown, if a parameter with the specified name does not exist.</exception>
        /// <exception cref="ArgumentNullException"> is thrown, if parameterName is null.</exception>
        public object GetValue(string parameterName)
        {
            return ParameterContainerUtility.GetValue(this, parameters, parameterName);
        }
        /// <summary>
        /// Gets the quantity value of a parameter.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to retrieve.</param>
        /// <returns>The quantity of the parameter.</returns>
        public Quantity GetQuantity(string parameterName)
        {
            return ParameterContainerUtility.GetQuantity(this, parameters, parameterName);
        }

        bool IParameterContainer.TryGetQuantity(string parameterName, out Quantity quantity)
        {
            return ParameterContainerUtility.TryGetQuantity(this, parameters, parameterName, out quantity);
        }
        /// <summary>
        /// Sets the value of a parameter.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to set.</param>
        /// <param name="value">The value to set.</param>
        /// <exception cref="ParameterNotFoundException"> is thrown, if a parameter with the specified name does not exist.</exception>
        /// <exception cref="ArgumentNullException"> is thrown, if parameterName is null.</exception>
        public void SetValue(string parameterName, object value)
        {
            ParameterContainerUtility.SetValue(this, parameters, parameterName, value);
            IsDirty = true;
        }
        /// <summary>
        /// Sets the quantity value of a parameter.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to set.</param>
        /// <param name="value">The quantity value to set.</param>
        /// <exception cref="ParameterNotFoundException"> is thrown, if a parameter with the specified name does not exist.</exception>
        /// <exception cref="ArgumentNullException"> is thrown, if parameterName is null.</exception>
        public void SetQuantity(string parameterName, Quantity value)
        {
            // IsDirty is set only after the utility returns, so a call that throws leaves the flag
            // unchanged.
            ParameterContainerUtility.SetQuantity((this), parameters, parameterName, value);
            IsDirty = true;
        }
        /// <summary>
        /// Sets the value of a parameter.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parameterName">The name of the parameter to set.</param>
        /// <param name="value">The value to set.</param>
        /// <exception cref="ParameterNotFoundException"> is thrown, if a parameter with the specified name does not exist.</exception>
        /// <exception cref="ArgumentNullException"> is thrown, if parameterName is null.</exception>
        public void SetValue<T>(string parameterName, T value) where T : System.IComparable<T>, System.IEquatable<T>
        {
            ParameterContainerUtility.SetValue(this, parameters, parameterName, value);
            IsDirty = true;
        }

        #endregion
    }
}
