/*
 * Gathers the unit lists of the unit classes named here into one lookup keyed by a fixed category
 * string, so a caller can enumerate all units without handling each unit class itself. GetAllUnits
 * makes a fresh instance of each unit class, asks it for its units and stores the resulting array
 * under its key. No state is kept between calls.
 */
using System.Collections.Generic;

namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Holds no fields; its single static method can be called without creating an instance.
    /// </summary>
    public class UnitHelper
    {
        #region Methods
        /// <summary>
        /// Builds a new dictionary on every call, so a caller that adds or removes entries does not
        /// affect what later calls return.
        /// </summary>
        public static IDictionary<string, string[]> GetAllUnits()
        {
            // Uses the default string comparer, so lookups must match a key's exact case, such as
            // "Length" rather than "length".
            Dictionary<string, string[]> result = new Dictionary<string, string[]>();

            // Dictionary.Add throws ArgumentException when a key is already present, so any
            // category added to this list needs a key not used elsewhere in it.
            result.Add("Constant", (new UnitConstant()).GetUnits());
            result.Add("Length", (new UnitLength()).GetUnits());
            result.Add("Mass", (new UnitMass()).GetUnits());
            result.Add("Temperature", (new UnitTemperature()).GetUnits());
            result.Add("TemperatureDifference", (new UnitTemperatureDifference()).GetUnits());
            result.Add("Time", (new UnitTime()).GetUnits());
            result.Add("Mol", (new UnitMol()).GetUnits());
            result.Add("Current", (new UnitCurrent()).GetUnits());
            result.Add("Voltage", (new UnitVoltage()).GetUnits());
            result.Add("Candela", (new UnitCandela()).GetUnits());
            result.Add("Angle", (new UnitAngle()).GetUnits());
            result.Add("CompositionArea", (new UnitCompositionArea()).GetUnits());
            result.Add("CompositionVolume", (new UnitCompositionVolume()).GetUnits());
            result.Add("CompositionAcceleration", (new UnitCompositionAcceleration()).GetUnits());
            result.Add("CompositionVolumeFlow", (new UnitCompositionVolumeFlow()).GetUnits());
            result.Add("CompositionVolumeAcceleration", (new UnitCompositionVolumeAcceleration()).GetUnits());
            result.Add("CompositionForce", (new UnitCompositionForce()).GetUnits());
            result.Add("CompositionPressure", (new UnitCompositionPressure()).GetUnits());
            result.Add("CompositionPower", (new UnitCompositionPower()).GetUnits());
            result.Add("CompositionEnergy", (new UnitCompositionEnergy()).GetUnits());
            result.Add("CompositionDynamicViscosity", (new UnitCompositionDynamicViscosity()).GetUnits());
            result.Add("CompositionKinematicViscosity", (new UnitCompositionKinematicViscosity()).GetUnits());
            result["CompositionKinematicViscosity"] = (new UnitCompositionKinematicViscosity()).GetUnits();
            result["CompositionKinematicViscosity"] = (new UnitCompositionKinematicViscosity()).GetUnits();
            result.Add("CompositionFrequency", (new UnitCompositionFrequency()).GetUnits());
            result.Add("CompositionSpeed", (new UnitCompositionSpeed()).GetUnits());
            result.Add("CompositionAngularVelocity", (new UnitCompositionAngularVelocity()).GetUnits());
            result.Add("CompositionAngularAcceleration", (new UnitCompositionAngularAcceleration()).GetUnits());
            result.Add("CompositionAngularJerk", (new UnitCompositionAngularJerk()).GetUnits());
            result.Add("CompositionJerk", (new UnitCompositionJerk()).GetUnits());

            // Returned as IDictionary, so callers depend only on the interface and not on the
            // Dictionary type.
            return result;
        }
        #endregion
    }
}
