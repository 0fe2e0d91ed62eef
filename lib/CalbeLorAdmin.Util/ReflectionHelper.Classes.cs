using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace CalbeLorAdmin.Util
{
    public static partial class ReflectionHelper
    {
        /// <summary>
        /// The non-abstract classes of <paramref name="assembly"/> derived from the class named <paramref name="baseClassName"/>
        /// (full name): directly, or also through other classes where <paramref name="includeIndirect"/>.
        /// </summary>
        public static List<Type> GetClassImplementations(string baseClassName, Assembly assembly, bool includeIndirect)
        {
            List<Type> types = new List<Type>();
            Type[] assemblyTypes;
            try
            {
                assemblyTypes = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                assemblyTypes = e.Types;
            }
            foreach (Type type in assemblyTypes)
            {
                if (type == null || !type.IsClass || type.IsAbstract)
                    continue;
                for (Type baseType = type.BaseType; baseType != null; baseType = includeIndirect ? baseType.BaseType : null)
                {
                    if (baseType.FullName == baseClassName)
                    {
                        types.Add(type);
                        break;
                    }
                }
            }
            return types;
        }

        /// <summary>
        /// As above, for the assembly at <paramref name="assemblyPath"/>. A file that cannot be loaded gives none, unless
        /// <paramref name="throwOnLoadError"/>.
        /// </summary>
        public static List<Type> GetClassImplementations(string baseClassName, string assemblyPath, bool includeIndirect, bool throwOnLoadError)
        {
            Assembly assembly;
            try
            {
                assembly = Assembly.LoadFrom(assemblyPath);
            }
            catch (Exception) when (!throwOnLoadError)
            {
                return new List<Type>();
            }
            return GetClassImplementations(baseClassName, assembly, includeIndirect);
        }

        /// <summary>As above, for the assemblies of a folder whose file names match <paramref name="searchPattern"/>.</summary>
        public static List<Type> GetClassImplementations(string baseClassName, string folderPath, string searchPattern, bool includeIndirect)
        {
            List<Type> types = new List<Type>();
            if (!Directory.Exists(folderPath))
                return types;
            foreach (string file in Directory.GetFiles(folderPath, searchPattern))
                types.AddRange(GetClassImplementations(baseClassName, file, includeIndirect, false));
            return types;
        }
    }
}
