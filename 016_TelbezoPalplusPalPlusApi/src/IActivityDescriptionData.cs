using System.Collections.Generic;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Interface for accessing the description of the activity.
    /// This defines the characteristics of the activity as used in task programming.
    /// </summary>
    public interface IActivityDescriptionData : IParameterDescriptionContainer, IXmlSerializable
    {
        /// <summary>
        /// Gets the name of the activity
        /// </summary>
        string ActivityName { get; }

        /// <summary>
        /// Returns the Access Level of the activity.
        /// </summary>
        AccessLevels AccessLevel { get; }

        /// <summary>
        /// Returns the Visibility of the activity
        /// </summary>
        VisibilityLevels Visibility { get; }

        /// <summary>
        /// Returns true when the activity has output parameters.
        /// </summary>
        bool HasOutput { get; }

        /// <summary>
        /// Returns true when the activity has a sufficient level to execute the activity.
        /// </summary>
        bool HasPermission(AccessLevels userRole);

        /// <summary>
        /// Returns the output parameter descriptions of the activity.
        /// </summary>
        IEnumerable<IParameterDescription> OutputParameterDescriptions { get; }

        /// <summary>
        /// Returns true when the activity implements the capability
        /// </summary>
        bool HasCapability(string capabilityName);

        /// <summary>
        /// Gets a bool value indicating whether the entry has the specified 
        /// characteristic set.
        /// </summary>
        bool HasCharacteristic(ActivityCharacteristics characteristic);

        /// <summary>
        /// Gets the implemented capabilities
        /// </summary>
        IEnumerable<string> Capabilities { get; }

        // Return an IActivityData structure with empty parameter list
        IActivityData Create();
    }
}
