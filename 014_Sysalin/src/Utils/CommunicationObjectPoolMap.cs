using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.Utils
{
    /// <summary>
    /// Keeps open communication objects (client connections) per key for reuse. An object taken
    /// back that is no longer open is aborted and skipped; at most maxCount objects are kept, any
    /// further returned object is closed.
    /// </summary>
    internal class CommunicationObjectPoolMap<K, V> where V : CommunicationObject
    {
        private readonly Dictionary<K, Stack<V>> _map = new Dictionary<K, Stack<V>>();
        private readonly int _maxCount;
        private int _count;

        public CommunicationObjectPoolMap(int maxCount)
        {
            _maxCount = maxCount;
        }

        protected V TakeObject(K key)
        {
            lock (_map)
            {
                Stack<V> stack;
                if (!_map.TryGetValue(key, out stack)) return null;
                while (stack.Count > 0)
                {
                    V item = stack.Pop();
                    _count--;
                    if (item.State == CommunicationState.Opened) return item;
                    item.Abort();
                }
                return null;
            }
        }

        protected void ReturnObject(K key, V item)
        {
            lock (_map)
            {
                if (_count < _maxCount)
                {
                    Stack<V> stack;
                    if (!_map.TryGetValue(key, out stack)) _map[key] = stack = new Stack<V>();
                    stack.Push(item);
                    _count++;
                    return;
                }
            }
            item.Close();
        }

        public void Close()
        {
            List<V> items = new List<V>();
            lock (_map)
            {
                foreach (Stack<V> stack in _map.Values) items.AddRange(stack);
                _map.Clear();
                _count = 0;
            }
            foreach (V item in items)
            {
                try { item.Close(); }
                catch (CommunicationException) { item.Abort(); }
                catch (System.TimeoutException) { item.Abort(); }
            }
        }
    }
}
