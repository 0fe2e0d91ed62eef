/*
 * Represents a selectable response to a message as a pair of display text and an action key, with
 * six ready-made instances. Equality and hashing use only the action key. As a result,
 * SystemMessage's Contains and Equals checks treat two instances with the same key as one action
 * even when their display text differs.
 */
using System;
using System.Globalization;

namespace Telbezo.Palplus.Base.Messaging
{
    public class MessageAction : IEquatable<MessageAction>
    {
        public static readonly MessageAction Ok = new MessageAction("OK", "OK");
        public static readonly MessageAction Yes = new MessageAction("Yes", "Yes");
        public static readonly MessageAction No = new MessageAction("No", "No");
        public static readonly MessageAction Cancel = new MessageAction("Cancel", "Cancel");
        public static readonly MessageAction Continue = new MessageAction("Continue", "Continue");
        public static readonly MessageAction Abort = new MessageAction("Abort", "Abort");

        private readonly string localizedAction;
        private readonly string action;

        /// <summary>
        /// Only the action key must be non-null, because GetHashCode and Equals rely on it; a null
        /// localizedAction is accepted.
        /// </summary>
        public MessageAction(string localizedAction, string action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            this.localizedAction = localizedAction;
            this.action = action;
        }

        public string LocalizedAction
        {
            get { return this.localizedAction; }
        }

        public string Action
        {
            get { return this.action; }
        }

        public override int GetHashCode()
        {
            return this.action.GetHashCode();
        }

        public override bool Equals(object other)
        {
            return this.Equals(other as MessageAction);
        }

        public bool Equals(MessageAction other)
        {
            // String equality here is ordinal, so "OK" and "ok" are different actions.
            return other != null && this.action == other.action;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "Text: {0}", this.action);
        }
    }
}
