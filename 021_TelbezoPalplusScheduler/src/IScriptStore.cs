/*
 * Stores script text under file names, with listing, load, save, delete and copy by name.
 */
namespace Telbezo.Palplus.Scheduler {
    using System.Collections.Generic;
    
    
    internal interface IScriptStore {
        
        IEnumerable<string> GetFileNames();
        
        string Load(string fileName);
        
        void Save(string fileName, string content);
        
        void Delete(string fileName);
        
        void Copy(string sourceFileName, string destinationFileName);
    }
}
