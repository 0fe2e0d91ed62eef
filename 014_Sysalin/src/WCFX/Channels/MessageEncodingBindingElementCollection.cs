/*
 * Holds message encoding binding elements for a channel binding and tracks which one is the
 * default, with at most one element of a given type or subtype allowed through the single-argument
 * Add. Elements come from explicit adds, from a copy or an array (each cloned), or from a
 * SmartMessageEncodingSet value whose flags rebuild the list. Every Add or Remove marks the set as
 * Custom, so MessageEncodingSet only keeps a preset value while the list is untouched. CopyTo and
 * Clone carry the default choice and the set value over to the new collection.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Collections.Generic;

namespace Sysalin.WCFX.Channels
{
    public class MessageEncodingBindingElementCollection : ICollection<MessageEncodingBindingElement>, IEnumerable<MessageEncodingBindingElement>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Element returned by Default; it is not updated when that element is removed from _list.
        /// </summary>
        MessageEncodingBindingElement _default;
        List<MessageEncodingBindingElement> _list = new List<MessageEncodingBindingElement>();
        /// <summary>
        /// True once an element was added with makeDefault, so later plain adds no longer replace
        /// _default.
        /// </summary>
        bool _assignedDefault = false;
        bool _isReadOnly = false;
        /// <summary>
        /// Preset the list was built from; any change made through Add or Remove resets it to
        /// Custom.
        /// </summary>
        SmartMessageEncodingSet _messageEncodingSet = SmartMessageEncodingSet.Custom;

        public static MessageEncodingBindingElementCollection Create(SmartMessageEncodingSet messageEncodingSet)
        {
            return new MessageEncodingBindingElementCollection(messageEncodingSet);
        }

        public MessageEncodingBindingElementCollection()
        {
        }

        /// <summary>
        /// Each element is cloned, so the caller's array and this collection share no instances; a
        /// second element of an already present type throws ArgumentException.
        /// </summary>
        public MessageEncodingBindingElementCollection(MessageEncodingBindingElement[] messageEncodings)
        {
            if (messageEncodings == null)
                throw new ArgumentNullException("messageEncodings");
            for(int i=0; i<messageEncodings.Length; i++)
            {
                Add(messageEncodings[i].Clone() as MessageEncodingBindingElement);
            }
        }

        public MessageEncodingBindingElementCollection(SmartMessageEncodingSet messageEncodingSet)
        {
            MessageEncodingSet = messageEncodingSet;
        }

        public MessageEncodingBindingElementCollection(MessageEncodingBindingElementCollection collection)
        {
            collection.CopyTo(this);
        }

        /// <summary>
        /// Deep copy into collection: the target is cleared, then receives clones, and only the
        /// clone of the current default is passed makeDefault true.
        /// </summary>
        public void CopyTo(MessageEncodingBindingElementCollection collection)
        {
            collection.Clear();
            for (int i = 0; i < _list.Count; i++)
            {
                MessageEncodingBindingElement item = _list[i];
                collection.Add((MessageEncodingBindingElement)item.Clone(), _default == item);
            }
            // Set after the adds because each Add resets the target to Custom, and written to the
            // field so the setter does not rebuild the list.
            collection._messageEncodingSet = MessageEncodingSet;
        }

        public SmartMessageEncodingSet MessageEncodingSet
        {
            get { return _messageEncodingSet; }
            set
            {
                if (value == _messageEncodingSet)
                    return;
                // Only values without every bit of int.MaxValue set rebuild the list; other values
                // are just stored, and the current elements are kept.
                if ((int.MaxValue & (int)value) != int.MaxValue)
                {
                    Clear();
                    // With both FastInfoset and Text flags, the Fi element goes in first and
                    // becomes the provisional default, then Text is added with makeDefault true
                    // and replaces it.
                    if ((SmartMessageEncodingSet.FastInfoset & value) == SmartMessageEncodingSet.FastInfoset)
                        Add<FiMessageEncodingBindingElement>(false);
                    if ((SmartMessageEncodingSet.Text & value) == SmartMessageEncodingSet.Text) 
                        Add<TextMessageEncodingBindingElement>(true);
                    _isReadOnly = true;
                }
                // Must follow the adds, which reset the set to Custom.
                _messageEncodingSet = value;
            }
        }

        public void SetMessageVersion(MessageVersion messageVersion)
        {
            foreach (MessageEncodingBindingElement meb in this)
            {
                meb.MessageVersion = messageVersion;
            }
        }

        /// <summary>
        /// Elements are added as given, not cloned; a duplicate type throws partway, leaving the
        /// earlier items added.
        /// </summary>
        public void AddRange(IEnumerable<MessageEncodingBindingElement> enumerable)
        {
            IEnumerator<MessageEncodingBindingElement> enumerator = enumerable.GetEnumerator();
            while (enumerator.MoveNext())
                Add(enumerator.Current);
            _messageEncodingSet = SmartMessageEncodingSet.Custom;
        }

        /// <summary>
        /// Contains(Type) matches by assignability, so this throws when an element of the same type
        /// or a subclass of it is already present.
        /// </summary>
        public void Add(MessageEncodingBindingElement messageEncoding)
        {
            if (Contains(messageEncoding.GetType()))
                throw new ArgumentException("You can add only one BindingElement of the same type to the collection.", "messageEncoding");
            Add(messageEncoding, false);
        }

        /// <summary>
        /// Without an explicit default, each plain add replaces _default, so after adding A then B
        /// the default is B; once one is added with makeDefault true, it stays default until
        /// another explicit default or Clear.
        /// </summary>
        public void Add(MessageEncodingBindingElement messageEncoding, bool makeDefault)
        {
            if (makeDefault)
            {
                _default = messageEncoding;
                _assignedDefault = true;
            }
            else if (!_assignedDefault)
                _default = messageEncoding;
            _messageEncodingSet = SmartMessageEncodingSet.Custom;
            _list.Add(messageEncoding);
        }

        public void Add<T>(bool makeDefault) where T : MessageEncodingBindingElement, new()
        {
            Add(new T(), makeDefault);
        }

        /// <summary>
        /// Resets the default state along with the list but leaves MessageEncodingSet and the
        /// read-only flag as they are.
        /// </summary>
        public void Clear()
        {
            _assignedDefault = false;
            _default = null;
            _list.Clear();
        }

        public bool Contains(MessageEncodingBindingElement messageEncoding)
        {
            return _list.Contains(messageEncoding);
        }

        public bool Contains<T>()
        {
            return Contains(typeof(T));
        }

        /// <summary>
        /// Returns true for an element whose type is type itself or any type derived from it.
        /// </summary>
        public bool Contains(Type type)
        {
            for (int i = 0; i < _list.Count; i++)
            {
                MessageEncodingBindingElement meb = _list[i];
                if (type.IsAssignableFrom(meb.GetType()))
                    return true;
            }
            return false;
        }

        public void CopyTo(MessageEncodingBindingElement[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        public bool Remove(MessageEncodingBindingElement messageEncoding)
        {

            if (_list.Remove(messageEncoding))
            {
                _messageEncodingSet = SmartMessageEncodingSet.Custom;
                return true;
            }
            return false;
        }

        /// <summary>
        /// An index out of range returns null instead of throwing, unlike the indexer.
        /// </summary>
        public MessageEncodingBindingElement RemoveAt(int index)
        {
            if (index < 0 || index >= _list.Count)
                return null;
            MessageEncodingBindingElement item = _list[index];
            _list.RemoveAt(index);
            _messageEncodingSet = SmartMessageEncodingSet.Custom;
            return item;
        }

        /// <summary>
        /// Removes only the first element whose type is T or derives from T, scanning in insertion
        /// order.
        /// </summary>
        public MessageEncodingBindingElement Remove<T>()
        {
            for (int i = 0; i < _list.Count; i++)
            {
                MessageEncodingBindingElement item = _list[i];
                if (typeof(T).IsAssignableFrom(item.GetType()))
                {
                    _list.RemoveAt(i);
                    _messageEncodingSet = SmartMessageEncodingSet.Custom;
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Same first-match rule as Remove&lt;T&gt;, but with the type given at run time.
        /// </summary>
        public MessageEncodingBindingElement Remove(Type type)
        {
            for (int i = 0; i < _list.Count; i++)
            {
                MessageEncodingBindingElement item = _list[i];
                if (type.IsAssignableFrom(item.GetType()))
                {
                    _list.RemoveAt(i);
                    _messageEncodingSet = SmartMessageEncodingSet.Custom;
                    return item;
                }
            }
            return null;
        }

        public MessageEncodingBindingElement Default
        {
            get { return _default; }
        }

        /// <summary>
        /// Read-only access; an index out of range throws from List.
        /// </summary>
        public MessageEncodingBindingElement this[int index]
        {
            get { return _list[index]; }
        }

        public int IndexOf(MessageEncodingBindingElement item)
        {
            return _list.IndexOf(item);
        }

        public IEnumerator<MessageEncodingBindingElement> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        /// <summary>
        /// Deep copy through the copy constructor, so the clone holds cloned elements and the same
        /// default position and set value.
        /// </summary>
        public object Clone()
        {
            return new MessageEncodingBindingElementCollection(this);
        }

        static object _staticLock = new object();

    }

}
