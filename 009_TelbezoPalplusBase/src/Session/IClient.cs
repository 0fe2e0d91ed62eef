using System;

namespace Telbezo.Palplus.Base.Session
{
    /// <summary>
    /// The interface for classes representing a client.
    /// </summary>
    /// <remarks>
    /// Note that clients might be present only for a certain period of time until they have been disconnected.
    /// </remarks>
    /// <example>
    /// <code language="c#">
    /// // get the client
    /// IClient client = SessionManager.Current.LocalSession.Client; // LocalSession of the SessionManager for in process, ClientSession for remote
    /// </code>
    /// </example>
    public interface IClient
    {
        /// <summary>
        /// Gets the unique ID of the client.
        /// </summary>
        /// <example>
        /// <code language="c#">
        /// // get the client
        /// IClient client = SessionManager.Current.LocalSession.Client; // LocalSession of the SessionManager for in process, ClientSession for remote
        /// Guid clientId = client.ClientId;
        /// </code>
        /// </example>
        Guid ClientId { get; }

        /// <summary>
        /// Gets a value indicating whether the client is in process or remote.
        /// </summary>
        /// <example>
        /// <code language="c#">
        /// IClient client = SessionManager.Current.LocalSession.Client;
        /// if (client.Location != ClientLocation.InProcess)
        /// {
        ///		// special treatment for remote clients
        /// }
        /// </code>
        /// </example>
        /// <value>The location.</value>
        ClientLocation Location { get; }

        /// <summary>
        /// Gets the name of the client's role.
        /// </summary>
        /// <example>
        /// <code language="c#">
        /// IClient client = SessionManager.Current.LocalSession.Client;
        /// string roleName = client.Role;
        /// // specific behavior based on client's role
        /// </code>
        /// </example>
        /// <value>The client's role.</value>
        string Role { get; }

        /// <summary>
        /// Notifies the data storage locator of an object to store.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <remarks>Used to dispose also client instances if the client is long gone.
        /// </remarks>
        void Register(object value);

        /// <summary>
        /// Notifies the data storage locator to remove the object from the collection.
        /// </summary>
        /// <param name="value">The value.</param>
        void Unregister(object value);

        /// <summary>
        /// Gets the resources.
        /// </summary>
        /// <value>The resources.</value>
        System.Collections.Generic.IEnumerable<object> Resources { get; }
    }
}
