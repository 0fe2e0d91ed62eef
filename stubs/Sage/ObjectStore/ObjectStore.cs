// Stand-in for the accounting host's object store (Sage.ObjectStore): persistent objects kept in memory per company,
// collections with query filters, named fields and transactions that undo what was saved when not committed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Sage.Common.Data;

namespace Sage.ObjectStore
{
    /// <summary>Base of every host object: named fields and disposal.</summary>
    public class MetaDataObject : IDisposable
    {
        public Fields Fields
        {
            get { return new Fields(this); }
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>The fields of an object by name (its public properties).</summary>
    public class Fields
    {
        private readonly object m_owner;

        internal Fields(object owner)
        {
            m_owner = owner;
        }

        public Field this[string name]
        {
            get
            {
                PropertyInfo property = m_owner.GetType().GetProperty(name);
                if (property == null || name == "Fields" || property.GetIndexParameters().Length > 0)
                    throw new ArgumentException("The field '" + name + "' does not exist on " + m_owner.GetType().Name + ".");
                return new Field(m_owner, property);
            }
        }
    }

    /// <summary>One named field: its type (links to other objects report System.Object) and its value.</summary>
    public class Field
    {
        private static readonly Type[] s_plainTypes = { typeof(string), typeof(int), typeof(long), typeof(decimal), typeof(DateTime), typeof(bool) };
        private readonly object m_owner;
        private readonly PropertyInfo m_property;

        internal Field(object owner, PropertyInfo property)
        {
            m_owner = owner;
            m_property = property;
        }

        public Type Type
        {
            get { return Array.IndexOf(s_plainTypes, m_property.PropertyType) >= 0 ? m_property.PropertyType : typeof(object); }
        }

        public object Value
        {
            get { return m_property.GetValue(m_owner, null); }
            set
            {
                if (!m_property.CanWrite)
                    throw new InvalidOperationException("The field '" + m_property.Name + "' is read-only.");
                m_property.SetValue(m_owner, Store.ConvertTo(value, m_property.PropertyType), null);
            }
        }

        public object GetObject()
        {
            return Value;
        }
    }

    /// <summary>An object the host saves; Update stores it in the active company, Delete removes it.</summary>
    public abstract class PersistentObject : MetaDataObject
    {
        internal long PrimaryKey;

        /// <summary>The field whose value no two saved objects of this kind may share (null: none).</summary>
        protected internal virtual string KeyField
        {
            get { return null; }
        }

        public virtual void Update()
        {
            Store.Current.Save(this);
        }

        public virtual void Delete()
        {
            Store.Current.Remove(this);
        }
    }

    /// <summary>A query's filters; Find on the query reloads its collection.</summary>
    public class Query
    {
        private readonly PersistentObjectCollection m_owner;
        private readonly Filters m_filters = new Filters();

        internal Query(PersistentObjectCollection owner)
        {
            m_owner = owner;
        }

        public Filters Filters
        {
            get { return m_filters; }
        }

        public void Find()
        {
            m_owner.Find();
        }
    }

    public class Filters : List<Filter>
    {
    }

    public class Filter
    {
        public Filter(string field, object value) : this(field, FilterOperator.Equal, value)
        {
        }

        public Filter(string field, FilterOperator op, object value)
        {
            Field = field;
            Operator = op;
            Value = value;
        }

        public string Field { get; private set; }
        public FilterOperator Operator { get; private set; }
        public object Value { get; private set; }

        internal bool Matches(object item)
        {
            object actual = item;
            foreach (string name in Field.Replace("[", "").Replace("]", "").Split('.'))
            {
                if (actual == null)
                    break;
                PropertyInfo property = actual.GetType().GetProperty(name);
                if (property == null)
                    throw new ArgumentException("The field '" + Field + "' does not exist on " + item.GetType().Name + ".");
                actual = property.GetValue(actual, null);
            }

            if (Operator == FilterOperator.Like || Operator == FilterOperator.Not_Like)
            {
                string pattern = "^" + Regex.Escape(Convert.ToString(Value)).Replace("%", ".*").Replace("_", ".") + "$";
                bool like = Regex.IsMatch(Convert.ToString(actual) ?? "", pattern, RegexOptions.IgnoreCase);
                return Operator == FilterOperator.Like ? like : !like;
            }

            int compared = Compare(actual, Value);
            switch (Operator)
            {
                case FilterOperator.Equal: return compared == 0;
                case FilterOperator.Not_Equal: return compared != 0;
                case FilterOperator.Greater_Than: return compared > 0;
                case FilterOperator.Greater_Than_or_Equals: return compared >= 0;
                case FilterOperator.Less_Than: return compared < 0;
                default: return compared <= 0;
            }
        }

        private static int Compare(object actual, object wanted)
        {
            if (actual == null || wanted == null)
                return actual == wanted ? 0 : (actual == null ? -1 : 1);
            if (actual is PersistentObject || wanted is PersistentObject)
                return ReferenceEquals(actual, wanted) ? 0 : 1;
            Type type = actual.GetType();
            if (type.IsEnum)
                return Convert.ToInt64(actual).CompareTo(Convert.ToInt64(Store.ConvertTo(wanted, type)));
            if (actual is string)
                return string.Compare((string)actual, Convert.ToString(wanted), StringComparison.OrdinalIgnoreCase);
            return ((IComparable)actual).CompareTo(Store.ConvertTo(wanted, type));
        }
    }

    /// <summary>Objects of one kind: the saved ones of the active company (filtered by the query), or the lines an owner holds.</summary>
    public class PersistentObjectCollection : MetaDataObject, IEnumerable
    {
        private readonly Type m_itemType;
        private readonly List<PersistentObject> m_owned;
        private readonly Query m_query;
        private List<PersistentObject> m_found;

        protected PersistentObjectCollection(Type itemType, bool owned)
        {
            m_itemType = itemType;
            m_owned = owned ? new List<PersistentObject>() : null;
            m_query = new Query(this);
        }

        public Query Query
        {
            get { return m_query; }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public bool IsEmpty
        {
            get { return Count == 0; }
        }

        /// <summary>Reloads the collection through the query's filters.</summary>
        public void Find()
        {
            m_found = Source().Where(o => m_query.Filters.All(f => f.Matches(o))).ToList();
        }

        public virtual void Add(object item)
        {
            if (m_owned == null)
            {
                ((PersistentObject)item).Update();
            }
            else if (!m_owned.Contains((PersistentObject)item))
            {
                m_owned.Add((PersistentObject)item);
                Store.UndoWith(() => m_owned.Remove((PersistentObject)item));
            }
            m_found = null;
        }

        public object AddNew()
        {
            return Activator.CreateInstance(m_itemType);
        }

        public IEnumerator GetEnumerator()
        {
            return Items.ToList().GetEnumerator();
        }

        protected List<PersistentObject> Items
        {
            get
            {
                if (m_found == null || m_owned != null || m_found.Any(o => !Store.Current.Contains(o)))
                    Find();
                return m_found;
            }
        }

        protected virtual IEnumerable<PersistentObject> Source()
        {
            return m_owned ?? Store.Current.OfType(m_itemType);
        }

        protected PersistentObject ByKey(string key)
        {
            string field = ((PersistentObject)Activator.CreateInstance(m_itemType)).KeyField;
            var filter = new Filter(field, key);
            return Source().FirstOrDefault(o => filter.Matches(o));
        }
    }

    public class PersistentObjectCollection<T> : PersistentObjectCollection where T : PersistentObject
    {
        protected PersistentObjectCollection() : base(typeof(T), false)
        {
        }

        protected PersistentObjectCollection(bool owned) : base(typeof(T), owned)
        {
        }

        protected PersistentObjectCollection(Type itemType, bool owned) : base(itemType, owned)
        {
        }

        public T First
        {
            get { return Items.Count > 0 ? (T)Items[0] : null; }
        }

        public T this[int index]
        {
            get { return (T)Items[index]; }
        }

        public T this[string key]
        {
            get { return (T)ByKey(key); }
        }
    }

    /// <summary>What is saved or added inside the transaction is undone by Dispose unless Commit was called.</summary>
    public class PersistentObjectTransaction : IDisposable
    {
        private readonly int m_mark;
        private bool m_done;

        public PersistentObjectTransaction()
        {
            m_mark = Store.BeginTransaction();
        }

        public void Commit()
        {
            m_done = true;
            Store.EndTransaction(m_mark, true);
        }

        public void Dispose()
        {
            if (!m_done)
            {
                m_done = true;
                Store.EndTransaction(m_mark, false);
            }
        }
    }

    /// <summary>The saved objects of one company.</summary>
    internal class Store
    {
        private static Store s_current;
        private static readonly List<Action> s_undo = new List<Action>();
        private static int s_depth;
        private readonly List<PersistentObject> m_objects = new List<PersistentObject>();
        private long m_nextKey = 1;

        /// <summary>The store of the company the application made active.</summary>
        internal static Store Current
        {
            get
            {
                if (s_current == null)
                    throw new InvalidOperationException("No company is active: connect to the accounts and select a company first.");
                return s_current;
            }
            set { s_current = value; }
        }

        internal static bool HasCurrent
        {
            get { return s_current != null; }
        }

        internal IEnumerable<PersistentObject> OfType(Type type)
        {
            return m_objects.Where(type.IsInstanceOfType);
        }

        internal bool Contains(PersistentObject item)
        {
            return m_objects.Contains(item);
        }

        internal void Save(PersistentObject item)
        {
            string field = item.KeyField;
            if (field != null)
            {
                var filter = new Filter(field, item.GetType().GetProperty(field).GetValue(item, null));
                PersistentObject other = m_objects.FirstOrDefault(o => o != item && o.GetType() == item.GetType() && filter.Matches(o));
                if (other != null)
                    throw new InvalidOperationException("A " + item.GetType().Name + " with " + field + " '" + filter.Value + "' already exists.");
            }
            if (!m_objects.Contains(item))
            {
                item.PrimaryKey = m_nextKey++;
                m_objects.Add(item);
                UndoWith(() => m_objects.Remove(item));
            }
        }

        internal void Remove(PersistentObject item)
        {
            if (m_objects.Remove(item))
                UndoWith(() => m_objects.Add(item));
        }

        internal static void UndoWith(Action undo)
        {
            if (s_depth > 0)
                s_undo.Add(undo);
        }

        internal static int BeginTransaction()
        {
            s_depth++;
            return s_undo.Count;
        }

        internal static void EndTransaction(int mark, bool commit)
        {
            if (!commit)
            {
                for (int i = s_undo.Count - 1; i >= mark; i--)
                    s_undo[i]();
                s_undo.RemoveRange(mark, s_undo.Count - mark);
            }
            s_depth--;
            if (s_depth == 0)
                s_undo.Clear();
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (type.IsEnum)
                return value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, Convert.ToInt64(value));
            return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }
    }
}
