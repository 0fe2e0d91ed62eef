/*
 * Keeps loaded cycle definitions by name and lazily builds one configuration per cycle and current
 * GCName value. Callers register definitions with AddCycle, then GetMethodConfiguration creates a
 * configuration seeded with the definition's defaults on first request and returns that same
 * object afterwards, so the GCName set beforehand decides which configuration is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    internal class MethodStore
    {
        private readonly Dictionary<string, MethodDefinition> cycles = new Dictionary<string, MethodDefinition>();
        private readonly Dictionary<string, MethodConfiguration> methods = new Dictionary<string, MethodConfiguration>();

        public bool HasCycle(string cycleName)
        {
            return cycles.ContainsKey(cycleName);
        }

        public bool HasBuiltInCycle(string cycleName)
        {
            MethodDefinition definition;
            // A null cycleName makes TryGetValue throw ArgumentNullException, as it does in
            // HasCycle.
            cycles.TryGetValue(cycleName, out definition);
            return definition != null && definition.BuiltIn;
        }

        internal string GCName { get; set; }

        public IEnumerable<string> MethodNames
        {
            // ToArray hands out a snapshot, so later AddCycle or RemoveCycle calls do not disturb
            // a caller still enumerating the names.
            get { return cycles.Keys.ToArray(); }
        }

        public MethodConfiguration GetMethodConfiguration(string cycleName)
        {
            if (cycleName == null) throw new ArgumentNullException("cycleName");
            MethodDefinition config;
            if (!cycles.TryGetValue(cycleName, out config))
            {
                throw new ArgumentException("The specified Cycle does not exist.");
            }
            // For cycle "Inject" with GCName "GC1" the key is "InjectGC1"; with GCName null the
            // concatenation yields just "Inject".
            string key = cycleName + GCName;
            MethodConfiguration method;
            if (!methods.TryGetValue(key, out method))
            {
                methods.Add(key, method = new MethodConfiguration(config));
                method.Parameters = config.GetDefaultConfiguration();
            }

            return method;
        }

        public void AddCycle(string cycleName, MethodDefinition cycleConfiguration)
        {
            if (cycleName == null) throw new ArgumentNullException("cycleName");
            if (cycleConfiguration == null) throw new ArgumentNullException("cycleConfiguration");
            cycles.Put(cycleName, cycleConfiguration);
        }

        public void RemoveCycle(string cycleName)
        {
            if(HasBuiltInCycle(cycleName))
            {
                throw new InvalidOperationException("Build-in methods scripts cannot be removed.");
            }
            // Only the configuration for the current GCName is dropped; ones created under other
            // GCName values stay in methods.
            cycles.Remove(cycleName);
            string key = cycleName + GCName;
            methods.Remove(key);
        }

        public void Clear()
        {
            methods.Clear();
            cycles.Clear();
        }
    }
}
