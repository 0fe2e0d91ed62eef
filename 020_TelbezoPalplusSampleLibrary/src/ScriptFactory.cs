using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Type = Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Type;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Creates methods and procedures from script text, writes the script text that calls them,
    /// and converts values between objects and their script literals.
    /// </summary>
    public static class ScriptFactory
    {
        private const string NewLine = "\r\n";

        /// <summary>
        /// Loads the script grammar once for the process.
        /// </summary>
        public static void LoadGrammar()
        {
            SyntaxAnalyzer.LoadGrammarAtStartup();
        }

        public static IMethod CreateMethodFromScript(string methodEntryPoint, string methodScript)
        {
            return new Method(methodEntryPoint, methodScript);
        }

        public static IProcedure CreateProcedureFromScript(string procedureEntryPoint, string procedureScript)
        {
            return new Procedure(procedureEntryPoint, procedureScript);
        }

        /// <summary>
        /// Wraps a procedure's script in a module of the procedure's name.
        /// </summary>
        public static IProcedure CreateModuleFromProcedure(IProcedure procedure)
        {
            return new ModuleProcedure(((ParserValidator)procedure).Name, procedure.GetScript());
        }

        /// <summary>
        /// A method is the procedure's script followed by the entry procedure, which takes the
        /// sample list parameters and calls the procedure with the method parameter values.
        /// </summary>
        public static IMethod CreateMethodFromProcedure(
            string methodEntryPoint,
            IEnumerable<IParameterDescription> sampleListParameters,
            IDictionary<string, object> methodParameterValues,
            ScriptReturnValueType returnValueType,
            IProcedure procedure)
        {
            var arguments = new Dictionary<string, string>();
            foreach (var value in methodParameterValues ?? new Dictionary<string, object>())
            {
                arguments[value.Key] = ConvertToScriptText(value.Value);
            }
            foreach (var description in sampleListParameters ?? Enumerable.Empty<IParameterDescription>())
            {
                arguments[description.Name] = description.Name;
            }

            var script = new StringBuilder(procedure.GetScript());
            script.Append(NewLine).Append("procedure ").Append(methodEntryPoint);
            AppendFormalParameters(script, sampleListParameters, returnValueType);
            script.Append(NewLine).Append("begin").Append(NewLine);
            AppendCall(script, ((ParserValidator)procedure).Name, arguments, returnValueType);
            script.Append("end").Append(NewLine);
            return new Method(methodEntryPoint, script.ToString());
        }

        /// <summary>
        /// The sub procedures' scripts followed by an enclosing procedure that calls each of them,
        /// in order, with its parameter values.
        /// </summary>
        public static IProcedure CreateProcedureFromSubprocedures(
            string enclosingProcedureName,
            IEnumerable<IParameterDescription> enclosingProcedureParameters,
            IEnumerable<IDictionary<string, object>> subProceduresParameterValues,
            IEnumerable<ScriptReturnValueType> returnValueTypes,
            IEnumerable<IProcedure> subProcedures)
        {
            var procedures = subProcedures.ToList();
            var values = subProceduresParameterValues.ToList();
            var script = new StringBuilder();
            foreach (var procedure in procedures)
            {
                script.Append(procedure.GetScript()).Append(NewLine);
            }
            script.Append("procedure ").Append(enclosingProcedureName);
            AppendFormalParameters(script, enclosingProcedureParameters, ScriptReturnValueType.None);
            script.Append(NewLine).Append("begin").Append(NewLine);
            for (int i = 0; i < procedures.Count; i++)
            {
                var arguments = values[i].ToDictionary(v => v.Key, v => ConvertToScriptText(v.Value));
                AppendCall(script, ((ParserValidator)procedures[i]).Name, arguments, ScriptReturnValueType.None);
            }
            script.Append("end").Append(NewLine);
            return new Procedure(enclosingProcedureName, script.ToString());
        }

        /// <summary>
        /// A program named after the sample, holding the method script and calling its entry
        /// point with the arguments; with a return value the program returns the call's result.
        /// </summary>
        public static string GenerateRunnableScript(string sampleId, string script, string entryPoint, IDictionary<string, object> arguments, ScriptReturnValueType returnValueType)
        {
            var program = new StringBuilder();
            program.Append("program ").Append(ToIdentifier(sampleId)).Append("()");
            if (returnValueType != null && returnValueType.HasReturnValue())
            {
                program.Append(" : ").Append(returnValueType.GetScriptText());
            }
            program.Append(NewLine).Append(script).Append(NewLine);
            program.Append("begin").Append(NewLine);
            AppendCall(program, entryPoint, arguments.ToDictionary(a => a.Key, a => ConvertToScriptText(a.Value)), returnValueType);
            program.Append("end").Append(NewLine);
            return program.ToString();
        }

        /// <summary>
        /// MD5 over the script source data and the method parameters (by name), as hex.
        /// </summary>
        public static string GenerateScriptHash(IDictionary<string, object> methodParameters, byte[] hashableScriptData)
        {
            var data = new List<byte>(hashableScriptData ?? new byte[0]);
            foreach (var parameter in methodParameters.OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                data.AddRange(Encoding.UTF8.GetBytes(parameter.Key + "=" + ConvertToScriptText(parameter.Value) + ";"));
            }
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(data.ToArray()).Select(b => b.ToString("x2", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// The script literal of a value: numbers in invariant form, true/false, quoted strings,
        /// quantities with their unit, pal.path for machine objects and none for null.
        /// </summary>
        public static string ConvertToScriptText(object value)
        {
            if (value == null || Equals(value, MachineObjectPath.None))
            {
                return "none";
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            if (value is string)
            {
                return "\"" + value + "\"";
            }
            if (value is double || value is float)
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("0.0###############", CultureInfo.InvariantCulture);
            }
            if (value is Quantity)
            {
                var quantity = (Quantity)value;
                return quantity.ValueUnit.ToString("0.0###############", CultureInfo.InvariantCulture) + " " + quantity.Unit;
            }
            if (value is MachineObjectPath)
            {
                return value.ToString();
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a value written by <see cref="ConvertToScriptText"/> back as the named .NET type.
        /// </summary>
        /// <exception cref="InvalidOperationException">The type is not one a script value has.</exception>
        public static object ConvertToObject(string scriptText, string typeName)
        {
            if (typeName == typeof(int).ToString())
            {
                return int.Parse(scriptText, CultureInfo.InvariantCulture);
            }
            if (typeName == typeof(double).ToString())
            {
                return double.Parse(scriptText, CultureInfo.InvariantCulture);
            }
            if (typeName == typeof(bool).ToString())
            {
                return scriptText == "true";
            }
            if (typeName == typeof(string).ToString())
            {
                return scriptText.Substring(1, scriptText.Length - 2);
            }
            if (typeName == typeof(Quantity).ToString())
            {
                int split = scriptText.IndexOf(' ');
                return new Quantity(double.Parse(scriptText.Substring(0, split), CultureInfo.InvariantCulture), scriptText.Substring(split + 1));
            }
            if (typeName == typeof(MachineObjectPath).ToString())
            {
                return scriptText == "none" ? MachineObjectPath.None : MachineObjectPath.FromPath(scriptText);
            }
            throw new InvalidOperationException("No script value of type " + typeName);
        }

        private static void AppendFormalParameters(StringBuilder script, IEnumerable<IParameterDescription> parameters, ScriptReturnValueType returnValueType)
        {
            var list = (parameters ?? Enumerable.Empty<IParameterDescription>()).ToList();
            script.Append("(");
            script.Append(string.Join(", ", list.Select(p => p.Name + " : " + p.ToDataType())));
            script.Append(")");
            if (returnValueType != null && returnValueType.HasReturnValue())
            {
                script.Append(" : ").Append(returnValueType.GetScriptText());
            }
        }

        private static void AppendCall(StringBuilder script, string procedureName, IDictionary<string, string> arguments, ScriptReturnValueType returnValueType)
        {
            script.Append("  ");
            if (returnValueType != null && returnValueType.HasReturnValue())
            {
                script.Append("return ");
            }
            script.Append(procedureName).Append("(");
            script.Append(string.Join(", ", arguments.Select(a => a.Key + " = " + a.Value)));
            script.Append(")").Append(NewLine);
        }

        /// <summary>
        /// Sample ids may hold characters an identifier can't; those become underscores.
        /// </summary>
        private static string ToIdentifier(string name)
        {
            var identifier = new string(name.Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray());
            return identifier.Length > 0 && char.IsLetter(identifier[0]) ? identifier : "S" + identifier;
        }
    }
}
