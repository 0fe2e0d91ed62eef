/*
 * Contracts for named parameters: a mutable name-to-value collection, read-only definitions
 * describing each parameter's type, unit, bounds and options, and containers grouping definitions
 * under a name. String constants follow for module parameter keys and module type values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver
{
    public interface IParameterCollection
    {
        object this[string parameterName] { get; set; }

        IEnumerable<string> ParameterNames { get; }

        int Count { get; }

        void Clear();
        /// <summary>
        /// Overloads bind at compile time: SetValue(n, 5) picks int and 5.0 picks double. A long
        /// picks float, the better conversion target than double. A bare null literal is ambiguous
        /// among the string, Uri and IModuleReference overloads and does not compile.
        /// </summary>
        void SetValue(string parameterName, object value);
        void SetValue(string parameterName, double value);
        void SetValue(string parameterName, IModuleReference value);
        void SetValue(string parameterName, Uri value);
        void SetValue(string parameterName, float value);
        void SetValue(string parameterName, int value);
        void SetValue(string parameterName, bool value);
        void SetValue(string parameterName, string value);
        void SetValue(string parameterName, double value, string unit);
        void SetValue(string parameterName, Quantity quantity);
        T GetValue<T>(string parameterName);
        bool TryGetValue<T>(string parameterName, out T resultValue);
        bool HasParameter(string name);
        bool RemoveParameter(string parameterName);
    }

    public interface IParameterDefinition
    {
        string Name { get; }

        string DisplayName { get; }

        string Description { get; }

        string HelpText { get; }

        string UnitSymbol { get; }

        string TypeName { get; }

        string UnitFamily { get; }

        bool HasUnit { get; }

        Type ValueType { get; }

        bool HasBounds { get; }

        object MinValue { get; }

        object MaxValue { get; }

        object DefaultValue { get; }

        bool IsMandatory { get; }

        bool HasDefault { get; }

        bool IsOptionsEnumeration { get; }

        IEnumerable<IParameterOption> ParameterOptions { get; }

        /// <summary>
        /// ParameterAttribute picks Min, Max or Default, and the result comes back as a double,
        /// where MinValue, MaxValue and DefaultValue return object.
        /// </summary>
        double GetValue(ParameterAttribute property, string unit);
    }

    public interface IParameterDefinitionContainer : IEnumerable<IParameterDefinition>, IEnumerable
    {
        IParameterDefinition this[string parameterName] { get; }

        string Name { get; }

        bool HasParameter(string parameterName);

        int ParameterCount { get; }

        IParameterDefinition GetParameterDefinition(string parameterName);
        bool HasCapability(string capabilityName);
        /// <summary>
        /// The generic form names the capability by a type constrained to ICapability instead of by
        /// string.
        /// </summary>
        bool HasCapability<T>() where T : ICapability;

        IEnumerable<string> InheritedCapabilities { get; }
    }

    public interface IParameterOption
    {
        string Name { get; }

        object Value { get; }

        T GetValue<T>();
        double GetValue(string unit);

        string Unit { get; }
    }

    public interface IValidationMessage
    {
        string Topic { get; }

        string Message { get; }

        string GetMessage(string topicDisplayName);
    }

    public static class ModuleParameters
    {
        /// <summary>
        /// Each key's text equals its constant name, e.g. Volume is "Volume".
        /// </summary>
        public const string Type = "Type";
        public const string Volume = "Volume";
        public const string Length = "Length";
    }

    public static class ModuleValues
    {
        /// <summary>
        /// Constant names carry a Type prefix that the strings drop, e.g. TypeOCInjector is "OC"
        /// and TypeGasTool is "Gas".
        /// </summary>
        public const string TypeGasTool = "Gas";
        public const string TypeLiquidTool = "Liquid";
        public const string TypeItexTool = "Itex";
        public const string TypeFiberTool = "Fiber";
        public const string TypeOCInjector = "OC";
        public const string TypeLCInjector = "LC";
        public const string TypeGenericTool = "Generic";
        public const string TypeStandardWashStation = "StandardWashStation";
        public const string TypeLargeVolumeWashStation = "LargeVolumeWashStation";
        public const string TypeFastWashStation = "FastWashStation";
        /// <summary>
        /// Other is lowercase "other" while every other value starts uppercase, so ordinal
        /// comparisons must match that case exactly.
        /// </summary>
        public const string Other = "other";
    }
}
