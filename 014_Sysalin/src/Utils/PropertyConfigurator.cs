using System;
using System.Collections.Generic;
using System.Reflection;

namespace Sysalin.Utils
{
    /// <summary>
    /// Applies the settings of a source object (a configuration element, a settings holder) to a
    /// target object. A configurator registered for the source and target types (or their base
    /// types) does it; without one the public properties both types have under the same name and a
    /// compatible type are copied.
    /// </summary>
    internal static class PropertyConfigurator
    {
        static readonly Dictionary<KeyValuePair<Type, Type>, IPropertyConfigurator> __configurators = new Dictionary<KeyValuePair<Type, Type>, IPropertyConfigurator>();

        public static void RegisterConfigurator<TSource, TTarget>(IPropertyConfigurator configurator)
        {
            lock (__configurators)
            {
                __configurators[new KeyValuePair<Type, Type>(typeof(TSource), typeof(TTarget))] = configurator;
            }
        }

        public static void Configure(object source, object target)
        {
            if (source == null || target == null) return;

            // The static constructor of the source type registers its configurator.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(source.GetType().TypeHandle);

            IPropertyConfigurator configurator = Find(source.GetType(), target.GetType());
            if (configurator != null)
            {
                configurator.Configure(source, target);
                return;
            }

            foreach (PropertyInfo sourceProperty in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!sourceProperty.CanRead || sourceProperty.GetIndexParameters().Length > 0) continue;
                PropertyInfo targetProperty = target.GetType().GetProperty(sourceProperty.Name, BindingFlags.Public | BindingFlags.Instance);
                if (targetProperty == null || !targetProperty.CanWrite || targetProperty.GetIndexParameters().Length > 0) continue;
                if (!targetProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType)) continue;
                targetProperty.SetValue(target, sourceProperty.GetValue(source, null), null);
            }
        }

        static IPropertyConfigurator Find(Type sourceType, Type targetType)
        {
            lock (__configurators)
            {
                for (Type s = sourceType; s != null; s = s.BaseType)
                {
                    for (Type t = targetType; t != null; t = t.BaseType)
                    {
                        IPropertyConfigurator configurator;
                        if (__configurators.TryGetValue(new KeyValuePair<Type, Type>(s, t), out configurator)) return configurator;
                    }
                }
            }
            return null;
        }
    }
}
