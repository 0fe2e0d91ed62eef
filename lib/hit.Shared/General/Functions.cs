namespace hit.Shared.General
{
    /// <summary>Lists shown as "key - name" and the key or name read back from such an item.</summary>
    public class Functions
    {
        /// <summary>result[i] = keys[i] + sep + names[i]; with no keys, one empty item.</summary>
        public void ConcatArrays(ref string[] result, ref string[] keys, ref string[] names, ref string sep)
        {
            int count = keys == null ? 0 : keys.Length;
            if (count == 0 || (count == 1 && string.IsNullOrEmpty(keys[0])))
            {
                result = new[] { "" };
                return;
            }
            result = new string[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = keys[i] + sep + (names != null && i < names.Length ? names[i] : "");
            }
        }

        /// <summary>The part before the first separator (the whole value where there is none).</summary>
        public string ConcatValueLeft(ref string value, ref string sep)
        {
            if (value == null) return "";
            int at = value.IndexOf(sep);
            return at < 0 ? value : value.Substring(0, at);
        }

        /// <summary>The part after the first separator ("" where there is none).</summary>
        public string ConcatValueRight(ref string value, ref string sep)
        {
            if (value == null) return "";
            int at = value.IndexOf(sep);
            return at < 0 ? "" : value.Substring(at + sep.Length);
        }
    }
}
