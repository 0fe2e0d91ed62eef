/*
 * Detects repeated attributes by hashing each one into a 256-bucket table. The table's entries
 * come from a reusable linked pool. Each entry records the iteration it was written in, so a
 * bucket whose head is older than _currentIteration counts as empty without being wiped.
 * checkForDuplicateAttribute takes the next pool entry, walks the bucket chain comparing
 * valueTemp, and throws on a match. reset rewinds the pool cursor so entries are reused, and Clear
 * also zeroes the iteration of every pooled entry.
 */
namespace Sysalin.FastInfoset
{
    internal sealed class DuplicateAttributeVerifier
    {
        public const int MAP_SIZE = 256;

        public int _currentIteration;
        Entry[] _map;

        public Entry _poolHead;
        public Entry _poolCurrent;
        Entry _poolTail;

        internal class Entry
        {
            internal int iteration;
            internal int valueTemp;
            internal Entry hashNext;
            internal Entry poolNext;
        }

        public DuplicateAttributeVerifier()
        {
            // The pool starts with a single entry; the first check uses it and allocates the
            // table.
            _poolTail = _poolHead = new Entry();
        }

        public void Clear()
        {
            _currentIteration = 0;
            for (Entry e = _poolHead; e != null; e = e.poolNext)
            {
                e.iteration = 0;
            }
            reset();
        }

        // Reset to the beginning of the pool
        public void reset()
        {
            _poolCurrent = _poolHead;
        }

        private void increasePool(int capacity)
        {
            if (_map == null)
            {
                _map = new Entry[MAP_SIZE];
                _poolCurrent = _poolHead;
            }
            else
            {
                Entry lastBeforeIncrease = _poolTail;
                for (int i = 0; i < capacity; i++)
                {
                    Entry newTail = new Entry();
                    _poolTail.poolNext = newTail;
                    _poolTail = newTail;
                }

                // The cursor moves to the first of the new entries, so the entries already handed
                // out stay linked in front of it.
                _poolCurrent = lastBeforeIncrease.poolNext;
            }
        }

        public void checkForDuplicateAttribute(int hash, int valueTemp)
        {
            if (_poolCurrent == null || _map == null) increasePool(16);
            Entry temp = _poolCurrent;
            _poolCurrent = _poolCurrent.poolNext;

            // hash indexes the table directly, so it must lie between 0 and 255.
            Entry prevE = _map[hash];
            // For example, a first call with hash 5 and valueTemp 12 stores its entry alone in
            // bucket 5. A second call with 5 and 12 in the same iteration throws, while 5 and 9 is
            // put in front of it in the chain.
            if (prevE == null || prevE.iteration < _currentIteration)
            {
                temp.hashNext = null;
                _map[hash] = temp;
                temp.iteration = _currentIteration;
                temp.valueTemp = valueTemp;
            }
            else
            {
                Entry e = prevE;
                do
                {
                    if (e.valueTemp == valueTemp)
                    {
                        reset();
                        throw new FastInfosetException("Duplicate attribute present");
                    }
                    Entry prev = e;
                    e = prev.hashNext;
                } while (e != null);

                temp.hashNext = prevE;
                _map[hash] = temp;
                temp.iteration = _currentIteration;
                temp.valueTemp = valueTemp;
            }
        }
    }
}
