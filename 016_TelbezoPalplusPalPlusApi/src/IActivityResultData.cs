using System.Xml.Serialization;

using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Interface for the output result of the activity.
    /// </summary>
    public interface IActivityResultData : IParameterContainer, IXmlSerializable
    {
        /// <summary>
        /// Returns true when the activity has failed.
        /// </summary>
        bool HasFailed {get;}

        /// <summary>
        /// Returns the error when the activity had failed during execution.
        /// </summary>
        PalActivityRuntimeError RuntimeError {get;}

        /// <summary>
        /// Returns the description of the activity.
        /// </summary>
        IActivityDescriptionData ActivityDescription {get;}
    }
}
