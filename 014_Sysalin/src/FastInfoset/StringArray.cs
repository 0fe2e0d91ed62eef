namespace Sysalin.FastInfoset
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A reader string table (X.891 clause 8): entries in the order they were added, from index 0.
    /// Add returns the count after adding, which is the 1-based index of the new entry.
    /// </summary>
    internal class StringArray
    {
        public string[] _array = new string[16];
        public int _size;

        public int Add(string s)
        {
            if (_size == _array.Length)
                Array.Resize(ref _array, _size * 2);
            _array[_size++] = s;
            return _size;
        }

        public string Get(int i)
        {
            return _array[i];
        }

        public virtual void Clear()
        {
            Array.Clear(_array, 0, _size);
            _size = 0;
        }
    }

    /// <summary>
    /// The reader's prefix table with the namespace bindings in scope. Index 0 of the wire stands
    /// for the built-in "xml" prefix, so _array holds the added prefixes only. _currentInScope is
    /// indexed by prefix index plus one (0 is the default namespace, 1 is "xml") and holds the
    /// namespace-name index plus one that the prefix is bound to, 0 when it is unbound.
    /// </summary>
    internal class PrefixArray : StringArray
    {
        public int[] _currentInScope = new int[18];
        public int _declarationId;

        struct Binding
        {
            public int Index;
            public int Previous;
            public string Prefix;
        }

        readonly Dictionary<int, Stack<Binding>> _bindings = new Dictionary<int, Stack<Binding>>();
        readonly Dictionary<string, Stack<string>> _namespaces = new Dictionary<string, Stack<string>>();

        public PrefixArray()
        {
            clearCompletely();
        }

        public new int Add(string s)
        {
            int size = base.Add(s);
            if (_currentInScope.Length < size + 2)
                Array.Resize(ref _currentInScope, (size + 2) * 2);
            return size;
        }

        public void pushScopeWithPrefixEntry(string prefix, string namespaceName, int prefixIndex, int namespaceIndex)
        {
            int p = prefixIndex + 1;
            if (p >= _currentInScope.Length)
                Array.Resize(ref _currentInScope, (p + 2) * 2);
            Stack<Binding> stack;
            if (!_bindings.TryGetValue(p, out stack))
                _bindings[p] = stack = new Stack<Binding>();
            stack.Push(new Binding { Index = p, Previous = _currentInScope[p], Prefix = prefix ?? String.Empty });
            _currentInScope[p] = namespaceIndex + 1;

            Stack<string> names;
            if (!_namespaces.TryGetValue(prefix ?? String.Empty, out names))
                _namespaces[prefix ?? String.Empty] = names = new Stack<string>();
            names.Push(namespaceName ?? String.Empty);
        }

        public void popScopeWithPrefixEntry(int prefixIndex)
        {
            Stack<Binding> stack;
            if (!_bindings.TryGetValue(prefixIndex + 1, out stack) || stack.Count == 0)
                return;
            Binding b = stack.Pop();
            _currentInScope[b.Index] = b.Previous;
            Stack<string> names;
            if (_namespaces.TryGetValue(b.Prefix, out names) && names.Count > 0)
                names.Pop();
        }

        /// <summary>
        /// The namespace name bound to prefix, or null when it is not bound.
        /// </summary>
        public string getNamespaceFromPrefix(string prefix)
        {
            if (prefix == null)
                return null;
            if (prefix == EncodingConstants.XML_NAMESPACE_PREFIX)
                return EncodingConstants.XML_NAMESPACE_NAME;
            if (prefix == EncodingConstants.XMLNS_NAMESPACE_PREFIX)
                return EncodingConstants.XMLNS_NAMESPACE_NAME;
            Stack<string> names;
            if (_namespaces.TryGetValue(prefix, out names) && names.Count > 0)
                return names.Peek();
            return prefix.Length == 0 ? String.Empty : null;
        }

        public void clearDeclarationIds()
        {
            _declarationId = 0;
        }

        /// <summary>
        /// Drops every binding: only "xml" stays bound, to the XML namespace (index 0).
        /// </summary>
        public void clearCompletely()
        {
            Array.Clear(_currentInScope, 0, _currentInScope.Length);
            _currentInScope[1] = 1;
            _bindings.Clear();
            _namespaces.Clear();
            _declarationId = 0;
        }

        public override void Clear()
        {
            base.Clear();
            clearCompletely();
        }
    }
}
