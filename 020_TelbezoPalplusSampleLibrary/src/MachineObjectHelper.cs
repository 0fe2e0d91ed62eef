/*
 * Looks up parameters by name on a machine object or in a list of script parameters, comparing
 * names case-insensitively with the invariant culture. The first match wins, and a missing name
 * gives null except in the throwing variant.
 */
using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using System.Globalization;
using Telbezo.Palplus.Base.Exceptions;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.SampleLibrary
{
    public static class MachineObjectHelper
    {
        public static IParameter GetParameter(string parameterName, IMachineObjectData machineObject)
        {
            return machineObject.Parameters.FirstOrDefault(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
        }

        /// <summary>
        /// Turns a null lookup result into a PalOperationFailedException naming the parameter and
        /// the object's description type, so callers never receive null.
        /// </summary>
        public static IParameter GetParameterAndThrowExceptionIfNotAvailable(string parameterName, IMachineObjectData machineObject)
        {
            IParameter parameter = GetParameter(parameterName, machineObject);
            if (parameter == null)
            {
                throw new PalOperationFailedException(
                    string.Format(CultureInfo.InvariantCulture, "No Parameter named '{0}' on Machine Object of Type '{1}'",
                    parameterName, machineObject.MachineObjectDescription.Name));
            }
            return parameter;
        }

        public static IScriptParameter GetParameter(string parameterName, IEnumerable<IScriptParameter> sampleListParameters)
        {
            return sampleListParameters.FirstOrDefault(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
        }
    }
}
