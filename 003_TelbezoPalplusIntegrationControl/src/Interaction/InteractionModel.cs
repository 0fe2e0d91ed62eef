/*
 * Holds the objects registered under one interaction root, keyed by name, and hands them out by
 * name. InteractionFactory creates one instance per root and fills it while walking the scene, and
 * consumers such as Module then look objects up by key. Registering a duplicate key and asking for
 * an unknown key both throw InvalidOperationException naming the key and the root.
 */
namespace Telbezo.Palplus.Integration.Controls.Interaction
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    /// <summary>
    /// This model represents interaction objects wich are defined under a <see cref="InteractionRoot" />.
    /// </summary>
    public class InteractionModel
    {
        #region private fields

        private readonly string interactionRoot;
        /// <summary>
        /// Keys use the dictionary's default string comparison, which is case-sensitive and
        /// ordinal.
        /// </summary>
        private readonly Dictionary<string, object> interactionObjects = new Dictionary<string, object>();

        #endregion

        #region ctor

        /// <summary>
        /// A null or empty root name is rejected with ArgumentException, so InteractionRoot is
        /// always a non-empty string.
        /// </summary>
        public InteractionModel(string interactionRoot)
        {
            if (string.IsNullOrEmpty(interactionRoot))
            {
                throw new ArgumentException("interactionRoot is invalid");
            }

            this.interactionRoot = interactionRoot;
        }

        #endregion

        #region public properties

        public string InteractionRoot
        {
            get
            {
                return this.interactionRoot;
            }
        }

        #endregion

        #region public functions

        /// <summary>
        /// Internal, so entries can only be added from within this assembly. The first object for a
        /// key is kept, and a second registration throws rather than overwriting it.
        /// </summary>
        internal void RegisterInteractionObject(string key, object interactionObject)
        {
            if (!this.interactionObjects.ContainsKey(key))
            {
                this.interactionObjects.Add(key, interactionObject);
            }
            else
            {
                throw new InvalidOperationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "The key {0} is used more than once in tree with root '{1}'.",
                        key,
                        this.InteractionRoot));
            }
        }

        /// <summary>
        /// An unknown key throws instead of returning null, so callers need no null check to detect
        /// absence.
        /// </summary>
        public object GetInteractionObject(string key)
        {
            object interactionObject;
            if (!this.interactionObjects.TryGetValue(key, out interactionObject))
            {
                throw new InvalidOperationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "No object found for the key '{0}' in tree with root '{1}'.",
                        key,
                        this.InteractionRoot));
            }

            return interactionObject;
        }

        #endregion
    }
}
