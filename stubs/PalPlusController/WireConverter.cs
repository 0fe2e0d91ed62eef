// Stand-in for the robot controller: turns the offline machine's data objects into the web service's wire
// types (the reverse of 016's DataObjectFactory; XmlObjectFactory already covers machine objects, activities,
// references and system settings). A reference parameter's options go out as the machine resolves them: a
// description or capability option as the objects it names (the client checks a value against its options by
// equality), or as itself where it names none yet (a volatile vial's description: the client admits an object of it).
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Wire = Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Mathematics = Telbezo.Palplus.Base.Mathematics;

namespace PalPlusController
{
    internal static class WireConverter
    {
        public static Wire.MachineObjectDescriptionType ToWire(IMachineObjectDescriptionData description, IMachineDataService machine)
        {
            return new Wire.MachineObjectDescriptionType
            {
                name = description.Name,
                category = description.Category,
                accessLevel = (Wire.AccessLevels)description.AccessLevel,
                visibility = (int)description.Visibility,
                @namespace = (description as MachineObjectDescriptionData)?.Namespace,
                ParameterDescriptions = ToWire(description.ParameterDescriptions, machine),
                Capabilities = description.Capabilities.Select(c => new Wire.CapabilitiesTypeCapability { name = c }).ToArray()
            };
        }

        public static Wire.ActivityDescriptionType ToWire(IActivityDescriptionData description, IMachineDataService machine)
        {
            int characteristics = Enum.GetValues(typeof(ActivityCharacteristics)).Cast<ActivityCharacteristics>()
                .Where(c => Convert.ToInt32(c) != 0 && description.HasCharacteristic(c))
                .Aggregate(0, (all, c) => all | Convert.ToInt32(c));
            return new Wire.ActivityDescriptionType
            {
                name = description.ActivityName,
                accessLevel = (Wire.AccessLevels)description.AccessLevel,
                visibility = (int)description.Visibility,
                characteristics = characteristics,
                @namespace = (description as ActivityDescriptionData)?.Namespace,
                ParameterDescriptions = ToWire(description.ParameterDescriptions, machine),
                Capabilities = description.Capabilities.Select(c => new Wire.CapabilitiesTypeCapability { name = c }).ToArray()
            };
        }

        public static Wire.CapabilityDescriptionType ToWire(ICapabilityDescriptionData description, IMachineDataService machine)
        {
            var data = description as CapabilityDescriptionData;
            return new Wire.CapabilityDescriptionType
            {
                name = description.Name,
                InheritsFrom = description.InheritedCapabilities.ToArray(),
                visibility = data != null ? (int)data.Visibility : 0,
                @namespace = data != null ? data.Namespace : null,
                ParameterDescriptions = ToWire(description.ParameterDescriptions, machine)
            };
        }

        private static Wire.ParameterDescriptionsType ToWire(IEnumerable<IParameterDescription> descriptions, IMachineDataService machine)
        {
            return new Wire.ParameterDescriptionsType { Items = descriptions.Select(d => ToWire(d, machine)).ToArray() };
        }

        /// <summary>One parameter description in the wire type of its value type; defaults and bounds only where set.</summary>
        private static Wire.ParameterDescriptionType ToWire(IParameterDescription d, IMachineDataService machine)
        {
            Wire.ParameterDescriptionType w;
            Wire.UnitType unit = d.HasUnit ? new Wire.UnitType { symbol = d.Unit.UnitSymbol, precision = d.Unit.Precision } : null;
            Func<int, string> optionName = i => d.EnumValues.EnumNames.ElementAt(i);
            Func<int, object> optionValue = i => d.EnumValues.EnumValues.Cast<object>().ElementAt(i);
            int options = d.IsEnumeration ? d.EnumValues.Count : 0;
            if (d.ValueType == typeof(int))
                w = new Wire.IntParameterDescriptionType { Unit = unit, defaultValue = Value<int>(d.DefaultValue), minValue = Value<int>(d.MinValue), maxValue = Value<int>(d.MaxValue), incrementValue = Value<int>(d.IncrementValue),
                    Enumeration = options == 0 ? null : Enumerable.Range(0, options).Select(i => new Wire.IntParameterDescriptionTypeOption { name = optionName(i), value = (int)optionValue(i) }).ToArray() };
            else if (d.ValueType == typeof(float))
                w = new Wire.FloatParameterDescriptionType { Unit = unit, defaultValue = Value<float>(d.DefaultValue), minValue = Value<float>(d.MinValue), maxValue = Value<float>(d.MaxValue), incrementValue = Value<float>(d.IncrementValue),
                    Enumeration = options == 0 ? null : Enumerable.Range(0, options).Select(i => new Wire.FloatParameterDescriptionTypeOption { name = optionName(i), value = (float)optionValue(i) }).ToArray() };
            else if (d.ValueType == typeof(double))
                w = new Wire.DoubleParameterDescriptionType { Unit = unit, defaultValue = Value<double>(d.DefaultValue), minValue = Value<double>(d.MinValue), maxValue = Value<double>(d.MaxValue), incrementValue = Value<double>(d.IncrementValue),
                    Enumeration = options == 0 ? null : Enumerable.Range(0, options).Select(i => new Wire.DoubleParameterDescriptionTypeOption { name = optionName(i), value = (double)optionValue(i) }).ToArray() };
            else if (d.ValueType == typeof(DateTime))
                w = new Wire.DateTimeParameterDescriptionType { defaultValue = Value<DateTime>(d.DefaultValue), minValue = Value<DateTime>(d.MinValue), maxValue = Value<DateTime>(d.MaxValue), incrementValue = Value<DateTime>(d.IncrementValue),
                    Enumeration = options == 0 ? null : Enumerable.Range(0, options).Select(i => new Wire.DateTimeParameterDescriptionTypeOption { name = optionName(i), value = (DateTime)optionValue(i) }).ToArray() };
            else if (d.ValueType == typeof(bool))
                w = new Wire.BooleanParameterDescriptionType { defaultValue = Value<bool>(d.DefaultValue),
                    Enumeration = options == 0 ? null : Enumerable.Range(0, options).Select(i => new Wire.BooleanParameterDescriptionTypeOption { name = optionName(i), value = (bool)optionValue(i) }).ToArray() };
            else if (d.ValueType == typeof(string))
                w = new Wire.StringParameterDescriptionType { defaultValue = (string)d.DefaultValue,
                    Enumeration = options == 0 ? null : new Wire.StringParameterDescriptionTypeEnumeration { Option = Enumerable.Range(0, options).Select(i => new Wire.StringParameterDescriptionTypeEnumerationOption { name = optionName(i), value = (string)optionValue(i) }).ToArray() } };
            else if (d.ValueType == typeof(MachineObjectReference))
            {
                var resolved = Enumerable.Range(0, options).SelectMany(i => optionValue(i) is MachineObjectReference option && option.IsDescriptionReference
                    ? machine.GetMachineObjects(option, ParameterFragment.None, true).Select(o => new { option = i, name = o.Name, value = o.GetReference() })
                        .DefaultIfEmpty(new { option = i, name = optionName(i), value = option })
                    : new[] { new { option = i, name = optionName(i), value = (MachineObjectReference)optionValue(i) } }).ToArray();
                w = new Wire.ReferenceParameterDescriptionType { defaultValueIndex = d.HasDefault && options > 0 ? Array.FindIndex(resolved, r => r.option == d.EnumValues.IndexOf(d.DefaultValue)) : 0,
                    Enumeration = resolved.Length == 0 ? null : new Wire.ReferenceParameterDescriptionTypeEnumeration { Option = resolved.Select(r => new Wire.ReferenceParameterDescriptionTypeEnumerationOption { name = r.name, Reference = r.value == null ? null : XmlObjectFactory.CreateMachineObjectReference(r.value) }).ToArray() } };
            }
            else if (d.ValueType == typeof(Mathematics.Vector))
                w = new Wire.PositionParameterDescriptionType { Unit = unit, DefaultValue = Vec(d.DefaultValue), MinValue = Vec(d.MinValue), MaxValue = Vec(d.MaxValue), IncrementValue = Vec(d.IncrementValue) ?? new Wire.Vector() };
            else if (d.ValueType == typeof(Mathematics.Cuboid))
                w = new Wire.CuboidParameterDescriptionType { Unit = unit, DefaultValue = ToWire(d.DefaultValue as Mathematics.Cuboid), MinValue = ToWire(d.MinValue as Mathematics.Cuboid), MaxValue = ToWire(d.MaxValue as Mathematics.Cuboid), IncrementValue = ToWire(d.IncrementValue as Mathematics.Cuboid) ?? new Wire.Cuboid() };
            else
                throw new NotSupportedException("Parameter type " + d.ValueType);

            w.name = d.Name;
            w.displayName = d.DisplayName;
            w.hasDefault = d.HasDefault;
            w.hasBounds = d.HasBounds;
            w.attributes = (int)d.Attributes;
            w.accessLevel = (Wire.AccessLevels)d.AccessLevel;
            w.visibility = (int)d.Visibility;
            return w;
        }

        private static T Value<T>(object value)
        {
            return value is T ? (T)value : default(T);
        }

        private static Wire.Vector Vec(object value)
        {
            return value is Mathematics.Vector ? ToWire((Mathematics.Vector)value) : null;
        }

        private static Wire.Vector ToWire(Mathematics.Vector v)
        {
            return new Wire.Vector { x = v.X, y = v.Y, z = v.Z, unit = v.Unit == null ? null : v.Unit.UnitSymbol };
        }

        private static Wire.Cuboid ToWire(Mathematics.Cuboid c)
        {
            return c == null ? null : new Wire.Cuboid { x = c.Origin.X, y = c.Origin.Y, z = c.Origin.Z, width = c.Width, depth = c.Depth, height = c.Height, unit = c.Origin.Unit == null ? null : c.Origin.Unit.UnitSymbol };
        }

        public static Wire.MachineObjectTreeType ToWire(ITree<MachineObjectReference> tree)
        {
            return new Wire.MachineObjectTreeType
            {
                objectId = tree.Node.ObjectId.ToString(),
                name = tree.Node.ObjectName,
                description = tree.Node.DescriptionName,
                MachineObjectTree = tree.Children.Select(ToWire).ToArray()
            };
        }

        /// <summary>An activity's result: its output parameters and, where it failed, the runtime error.</summary>
        public static Wire.ActivityResultType ToWire(IActivityResultData result, string activityName)
        {
            var parameters = XmlObjectFactory.CreateActivity(new ActivityData(result.ActivityDescription, result.Parameters)).Parameters;
            return new Wire.ActivityResultType
            {
                activityName = activityName,
                Parameters = new Wire.ActivityResultTypeParameters { Items = parameters.Items },
                RuntimeError = result.HasFailed ? ToWire(result.RuntimeError) : null
            };
        }

        public static Wire.ActivityResultTypeRuntimeError ToWire(Telbezo.Palplus.Base.Exceptions.PalActivityRuntimeError error)
        {
            return new Wire.ActivityResultTypeRuntimeError
            {
                reason = error.Reason.ToString(),
                message = error.Message,
                key = error.LocalizationKey,
                Args = new Wire.ArgumentsType { Items = new object[0] }
            };
        }
    }
}
