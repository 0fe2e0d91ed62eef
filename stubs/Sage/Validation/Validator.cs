// Stand-in for the accounting host's add-on assembly validator (Sage.Validation): each stream must hold a
// loadable .NET assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Sage.Validation
{
    public class Validator
    {
        public List<string> Errors { get; private set; }

        public Validator()
        {
            Errors = new List<string>();
        }

        public bool ValidateAssemblies(List<Stream> assemblies)
        {
            Errors.Clear();
            foreach (Stream stream in assemblies)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    stream.CopyTo(ms);
                    try
                    {
                        Assembly.ReflectionOnlyLoad(ms.ToArray());
                    }
                    catch (Exception ex) when (ex is BadImageFormatException || ex is FileLoadException)
                    {
                        Errors.Add(ex.Message);
                    }
                }
            }
            return Errors.Count == 0;
        }
    }
}
