/*
 * Wraps one named parameter of a machine object together with a value held as a Quantity. The
 * constructor looks up the parameter's description on that object once. Setting ValueSI converts
 * an SI number into the description's unit and stores the result through Value, while reading
 * ValueSI returns the stored Quantity's SI value.
 */
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{

    /// <summary>
    /// DataParameter
    /// </summary>
    class DataParameter
    {
        private readonly string parameterName;
        private Quantity value;
        private readonly IMachineObjectData dataLogger;
        private IParameterDescription parameterDescription;

        public DataParameter(IMachineObjectData dataLogger, string parameterName)
        {
            if (dataLogger == null)
                throw new ArgumentNullException("dataLogger");
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            this.parameterName = parameterName;
            this.dataLogger = dataLogger;
            // The description is kept for the ValueSI setter, which checks it and its unit for
            // null before converting.
            this.parameterDescription = dataLogger.MachineObjectDescription.GetParameterDescription(parameterName);
        }

        public IMachineObjectData DataLogger
        {
            get { return dataLogger; }
        }

        public string ModuleName
        {
            get { return dataLogger.Name; }
        }
        public string ParameterName
        {
            get { return parameterName; }
        }

        public double ValueSI
        {
            get { return this.value.ValueSI; }
            set
            {
                // With no description or no unit, the SI number is stored unchanged with an empty
                // unit string; otherwise it is converted from SI into the described unit and
                // tagged with that unit.
                if (parameterDescription == null || parameterDescription.Unit == null)
                    this.Value = new Quantity(value, "");

                else
                    this.Value = new Quantity(parameterDescription.Unit.ConvertFromSI(value), parameterDescription.Unit);
            }
        }

        public Quantity Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }
}
