using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;

namespace Telbezo.Palplus.SampleLibrary.ContextAnalysis
{
    /// <summary>
    /// Identification table for scopes based on <see cref="SortedList<string, Declaration>"/> using lexemes as key and 
    /// declaration as values, and <see cref="List<String>"/> for storing scopes as levels.
    /// </summary>
    internal class IdentificationTable: IDisposable
    {
        // Flag: Has Dispose already been called?
        private bool disposed;

        /// <summary>
        /// Map from lexemes to a list of declaration entries, where the last entry denotes 
        /// the current scope. If more than one exist, the last is the correct one.
        /// </summary>
        private readonly SortedList<string, List<Declaration>> identifiers = new SortedList<string, List<Declaration>>();
        
        /// <summary>
        /// A list of scope levels, represented with entries in a sorted list.
        /// </summary>
        private readonly List<SortedList<string, Declaration>> scopeLevels = new List<SortedList<string, Declaration>>();
        
        /// <summary>
        /// A list of scope level names.
        /// </summary>
        private readonly List<String> scopeLevelNames = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentificationTable"/> class.
        /// </summary>
        public IdentificationTable()
        {
            // Add initial scope level.
            var entry = new SortedList<string, Declaration>();
            // The outermost level has no entry in scopeLevelNames, which keeps
            // GetQualifiedScopeName free of a leading dot; CloseScope must not be called on this
            // level.
            this.scopeLevels.Add(entry);
        }

        /// <summary>
        /// Opens a new innermost scope.
        /// </summary>
        /// <param name="levelName">Name of the level.</param>
        public void OpenScope(string levelName)
        {
            // Levels and names must grow and shrink together; CloseScope relies on the name list
            // being exactly one entry shorter.
            var entry = new SortedList<string, Declaration>();
            this.scopeLevels.Add(entry);
            this.scopeLevelNames.Add(levelName);
        }

        /// <summary>
        /// Closes the current innermost scope.
        /// </summary>
        public void CloseScope()
        {
            // Remove all entries in the identifiers list that belong to the current 
            // scope.
            var currentScope = this.scopeLevels.Last();
            // Every key of the closing scope was added to the identifiers map by TryEnter, so the
            // lookup does not throw; only the newest declaration of each key is popped, which
            // uncovers the one from the enclosing scope.
            foreach (var entry in currentScope)
            {
                // Remove entry in the identifier table.
                var value = this.identifiers[entry.Key];

                // We have to check whether the number of entries is greater than 0, because 
                // some errors could prevent the last elements of future scopes from being added
                // to the identification table.
                if (value.Count > 0)
                {
                    // The popped declaration is assumed to be the one this scope added, which
                    // holds while scopes close in the reverse order of opening.
                    value.RemoveAt(value.Count-1);
                }
                
                // A key whose list is empty is removed so that IsInAnyScope and Retrieve report it
                // as absent, and Retrieve never calls Last on an empty list.
                if (value.Count == 0)
                {  
                    // Find index of entry.
                    int index = this.identifiers.IndexOfKey(entry.Key);

                    // Remove entry.
                    this.identifiers.RemoveAt(index);
                }
            }

            // Remove innermost scope.
            this.scopeLevels.RemoveAt(scopeLevels.Count-1);
            // The level is already removed, so Count-1 now indexes the last name, which belongs to
            // the scope just closed; the outermost level has no name, so there is always one name
            // fewer than there are levels.
            this.scopeLevelNames.RemoveAt(scopeLevels.Count-1);
        }

        /// <summary>
        /// Tries to enter an identifier with the specified declaration into the table.
        /// Duplicate entries cannot be made in the current scope.
        /// </summary>
        /// <param name="identifier">The identifier as lexeme.</param>
        /// <param name="entry">The declaration associated with the entry.</param>
        public bool TryEnter(string identifier, Declaration entry)
        {
            // Find index for identifier key.
            var index = this.identifiers.IndexOfKey(identifier);

            // Identifier entry in table does not exist yet. This means that in no scope an 
            // entry exists.
            if (index < 0)
            {
                // Create list for defined identifier entries for lexeme of identifier.
                var entries = new List<Declaration> { entry };

                // Add entry to identification table, with identifier as key.
                this.identifiers.Add(identifier, entries);

                // Add entry to open scope.
                this.scopeLevels.Last().Add(identifier, entry);
            }
            else
            {
                // Check if identifier exists in the current scope, by verifying wether it
                // exists in the innermost scope.
                var current = this.scopeLevels.Last();
                // Shadowing an identifier from an outer scope is allowed; only a second
                // declaration in the same innermost scope is refused.
                if (current.IndexOfKey(identifier) < 0)
                {
                    // Add entry to scope list.
                    current.Add(identifier, entry);

                    // Add entry to identifiers list.
                    this.identifiers[identifier].Add(entry);
                }
                else
                {
                    // Entry with the same name already exists in the current scope.
                    return false;
                }
            }

            // The identifiers list and the innermost scope are updated together, so the newest
            // list entry always matches the current scope.
            return true;   
        }

        /// <summary>
        /// Retrieves the last entry belonging to an identifier from the identification table.
        /// The last entry is the appropriate one for the declaration that is currently valid.
        /// </summary>
        /// <param name="identifier">The identifier as lexeme.</param>
        /// <returns></returns>
        public Declaration Retrieve(string identifier)
        {
            // Retrieve list of entries referenced by identifier.
            // Find index for 'identifier' key.
            var index = this.identifiers.IndexOfKey(identifier);

            // Check if entry exists.
            if (index < 0)
            {
                // A null result means undeclared; callers must check it before use.
                return null; 
            }

            // Retrieve list of entries.
            var entries = this.identifiers.ElementAt(index).Value;

            // Return last entry.
            return entries.Last();
        }

        /// <summary>
        /// Returns a flag indicating whether a given identifier exists in any scope.
        /// </summary>
        /// <param name="identifier">The identifier as lexeme.</param>
        /// <returns></returns>
        public bool IsInAnyScope(string identifier)
        {
            // Check if identifier is in any of the scopes.
            return this.identifiers.IndexOfKey(identifier) >= 0;
        }

        /// <summary>
        /// Returns a flag indicating whether a given identifier exists in the innermost scope.
        /// </summary>
        /// <param name="identifier">The identifier as lexeme.</param>
        /// <returns></returns>
        public bool IsInCurrentScope(string identifier)
        {
            // The table always holds at least the initial level, so Last does not throw unless the
            // outermost scope was closed.
            var scopeLevel = this.scopeLevels.Last();

            // Check if identifier is in the innermost scope.
            return scopeLevel.ContainsKey(identifier);
        }

        /// <summary>
        /// Returns the fully qualified name of the current scope.
        /// </summary>
        /// <returns></returns>
        public string GetQualifiedScopeName()
        {
            var qualifiedName = new StringBuilder();

            // Names are joined outermost first; with levels "A" and "B" the result is "A.B", and
            // with no opened scope it is empty.
            int levelCount = this.scopeLevelNames.Count;
            for (int i = 0; i < levelCount; ++i)
            {
                qualifiedName.Append(this.scopeLevelNames[i]);

                if (i < levelCount-1)
                {
                    qualifiedName.Append('.');
                }
            }

            return qualifiedName.ToString();
        }

        /// <summary>
        /// Resets the table to its initial state, by removing all entries, and adding
        /// an initial scope level.
        /// </summary>
        public void Reset()
        {
            // Remove all entries.
            this.identifiers.Clear();
            // Names are cleared together with levels, so the pairing rule between the two lists
            // holds again after the new initial level is added.
            this.scopeLevels.Clear();
            this.scopeLevelNames.Clear();

            // Add initial scope level.
            var entry = new SortedList<string, Declaration>();
            this.scopeLevels.Add(entry);
        }


        #region IDisposable Members

        /// <summary>
        /// Release ressources.
        /// </summary>
        /// <remarks>
        /// http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx.
        /// </remarks>
        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);

            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release ressources.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> [disposing].</param>
        protected void Dispose(Boolean disposing)
        {
            // Repeated calls are ignored, so clearing happens once.
            if (disposed)
            {
                return;
            }

            // Only managed collections are held; there is nothing to release when not disposing.
            if (disposing)
            {
                // Dispose managed resources.
                if (identifiers != null)
                {
                    identifiers.Clear();
                }

                if (scopeLevels != null)
                {
                    scopeLevels.Clear();
                }

                if (scopeLevelNames != null)
                {
                    scopeLevelNames.Clear();
                }
            }

            // Singal disposal.
            disposed = true;
        }

        #endregion IDisposable Members
    }
}
