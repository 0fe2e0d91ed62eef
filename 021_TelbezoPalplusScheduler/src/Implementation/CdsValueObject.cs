using System;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Value object representation of a CDS for the Device Table
    /// </summary>
    internal class CdsValueObject
    {
        /// <summary>
        /// Gets the description of the client.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; private set; }

        /// <summary>
        /// Gets the client identifier.
        /// </summary>
        /// <value>
        /// The CDS client id.
        /// </value>
        public string ClientId { get; private set; }

        /// <summary>
        /// Gets the role.
        /// </summary>
        /// <value>
        /// The role.
        /// </value>
        public string Role { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CdsValueObject"/> class.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="description">The description.</param>
        /// <param name="role">The role.</param>
        /// <exception cref="ArgumentNullException">
        /// clientId
        /// or
        /// description
        /// </exception>
        public CdsValueObject(string clientId, string description, string role)
        {
            // Clients are matched by id, so an empty id is rejected here just as a null one is.
            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }

            // The description may be empty, but Lock replaces an empty one with "Unknown" before
            // it gets here.
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            Description = description;
            ClientId = clientId;
            // The role may be null; CanLock compares roles with ==, so two null roles would count
            // as the same role.
            Role = role;
        }
    }
}
