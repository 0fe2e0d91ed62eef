using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace CalbeLorAdmin.Util
{
    public static partial class ReflectionHelper
    {
        /// <summary>
        /// The classes that implement the named interface (full name) in the assemblies of a folder whose file
        /// names match the pattern. A file that is no .NET assembly, or a folder that is not there, gives none.
        /// </summary>
        public static List<Type> GetInterfaceImplementations(string interfaceName, string folderPath, string searchPattern)
        {
            List<Type> types = new List<Type>();
            if (!Directory.Exists(folderPath))
            {
                return types;
            }

            foreach (string file in Directory.GetFiles(folderPath, searchPattern))
            {
                Type[] assemblyTypes;
                try
                {
                    assemblyTypes = Assembly.LoadFrom(file).GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    assemblyTypes = e.Types;
                }
                catch (BadImageFormatException)
                {
                    continue;
                }

                foreach (Type type in assemblyTypes)
                {
                    if (type != null && type.IsClass && !type.IsAbstract && type.GetInterface(interfaceName) != null)
                    {
                        types.Add(type);
                    }
                }
            }
            return types;
        }
    }
}
