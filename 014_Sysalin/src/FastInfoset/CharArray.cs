namespace Sysalin.FastInfoset
{
    using System;

    /// <summary>
    /// A run of characters in a char array; with copy the characters are taken into an array of
    /// its own, else the caller's array is referenced.
    /// </summary>
    internal class CharArray
    {
        public char[] _ch;
        public int _start;
        public int _length;

        public CharArray(char[] ch, int start, int length, bool copy)
        {
            if (copy)
            {
                _ch = new char[length];
                Array.Copy(ch, start, _ch, 0, length);
                _start = 0;
            }
            else
            {
                _ch = ch;
                _start = start;
            }
            _length = length;
        }

        public override string ToString()
        {
            return new string(_ch, _start, _length);
        }
    }

    /// <summary>
    /// A CharArray made from a string, which ToString gives back without copying.
    /// </summary>
    internal class CharArrayString : CharArray
    {
        readonly string _s;

        public CharArrayString(string s)
            : base(s.ToCharArray(), 0, s.Length, false)
        {
            _s = s;
        }

        public override string ToString()
        {
            return _s;
        }
    }

    /// <summary>
    /// A reader table of character strings (other strings, restricted alphabets), from index 0.
    /// </summary>
    internal class CharArrayArray
    {
        public CharArray[] _array = new CharArray[16];
        public int _size;

        public int Add(CharArray s)
        {
            if (_size == _array.Length)
                Array.Resize(ref _array, _size * 2);
            _array[_size++] = s;
            return _size;
        }

        public CharArray Get(int i)
        {
            return _array[i];
        }

        public void Clear()
        {
            Array.Clear(_array, 0, _size);
            _size = 0;
        }
    }

    /// <summary>
    /// The reader's character content chunk table: all entries share one char array, entry i
    /// standing at _offset[i] for _length[i] characters. _stringCache keeps the string made for
    /// an entry once it was asked for.
    /// </summary>
    internal class ContiguousCharArrayArray
    {
        public char[] _array = new char[1024];
        public int[] _offset = new int[64];
        public int[] _length = new int[64];
        public string[] _stringCache = new string[64];
        public int _size;
        int _arrayIndex;

        public int Add(char[] ch, int length)
        {
            int offset;
            char[] target = Reserve(length, out offset);
            Array.Copy(ch, 0, target, offset, length);
            return Add(length);
        }

        /// <summary>
        /// Makes room for up to maxLength characters and returns the array with the offset to
        /// write them at; Add(length) then enters the characters written there.
        /// </summary>
        public char[] Reserve(int maxLength, out int offset)
        {
            if (_arrayIndex + maxLength > _array.Length)
                Array.Resize(ref _array, Math.Max(_array.Length * 2, _arrayIndex + maxLength));
            offset = _arrayIndex;
            return _array;
        }

        public int Add(int length)
        {
            if (_size == _offset.Length)
            {
                Array.Resize(ref _offset, _size * 2);
                Array.Resize(ref _length, _size * 2);
                Array.Resize(ref _stringCache, _size * 2);
            }
            _offset[_size] = _arrayIndex;
            _length[_size] = length;
            _stringCache[_size] = null;
            _arrayIndex += length;
            return ++_size;
        }

        public void Clear()
        {
            Array.Clear(_stringCache, 0, _size);
            _size = 0;
            _arrayIndex = 0;
        }
    }
}
