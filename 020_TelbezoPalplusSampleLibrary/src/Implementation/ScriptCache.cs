using System;
using System.Collections.Generic;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Implementation of <see cref="IScriptCache"/> used to cache parsed scripts.
    /// </summary>
    public class ScriptCache : IScriptCache
    {
        /// <summary>
        /// Keys are script hashes and values are entries that collect source, plain text and tree
        /// for the same hash.
        /// </summary>
        readonly Dictionary<string, ICachedScript> cache = new Dictionary<string, ICachedScript>();
        /// <summary>
        /// The lock object is static, so every cache instance in the process serialises on the same
        /// lock.
        /// </summary>
        static readonly object syncObject = new object();

        #region IScriptCache implementation
        /// <summary>
        /// Checks if script is cached.
        /// </summary>
        /// <param name="scriptHash">The hash value of the script to check.</param>
        /// <returns><b>True</b> if script is cached, <b>false</b>otherwise.</returns>
        public bool Contains(string scriptHash)
        {
            lock (syncObject)
            {
                // A null hash makes ContainsKey throw ArgumentNullException.
                return cache.ContainsKey(scriptHash);
            }
        }
        /// <summary>
        /// Gets cached script.
        /// </summary>
        /// <param name="scriptHash">The hash value of the script.</param>
        /// <param name="entry">The cached script.</param>
        /// <returns><b>True</b> if the cached script was found successfully, <b>false</b>otherwise.</returns>
        public bool Get(string scriptHash, out CachedScript entry)
        {
            lock (syncObject)
            {
                entry = null;
                ICachedScript tmp;
                if (cache.TryGetValue(scriptHash, out tmp))
                {
                    // The cast assumes every entry is a CachedScript; an entry of another
                    // ICachedScript type added through Add throws InvalidCastException here.
                    entry = (CachedScript)tmp;
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// Adds a cached script entry to the cache.
        /// </summary>
        /// <param name="script">The cached script entry to add.</param>
        public void Add(ICachedScript script)
        {
            lock (syncObject)
            {
                // Dictionary.Add throws on a duplicate hash, so use AddOrUpdate when the entry may
                // already exist.
                cache.Add(script.HashValue, script);
            }
        }
        /// <summary>
        /// Adds or updates a cached script entry.
        /// </summary>
        /// <param name="scriptHash">The hash value of the script.</param>
        /// <param name="plaintextScript">The plaintext script to add or update.</param>
        public void AddOrUpdate(string scriptHash, string plaintextScript)
        {
            lock (syncObject)
            {
                CachedScript cachedScript;
                // Get and Add take the same lock again; the Monitor lock is re-entrant, so this
                // does not deadlock.
                if (Get(scriptHash, out cachedScript))
                {
                    // Only the plain text is replaced; source and tree already held by the entry
                    // are kept.
                    cachedScript.PlainTextScript = plaintextScript;
                }
                else
                {
                    cachedScript = new CachedScript(scriptHash) { PlainTextScript = plaintextScript };
                    Add(cachedScript);
                }
            }
        }
        /// <summary>
        /// Adds or updates a cached script entry.
        /// </summary>
        /// <param name="scriptHash">The hash value of the script.</param>
        /// <param name="scriptSource">The script source to add or update.</param>
        public void AddOrUpdate(string scriptHash, IScriptSource scriptSource)
        {
            lock (syncObject)
            {
                CachedScript cachedScript;
                if (Get(scriptHash, out cachedScript))
                {
                    cachedScript.ScriptSource = scriptSource;
                }
                else
                {
                    cachedScript = new CachedScript(scriptHash) { ScriptSource = scriptSource };
                    Add(cachedScript);
                }
            }
        }
        /// <summary>
        /// Adds or updates a cached script entry.
        /// </summary>
        /// <param name="scriptHash">The hash value of the script.</param>
        /// <param name="ast">The script ast to add or update.</param>
        public void AddOrUpdate(string scriptHash, ParseData ast)
        {
            // This overload holds the outer lock, so Get and Add run as one step and two
            // threads cannot both miss and then both Add.
            lock (syncObject)
            {
                CachedScript cachedScript;
                if (Get(scriptHash, out cachedScript))
                {
                    cachedScript.Ast = ast;
                }
                else
                {
                    cachedScript = new CachedScript(scriptHash) { Ast = ast };
                    Add(cachedScript);
                }
            }
        }
        #endregion

        bool isDisposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                // Clearing drops the references only; the cached trees are not disposed here.
                cache.Clear();
            }

            isDisposed = true;
        }
    }

    /// <summary>
    /// Implementation of <see cref="ICachedScript"/>.
    /// </summary>
    public class CachedScript : ICachedScript
    {
        public CachedScript(string hashValue)
        {
            HashValue = hashValue;
        }

        /// <summary>
        /// The hash is fixed at construction because it is the dictionary key.
        /// </summary>
        public string HashValue { get; private set; }

        public IScriptSource ScriptSource { get; set; }

        public string PlainTextScript { get; set; }

        public ParseData Ast { get; set; }
    }
}
