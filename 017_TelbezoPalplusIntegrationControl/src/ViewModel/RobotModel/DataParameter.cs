using System;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel
{
    /// <summary>
    /// Represents a logged data parameter.
    /// </summary>
    public class DataParameter : ViewModelBase
    {
        /// <summary>
        /// The parameter name.
        /// </summary>
        private readonly string parameterName;

        /// <summary>
        /// The value.
        /// </summary>
        private Quantity value;

        /// <summary>
        /// The data logger.
        /// </summary>
        private readonly IMachineObjectData dataLogger;

        /// <summary>
        /// The parameter description.
        /// </summary>
        private Base.ParameterFramework.IParameterDescription parameterDescription;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataParameter"/> class.
        /// </summary>
        /// <param name="dataLogger">The data logger.</param>
        /// <param name="parameterName">The parameter name.</param>
        public DataParameter(
            IMachineObjectData dataLogger,
            string parameterName)
        {
            if (dataLogger == null)
            {
                throw new ArgumentNullException("dataLogger");
            }

            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            this.parameterName = parameterName;
            this.dataLogger = dataLogger;
            // The description is looked up once here; it may be null, and ValueSI then stores
            // values without a unit.
            this.parameterDescription =
                dataLogger.MachineObjectDescription.GetParameterDescription(parameterName);
        }

        /// <summary>
        /// Gets the data logger.
        /// </summary>
        /// <value>The data logger.</value>
        public IMachineObjectData DataLogger
        {
            get { return this.dataLogger; }
        }

        /// <summary>
        /// Gets the name of the module.
        /// </summary>
        /// <value>The name of the module.</value>
        public string ModuleName
        {
            get { return this.dataLogger.Name; }
        }

        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        /// <value>The name of the parameter.</value>
        public string ParameterName
        {
            get { return this.parameterName; }
        }

        /// <summary>
        /// Gets or sets the value SI.
        /// </summary>
        /// <value>The value SI.</value>
        public double ValueSI
        {
            get
            {
                return
                    this.value.ValueSI;
            }

            set
            {
                if (
                    this.parameterDescription == null ||
                    this.parameterDescription.Unit == null)
                {
                    // Without a unit description the SI value is stored as-is with an empty unit.
                    this.Value = new Quantity(value, string.Empty);
                }
                else
                {
                    // The SI value is converted into the parameter's display unit, so Value holds
                    // the shown number while ValueSI reads back SI.
                    this.Value =
                    new Quantity(
                        this.parameterDescription.Unit.ConvertFromSI(value),
                        this.parameterDescription.Unit);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public Quantity Value
        {
            get
            {
                return
                    this.value;
            }

            set
            {
                this.value = value;
                // Only Value raises a change event; ValueSI changes reach the view through it.
                this.OnPropertyChanged("Value");
            }
        }
    }
}
