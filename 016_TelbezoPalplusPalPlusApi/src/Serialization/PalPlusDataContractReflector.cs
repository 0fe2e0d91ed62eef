/*
 * Reads and writes the properties of a data contract object by their DataMember names, using
 * reflection. Values are gathered into a name-to-value dictionary, where each name is the
 * attribute's Name or else the property name. SetDataMemberValues writes such pairs back onto an
 * object. The write path caches one name-to-property map per type in a static dictionary shared by
 * all callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Reflection;
using Telbezo.Palplus.Base.Exceptions;


namespace Telbezo.Palplus.PalPlusApi.Serialization
{
    internal class PalPlusDataContractReflector
    {
        /// <summary>
        /// This cache is static; access is locked but it is never cleared. SetDataMemberValues reads and
        /// writes it.
        /// </summary>
        private static Dictionary<Type, ReflectorPropertys> infos = new Dictionary<Type, ReflectorPropertys>();


        /// <summary>
        /// Both public and non-public instance properties are scanned, so DataMember properties of
        /// any visibility are read and written.
        /// </summary>
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty | BindingFlags.SetProperty;

        internal class ReflectorPropertys
        {

            // Properties
            internal Dictionary<string, PropertyInfo> Properties { get; set; }
        }

        internal static bool TryGetDataMemberValuesForContract(object dataContractObject, out Dictionary<string, object> dataMemberDicrionary)
        {
            if (dataContractObject == null) throw new ArgumentNullException("dataContractObject");
            dataMemberDicrionary = null;

            //not defined as DataContract
            if (!dataContractObject.GetType().IsDefined(typeof(DataContractAttribute), true))
            {
                // Inherited DataContract attributes count too; a type without one yields false and
                // a null dictionary.
                return false;
            }
            dataMemberDicrionary = GetDataMemberValues(dataContractObject);
            return true;
        }

        /// <summary>
        /// Gets the parameter dictionary for a data contract.
        /// </summary>
        internal static Dictionary<string, object> GetDataMemberValuesForContract(object dataContractObject)
        {
            if (dataContractObject == null) throw new ArgumentNullException("dataContractObject");
            Dictionary<string, object> dict = null;
            // For a type without DataContract this returns null rather than an empty dictionary.
            TryGetDataMemberValuesForContract(dataContractObject, out dict);
            return dict;
        }

        /// <summary>
        /// Gets the parameter dictionary for a data contract.
        /// </summary>
        internal static Dictionary<string, object> GetDataMemberValues(object configuration)
        {
            var parameters = new Dictionary<string, object>();
            // No DataContract check is made here. For example, [DataMember(Name = "speed")] Speed
            // gives the key "speed", and a bare [DataMember] Mode gives "Mode".
            foreach (var property in configuration.GetType().GetProperties(flags))
            {
                var propertyName = GetPropertyName(property);

                if (propertyName != null)
                {
                    // If two properties resolve to the same name, the one enumerated later
                    // overwrites the earlier value.
                    parameters[propertyName] = property.GetValue(configuration, null);
                }
            }
            return parameters;
        }

        private static string GetPropertyName(PropertyInfo propertyInfo)
        {
            var memberAttribute = (DataMemberAttribute)propertyInfo.GetCustomAttributes(typeof(DataMemberAttribute), true).FirstOrDefault();
            if (memberAttribute == null)
            {
                return null;
            }
            string name = memberAttribute.Name;
            // A DataMember with no name or an empty name falls back to the property name.
            if (string.IsNullOrEmpty(name))
            {
                name = propertyInfo.Name;
            }
            return name;
        }

        /// <summary>
        /// Sets the data member values.
        /// </summary>
        /// <param name = "parameters">The parameters.</param>
        internal static void SetDataMemberValues(IEnumerable<KeyValuePair<string, object>> parameters, object configuration)
        {
            ReflectorPropertys infoRef;
            // The lock covers only building and storing a type's map; after that, a stored map is
            // only read.
            lock (infos)
            {
                if (!infos.TryGetValue(configuration.GetType(), out infoRef))
                {
                    infoRef = new ReflectorPropertys();
                    // ToDictionary throws ArgumentException when two properties resolve to the
                    // same DataMember name, and no map is cached for that type in that case.
                    infoRef.Properties = (from p in configuration.GetType().GetProperties(flags)
                                       where GetPropertyName(p) != null
                                       select p).ToDictionary<PropertyInfo, string, PropertyInfo>(p => GetPropertyName(p), p => p);
                    infos[configuration.GetType()] = infoRef;
                }
            }
            var properties = infoRef.Properties;
            foreach (var kvp in parameters)
            {
                PropertyInfo property;
                // Keys without a matching DataMember property are ignored, and SetValue needs a
                // value assignable to the property type.
                if (properties.TryGetValue(kvp.Key, out property))
                {
                    var propertyName = GetPropertyName(property);
                    if (propertyName != null)
                    {
                        property.SetValue(configuration, kvp.Value, null);
                    }
                }                
            }
        }
    }

}
