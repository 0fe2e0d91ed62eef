#region imports


#endregion

namespace Telbezo.Palplus.SampleLibrary
    {
    /// <summary>
    /// This is for objects whose method script can be dropped to just a reference and later
    /// restored from a MethodCache.
    /// </summary>
    public interface ICachable
        {
        /// <summary>
        /// Does this object contain just a reference to its method source (no method content)?
        /// </summary>
        bool ContainsOnlyMethod { get; }

        /// <summary>
        /// Does this object contain just the hash of its method source (no method content)?
        /// </summary>
        bool ContainsOnlyMethodHash { get; }

        /// <summary>
        /// Set's the specified item's ContainsOnlyMethod property. Expands script - call if 
        /// referenced method can't be loaded because referenced file has been edited after 
        /// script was opened, expanding script (in cache).
        /// </summary>
        void ExpandScript();

        /// <summary>
        /// Removes a method script, keeping just a reference to the source file (in a cached item).
        /// Typically used for script/sample/method types, to keep a lean plan.
        /// </summary>
        void RemoveMethodScript();

        /// <summary>
        /// This is settable by callers, and nothing in the interface ties it to the other members.
        /// </summary>
        bool IsCached { get; set; }

        /// <summary>
        /// Retrieves the cached method script for the specified object. Typically not necessary in
        /// case of a sample or script, as we won't serialize these types to disk.
        /// </summary>
        /// <param name="cache"></param>
        void RestoreMethodScript(MethodCache cache);

        /// <summary>
        /// It returns the method as a string. What it returns after RemoveMethodScript depends on
        /// the implementation.
        /// </summary>
        string GetMethod();
        }
    }
