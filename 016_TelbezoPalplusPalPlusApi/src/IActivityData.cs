using System.Xml.Serialization;

using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Interface describing the input data for an activity.
    /// </summary>
    public interface IActivityData : IParameterContainer, IXmlSerializable
    {
        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        string ActivityName { get; }

        /// <summary>
        /// Returns the description of the activity.
        /// </summary>
        IActivityDescriptionData ActivityDescription { get; }

        /// <summary>
        /// Returns true when the parameter of the activity with the specified name is understood as explicit.
        /// </summary>
        bool IsSet(string parameterName);
    }
}
