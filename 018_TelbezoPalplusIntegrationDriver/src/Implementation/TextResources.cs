/*
 * Keeps a process-wide, ordered list of resource sets and resolves a text by asking each in load
 * order, returning the first non-null answer, or null when none match or nothing was loaded.
 */
using System;

#region Using Directives

using System.Collections.Generic;
using System.Resources;
using Telbezo.Palplus.Base;

#endregion


namespace Telbezo.Palplus.Integration.Driver.Implementation
{

    internal static class TextResources
    {
        static readonly List<ResourceSet> resources = new List<ResourceSet>();

        public static void Load(ResourceSet resourceSet)
        {
            if (resourceSet == null) throw new ArgumentNullException("resourceSet");

            // A set already loaded is skipped, so repeated Load calls neither duplicate it nor
            // change its place in the search order.
            if (!resources.Contains(resourceSet))
            {
                resources.Add(resourceSet);
            }
        }

        public static string ResolveText(string prefix, string element, string attribute)
        {
            foreach (var set in resources)
            {
                string value = ModelTranslations.ResolveText(set, prefix, element, attribute);
                if (value != null)
                {
                    return value;
                }
            }
            return null;
        }


        /// <summary>
        /// Looks only in the given dictionary, not in the loaded sets.
        /// </summary>
        public static string ResolveText(IDictionary<string, string> resourceSet, string prefix, string element, string attribute)
        {
            return ModelTranslations.ResolveText(resourceSet, prefix, element, attribute);
        }

    }
}
