using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Base.Messaging
{
    /// <summary>
    /// The interface for all system messages.
    /// </summary>
    public interface ISystemMessage : IXmlSerializable
    {
        /// <summary>
        /// Gets the created DateTime of the message.
        /// </summary>
        DateTime Created { get; }

        /// <summary>
        /// Gets the message arguments.
        /// </summary>
        IEnumerable<object> Arguments { get; }

        /// <summary>
        /// Gets the key used for the localization. Cannot be null.
        /// </summary>
        string LocalizationKey { get; }

        /// <summary>
        /// Gets the message severity, eg. Error or Warning or Info.
        /// </summary>
        SystemMessageSeverity MessageSeverity { get; }

        /// <summary>
        /// Gets the PalError Code associated with this message.
        /// </summary>
        PalError ErrorCode { get; }

        /// <summary>
        /// Gets a value that controls how the alarm will be displayed by idle UI.
        /// </summary>
        SystemMessageDisplayMode DisplayMode { get; }

        /// <summary>
        /// Gets the unique, persistent ID string of this alarm. The ID needs to survive backend restarts so it can be 
        /// logged/tracked. The ID should therefore be generated from the properties which identify the problem rather than 
        /// being a simple incremental number which is reset on a restart.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the list of possible MessageActions that a user can select.
        /// </summary>
        /// <returns>An enumerable collection of <see cref="MessageAction"/>.</returns>
        IEnumerable<MessageAction> AvailableActions { get; }

        /// <summary>
        /// Gets the selected message by using index.
        /// </summary>
        /// <param name="index">The index, if index is greater than amount of actions the default action will be returned.</param>
        /// <returns>The selected message action.</returns>
        MessageAction GetAction(int index);

        /// <summary>
        /// Gets the first message action or the an empty action if nothing has been defined. Sets an empty action, if index is less than 0 or the message does not exist.
        /// </summary>
        MessageAction DefaultAction { get; }

        /// <summary>
        /// The message text in the current culture, formatted from the localization key and arguments.
        /// </summary>
        string GetLocalizedMessage();
    }
}
