using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Controls
{
    /// <summary>
    /// Provides access to all types of supported control data packets.
    /// Only implementations for direct controls must provide the implementation for 
    /// <see cref="UserControlDataPacket"/> deriving classes.
    /// </summary>
    /// <remarks>
    /// The <see cref="IUserControlDataPacketAccessor"/> interface provides
    /// generic implementations for easy access to the different control data
    /// packets.
    /// </remarks>
    internal interface IUserControlDataPacketAccessor
    {
        /// <summary>
        /// Gets the specified control data packet for.
        /// </summary>
        /// <typeparam name="T">Type of the configuration data packet required</typeparam>
        /// <param name="parameters">Additional parameters as specified by the method's view model.</param>
        /// <returns>An instance of the control data packet for the specified view model using the configuration data and additional parameters.</returns>
        Telbezo.Palplus.Integration.Driver.Controls.UserControlDataPacket GetUserControlDataFor<T>(params KeyValuePair<string, object>[] parameters) where T : Telbezo.Palplus.Integration.Driver.Controls.ControlConfiguration, new();

        /// <summary>
        /// Return the execution context for the specified method.
        /// </summary>
        /// <param name="configuration">The configuration instance to be used.</param>
        /// <returns>An instance of the method execution context using the configuration data.</returns>
        /// <exception cref="ArgumentNullException">configuration cannot be null!</exception>
        /// <exception cref="ArgumentException">control requests the use of the specified configuration.</exception>
        Telbezo.Palplus.Integration.Driver.Controls.UserControlDataPacket GetUserControlDataFor(Telbezo.Palplus.Integration.Driver.Controls.ControlConfiguration configuration);
    }
}
