/*
 * Gives scripts a set of helpers: number ranges, sleeping, quantity parsing, module, tray and vial
 * lookup, status and debug output, and assertions. It also turns property strings into typed
 * script values, and creates, validates and runs activities through PAL3Services.Session.
 * PAL3Services must be set, through the constructor or the property, before most members are used.
 * An optional CancellationTokenSource is checked at the start of most operations. vialCache
 * remembers the path text each tray or vial was looked up by, so status messages show that path.
 * GlobalLine is refreshed from the call stack whenever a debug event fires or activity validation
 * fails. Deriving from MarshalByRefObject lets callers in another application domain use the host
 * by reference.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JaldaVo.Chronos.Plugin;
using CScripting;
using CScripting.Host;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Helper;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.PalSharp.Methods;
using Telbezo.Palplus.PalPlusApi.Serialization;

namespace Telbezo.PalSharp
{
    public class PALSharpScriptingHost : MarshalByRefObject, IPALSharpScriptingHost
    {
        /// <summary>
        /// This is the virtual Line of the MethodScript/Sequence Line.
        /// It's used as base(zero) for the PAL#ScriptLine.
        /// </summary>
        public int GlobalLine;

        /// <summary>
        /// PAL3Services stays null here, so pal, toModule, Configuration and the other members that
        /// use it throw NullReferenceException until the property is assigned.
        /// </summary>
        public PALSharpScriptingHost()
        {
            Name = "ScriptHost";
        }

        /// <summary>
        /// Chains to the parameterless constructor so Name is still set.
        /// </summary>
        public PALSharpScriptingHost(IPAL3Services pal3Services)
            : this()
        {
            PAL3Services = pal3Services;
        }

        public string Name { get; internal set; }

        /// <summary>
        /// Many methods test this event for null as a gate: with no subscriber they skip building
        /// debug data, the stack walk and even some cancellation checks.
        /// </summary>
        public event dDebug OnDebug;
        /// <summary>
        /// Raised after every successful Session.Execute, with the execution result wrapped as the
        /// single element of an object array.
        /// </summary>
        public event dExecuteActivity EndExecuteActivity;

        /// <summary>
        /// Script code is numbered from 10000 upward (see GetScriptFrameFromStackTrace), so
        /// subtracting 9999 gives a 1-based script line. For example, GlobalLine 10012 gives
        /// ScriptLine 13.
        /// </summary>
        public int ScriptLine
        {
            get { return GlobalLine - 9999; }
        }

        public IPAL3Services PAL3Services { get; set; }
        /// <summary>
        /// Optional; when null, no cancellation checks happen anywhere in the host. When cancelled,
        /// each check throws OperationCanceledException.
        /// </summary>
        public CancellationTokenSource CancellationTokenSource { get; set; }

        /// <summary>
        /// Null means the value comes from PAL3Services.Simulating. The setter takes a bool, so
        /// once assigned the override cannot be cleared back to deferring.
        /// </summary>
        private bool? _simulation;

        [ScriptDirectAccess]
        public bool Simulating
        {
            get
            {
                if (_simulation.HasValue)
                    return _simulation.Value;
                return PAL3Services.Simulating;
            }
            set { _simulation = value; }
        }

        /// <summary>
        /// Counts upward from 1 inclusive, so Range(5) yields 1,2,3,4,5. Range(1) throws because
        /// start equals stop, and Range(0) throws because start exceeds stop. The three-argument
        /// overload is an iterator, so these exceptions appear only when enumeration starts.
        /// </summary>
        [ScriptDirectAccess]
        public IEnumerable<Int32> Range(int stop)
        {
            return Range(1, stop, 1);
        }

        [ScriptDirectAccess]
        public IEnumerable<Int32> Range(int start, int stop)
        {
            // Picks the direction from the arguments: Range(5, 2) becomes step -1 and yields
            // 5,4,3,2, while Range(2, 5) yields 2,3,4,5.
            var step = 1;
            if (start > stop)
                step = -1;

            return Range(start, stop, step);
        }

        [ScriptDirectAccess]
        public IEnumerable<Int32> Range(int start, int stop, int step)
        {
            // Because this method uses yield, every check here, including this cancellation test
            // and the debug message, runs on the first MoveNext and not at the call.
            if (CancellationTokenSource != null)
                CancellationTokenSource.Token.ThrowIfCancellationRequested();

            if (step == 0)
                throw new ArgumentOutOfRangeException("step", 0, "step cannot be zero");

            // A single-value range is rejected, not yielded once.
            if (start == stop)
                throw new ArgumentOutOfRangeException("start", 0, "cannot be the same as stop!");

            DebugInternal("Range", String.Format("From {0} to {1} using {2} steps", start, stop, step));
            if (step > 0)
            {
                if (start > stop)
                    throw new ArgumentOutOfRangeException("start", start, "start must be smaller than stop");

                // Stop is inclusive, but the step may skip past it: Range(1, 10, 4) yields 1, 5,
                // 9.
                for (var i = start; i <= stop; i += step)
                {
                    // Checked before every value, so a long-running foreach over a range can be
                    // cancelled between iterations.
                    if (CancellationTokenSource != null)
                        CancellationTokenSource.Token.ThrowIfCancellationRequested();
                    // Each yielded value is reported as an "iterator" entry, which also refreshes
                    // GlobalLine from the stack.
                    if (OnDebug != null)
                        DebugInternal("Range", "iterator", i);

                    yield return i;
                }
            }
            else
            {
                if (start < stop)
                    throw new ArgumentOutOfRangeException("start", start, "start must be larger than stop");

                // Mirror of the ascending loop: Range(10, 1, -3) yields 10, 7, 4, 1.
                for (var i = start; i >= stop; i += step)
                {
                    if (CancellationTokenSource != null)
                        CancellationTokenSource.Token.ThrowIfCancellationRequested();
                    if (OnDebug != null)
                        DebugInternal("Range", "iterator", i);

                    yield return i;
                }
            }
        }

        [ScriptDirectAccess]
        public void Sleep(int miliseconds)
        {
            if (CancellationTokenSource != null)
                CancellationTokenSource.Token.ThrowIfCancellationRequested();

            // The debug message is sent even when simulating, but the delay is skipped, so
            // simulated scripts return at once.
            DebugInternal("Sleep", String.Format("{0} ms", miliseconds));
            // The token is checked only before sleeping; Thread.Sleep itself is not interrupted by
            // cancellation.
            if (!Simulating)
                Thread.Sleep(miliseconds);
        }

        /// <summary>
        /// create an Quantity eg: q("23.5 uL")
        /// </summary>
        /// <param name="quantityExpression"></param>
        /// <returns></returns>
        [ScriptDirectAccess]
        public Quantity q(string quantityExpression)
        {
            return Quantity.Parse(quantityExpression);
        }

        /// <summary>
        /// create an Quantity eg: q(23.5, "ul")
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        [ScriptDirectAccess]
        public Quantity q(double value, string unit)
        {
            return new Quantity(value, unit);
        }

        /// <summary>
        /// Gets an Module either by Path eg: "Agitator", "Agitator#2", "InjA"
        /// </summary>
        /// <param name="moduleExpressionPath"></param>
        /// <returns></returns>
        [ScriptDirectAccess]
        public IModule pal(string moduleExpressionPath)
        {
            // The count of characters consumed that GetModuleReference writes out is not used
            // here.
            var usedChars = 0;
            var reference = PAL3Services.GetModuleReference(moduleExpressionPath, out usedChars);
            return PAL3Services.ConfigService.GetModule(reference);
        }

        /// <summary>
        /// Refersh an Module
        /// </summary>
        /// <param name="moduleToRefersh"></param>
        /// <returns></returns>
        [ScriptDirectAccess]
        public IModule refresh(IModule moduleToRefersh)
        {
            return PAL3Services.ConfigService.RefreshModule(moduleToRefersh);
        }

        [ScriptDirectAccess]
        public IPalPlusConfigurationService Configuration { get { return PAL3Services.ConfigService; } }

        [ScriptDirectAccess]
        public IDirectExecutionSession Session { get { return PAL3Services.Session; } }

        [ScriptDirectAccess]
        public IModule toModule(object referenceOrModuleOrExpressionPath)
        {
            // A null argument gives null, not an exception.
            if (referenceOrModuleOrExpressionPath == null)
                return null;

            // Tested first, so an object that is both an IModule and an IModuleReference is
            // returned unchanged without a configuration lookup.
            var module = referenceOrModuleOrExpressionPath as IModule;
            if (module != null)
                return module;

            var reference = referenceOrModuleOrExpressionPath as IModuleReference;
            if (reference != null)
                return PAL3Services.ConfigService.GetModule(reference);

            // A string takes the same path as pal(); any other argument type falls through to the
            // InvalidDataException.
            var exprString = referenceOrModuleOrExpressionPath as string;
            if (exprString != null)
            {
                var usedChars = 0;
                var moduleReference = PAL3Services.GetModuleReference(exprString, out usedChars);
                return PAL3Services.ConfigService.GetModule(moduleReference);
            }
            throw new InvalidDataException("moduleExpressionPath in not valid string or IModuleReference");
        }

        [ScriptDirectAccess]
        public ITray toTray(String traySlotPath)
        {
            // The first lookup treats the text as a container path. Its direct cast throws
            // InvalidCastException if that lookup returns a non-tray object, while the module-path
            // fallback uses 'as' and yields null instead.
            var tray = (ITray)PAL3Services.ConfigService.GetTrayByContainerPath(traySlotPath);

            if (tray == null)
            {
                tray = toModule(traySlotPath) as ITray;
            }
            // Remembers the text the script used so later status messages show it. The cast throws
            // if the tray is not an IModuleReference, and a later lookup of the same tray
            // overwrites the stored text.
            if (tray != null)
                vialCache[(IModuleReference)tray] = traySlotPath;

            return tray;
        }

        [ScriptDirectAccess]
        public IVialReference toVial(String traySlotIndexPath)
        {
            // On success the reference is rebuilt from its parts: ContainerName "Tray1", SlotIndex
            // 2, Index 5 becomes toVial("Tray1:Slot2", 5), cached as "Tray1:Slot2:5".
            var vialPos = PAL3Services.ConfigService.GetVial(traySlotIndexPath);
            if (vialPos == null)
            {
                // if it failed, a container without slot qualifier was probably passed.
                var splitter = traySlotIndexPath.Split(':');
                // Only text with exactly one colon and an integer after it is retried, e.g.
                // "Tray1:7" becomes toVial("Tray1", 7); anything else gives null.
                if (splitter.Length == 2)
                {
                    int position;
                    if (int.TryParse(splitter[1], out position))
                        return toVial(splitter[0], position);
                }
                return null;
            }
            var pathWithSlotQualifier = String.Format("{0}:Slot{1}", vialPos.ContainerName, vialPos.SlotIndex);
            return toVial(pathWithSlotQualifier, vialPos.Index);
        }

        [ScriptDirectAccess]
        public IVialReference toVial(String traySlotPath, int index)
        {
            var vial = PAL3Services.AllocateVial(traySlotPath, index);
            // The cache text is "path:index", the same form toVial(string) builds, so status
            // output for a vial looks the same whichever overload created it.
            if (vial != null)
                vialCache[vial] = String.Format("{0}:{1}", traySlotPath, index);
            return (IVialReference)vial;
        }

        [ScriptDirectAccess]
        public IVialReference toVial(ITray tray, int index)
        {
            // Builds the same "Container:SlotN" path form as toVial(string), so both routes
            // allocate and cache alike; a null tray throws NullReferenceException here.
            var traySlotPath = String.Format("{0}:Slot{1}", tray.TrayContainerName, tray.SlotIndex);
            var vial = PAL3Services.AllocateVial(traySlotPath, index);
            if (vial != null)
                vialCache[vial] = String.Format("{0}:{1}", traySlotPath, index);
            return (IVialReference)vial;
        }

        [ScriptDirectAccess]
        public void SetStatus(string message, params object[] arguments)
        {
            if (CancellationTokenSource != null)
                CancellationTokenSource.Token.ThrowIfCancellationRequested();

            // ToArray runs the lazy conversion once, so the debug text and the session message
            // receive the same converted values.
            var finalArguments = ConvertToHumanReadableParameterValues(arguments).ToArray();

            // String.Format throws FormatException if the message refers to more arguments than
            // were passed; the session itself receives the unformatted message plus the arguments.
            DebugInternal("SetStatus", String.Format(message, finalArguments));
            PAL3Services.Session.SendStatusMessageByText(message, finalArguments);
        }

        private IEnumerable<object> ConvertToHumanReadableParameterValues(IEnumerable<object> arguments)
        {
            foreach (var arg in arguments)
            {
                // Any module reference, not only vials, is replaced by its cached path text or its
                // name; other values become their ToString text, and null stays null.
                var vialRef = arg as IModuleReference;
                if (vialRef != null)
                    yield return GetVialText(vialRef) ?? vialRef.Name;
                else
                    yield return arg == null ? null : arg.ToString();
            }
        }

        /// <summary>
        /// Reset the current Status, no parameters.
        /// </summary>
        [ScriptDirectAccess]
        public void SetStatus()
        {
            if (CancellationTokenSource != null)
                CancellationTokenSource.Token.ThrowIfCancellationRequested();

            DebugInternal("SetStatus", "Reset");
            // Sending empty text is how the status line is cleared.
            PAL3Services.Session.SendStatusMessageByText(String.Empty);
        }

        [ScriptDirectAccess]
        public void DebugFormat(string formatString, params object[] parameters)
        {
            if (CancellationTokenSource != null)
                CancellationTokenSource.Token.ThrowIfCancellationRequested();

            // Formatting runs before the OnDebug check, so a bad format string throws even when
            // nobody listens.
            var text = String.Format(formatString, parameters);

            Logger.TraceWrite("DebugFormat:" + text);
            if (OnDebug == null)
                return;

            var param = new List<ScriptPropertyValue>();
            param.Add(new ScriptPropertyValue("text", text));
            var pNo = 0;
            // pNo is captured and incremented inside the lambda; AddRange enumerates once right
            // away, so the names come out in order p0, p1, and a null parameter gets a name-only
            // entry.
            param.AddRange(parameters.Select(p => p != null ? new ScriptPropertyValue("p" + pNo++, p) : new ScriptPropertyValue("p" + pNo++)));

            // The info argument is null here, so listeners see only the "text" entry followed by
            // the numbered parameters.
            DebugInternal(null, param.ToArray());
        }

        [ScriptDirectAccess]
        public void Debug(params object[] parameters)
        {
            // Unlike DebugFormat, the trace is written before any cancellation check or OnDebug
            // gate, e.g. Debug(3, null) traces "Debug:p0=3:p1=:".
            var pNo = 0;
            var debugInfo = new StringBuilder();
            debugInfo.Append("Debug:");
            foreach (var param in parameters)
                debugInfo.AppendFormat("p{0}={1}:", pNo++, param);
            Logger.TraceWrite(debugInfo.ToString());

            if (OnDebug == null)
                return;

            if (CancellationTokenSource != null)
                CancellationTokenSource.Token.ThrowIfCancellationRequested();

            // pNo was advanced by the trace loop and must restart at zero so the event's names
            // match the trace's p0, p1 numbering.
            pNo = 0;
            // the 'p0','p1',... is a fix pname in the C# static part of the script.
            DebugInternal(null, parameters.Select(p => p != null ? new ScriptPropertyValue("p" + pNo++, p) : new ScriptPropertyValue("p" + pNo++)).ToArray());
        }

        public void DebugInternal(string objectType, string text)
        {
            DebugInternal(objectType, new[] { new ScriptPropertyValue(String.Empty, text) });
        }

        public void DebugInternal(string objectType, string paramName, object value)
        {
            DebugInternal(objectType, new[] { new ScriptPropertyValue(paramName, value) });
        }

        /// <summary>
        /// All debug paths end here. With no subscriber it returns before the cancellation check
        /// and before updating GlobalLine.
        /// </summary>
        public void DebugInternal(object info, ScriptPropertyValue[] parameters)
        {
            if (OnDebug == null)
                return;

            if (CancellationTokenSource != null)
                CancellationTokenSource.Token.ThrowIfCancellationRequested();

            // When no script frame is found the fallback frame belongs to the host's own code, so
            // GlobalLine then gets a host line number, or 0 without symbol information.
            var sourceLine = GetScriptFrameFromStackTrace();
            if (sourceLine != null)
                GlobalLine = sourceLine.GetFileLineNumber();

            OnDebug(this, info, parameters);
        }

        [ScriptDirectAccess]
        public void Assert(bool condition, string message, params object[] parameters)
        {
            // The message is formatted before the condition is tested, so a bad format string
            // throws even when the assertion holds.
            var text = String.Format(message, parameters);

            DebugInternal("Assert", "Condition", condition ? "Valid" : "FAILED");
            if (!condition)
            {
                var abortMessage = new StringBuilder();
                abortMessage.AppendLine("The Assertion failed:");
                abortMessage.AppendLine("-------------------------------------");
                abortMessage.AppendLine(text);
                abortMessage.AppendLine();
                abortMessage.AppendLine("Continue ?");

                // Shows a modal dialog on the calling thread even when simulating. Yes continues
                // the script; No aborts it with a plain Exception carrying the message.
                if (MessageBox.Show(abortMessage.ToString(), "Assert", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                    throw new Exception("Assertion Failed :" + text);
            }
        }

        /// <summary>
        /// Maps references to the path text scripts used for them. Lookups use the reference type's
        /// own equality, and entries are only added or overwritten, never removed.
        /// </summary>
        private readonly Dictionary<IModuleReference, String> vialCache = new Dictionary<IModuleReference, string>();

        /// <summary>
        /// Returns the cached path when there is one, otherwise the reference's Name; a null
        /// reference gives null.
        /// </summary>
        internal String GetVialText(IModuleReference vialRef)
        {
            if (vialRef == null)
                return null;

            string path;
            if (vialCache.TryGetValue(vialRef, out path))
                return path;

            return vialRef.Name;
        }


        /// <summary>
        /// Exact type matches are tested first, then assignability. A type implementing both
        /// IInjector and ITool maps to Injector, and any unmatched type, including float, falls
        /// through to Module.
        /// </summary>
        public static MethodPropertyTypes ToMethodPropertyType(Type type)
        {
            if (type == typeof(Boolean))
                return MethodPropertyTypes.Bool;
            if (type == typeof(Int32))
                return MethodPropertyTypes.Int;
            if (type == typeof(Double))
                return MethodPropertyTypes.Double;
            if (type == typeof(Telbezo.Palplus.Integration.Driver.Entities.Quantity))
                return MethodPropertyTypes.Quantity;
            if (type == typeof(String))
                return MethodPropertyTypes.String;
            if (type == typeof(Telbezo.Palplus.Integration.Driver.Modules.ITray))
                return MethodPropertyTypes.Tray;
            if (type == typeof(Telbezo.Palplus.Integration.Driver.Direct.IVialReference))
                return MethodPropertyTypes.Vial;
            if (type == typeof(Agitator))
                return MethodPropertyTypes.Agitator;
            if (type == typeof(InputSignal) || type == typeof(OutputSignal))
                return MethodPropertyTypes.Signal;
            if (typeof(IInjector).IsAssignableFrom(type))
                return MethodPropertyTypes.Injector;
            if (typeof(ITool).IsAssignableFrom(type))
                return MethodPropertyTypes.Tool;
            if (typeof(Enum).IsAssignableFrom(type))
                return MethodPropertyTypes.Enum;
            return MethodPropertyTypes.Module;
        }

        /// <summary>
        /// The value makes a round trip through invariant-culture text:
        /// ConvertToScriptPropertyValue&lt;double&gt;(2.5) formats "2.5", parses it back as Double
        /// and returns 2.5. "NoProp" is only a name, since only Value is returned.
        /// </summary>
        public T ConvertToScriptPropertyValue<T>(object value, String typeAttribute = null)
        {
            if (value == null)
                return default(T);

            var methodPropertyType = PALSharpScriptingHost.ToMethodPropertyType(typeof(T));
            return (T)ConvertToScriptPropertyValue("NoProp", Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), methodPropertyType, typeAttribute).Value;
        }

        public object ConvertToScriptPropertyValue(object value, MethodPropertyTypes methodPropertyType, String typeAttribute = null)
        {
            if (value == null)
                return null;

            return ConvertToScriptPropertyValue("NoProp", Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), methodPropertyType, typeAttribute).Value;
        }

        /// <summary>
        /// Scalar kinds return directly, with empty text giving false, 0, 0d or null. Module-like
        /// kinds only choose a value type here and share the module resolution after the switch.
        /// </summary>
        public ScriptPropertyValue ConvertToScriptPropertyValue(String name, String value,
            MethodPropertyTypes methodPropertyType,
            String typeAttribute = null)
        {
            Type valueType = null;

            switch (methodPropertyType)
            {
                case MethodPropertyTypes.Bool:
                    return String.IsNullOrEmpty(value)
                        ? new ScriptPropertyValue<Boolean>(name, false)
                        : (ScriptPropertyValue)ScriptPropertyValue.Create(name, ConvertValue<Boolean>(value));
                case MethodPropertyTypes.Int:
                    return String.IsNullOrEmpty(value)
                        ? new ScriptPropertyValue<int>(name, 0)
                        : (ScriptPropertyValue)ScriptPropertyValue.Create(name, ConvertValue<int>(value));
                case MethodPropertyTypes.Double:
                    return String.IsNullOrEmpty(value)
                        ? new ScriptPropertyValue<double>(name, 0d)
                        : (ScriptPropertyValue)ScriptPropertyValue.Create(name, ConvertValue<double>(value));
                case MethodPropertyTypes.Quantity:
                    if (String.IsNullOrEmpty(value))
                        return new ScriptPropertyValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>(name, null);

                    // The type attribute supplies the unit: value "23.5" with attribute "uL" is
                    // parsed as "23.5 uL".
                    var quantityExpr = String.Format("{0} {1}", value, typeAttribute);

                    return ScriptPropertyValue.Create(name, ConvertValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>(quantityExpr));
                case MethodPropertyTypes.String:
                    return String.IsNullOrEmpty(value)
                        ? new ScriptPropertyValue<string>(name, null)
                        : (ScriptPropertyValue)ScriptPropertyValue.Create(name, value);
                case MethodPropertyTypes.Tray:
                    return String.IsNullOrEmpty(value)
                        ? new ScriptPropertyValue<ITray>(name, null)
                        : (ScriptPropertyValue)ScriptPropertyValue.Create(name, toTray(value));
                case MethodPropertyTypes.Vial:
                    // Text starting with ':' has no container part and is treated as no vial, so
                    // ":3" gives a null IVialReference.
                    return String.IsNullOrEmpty(value) || value[0] == ':'
                        ? new ScriptPropertyValue<IVialReference>(name, null)
                        : (ScriptPropertyValue)ScriptPropertyValue.Create(name, toVial(value));
                case MethodPropertyTypes.Module:
                    valueType = typeof(IModule);
                    break;
                case MethodPropertyTypes.Agitator:
                    valueType = typeof(Agitator);
                    break;
                case MethodPropertyTypes.Tool:
                    valueType = typeof(ITool);
                    break;
                case MethodPropertyTypes.Injector:
                    valueType = typeof(IInjector);
                    break;
                case MethodPropertyTypes.Signal:
                    // Both signal types map to the Signal kind, but the value type is always
                    // InputSignal.
                    valueType = typeof(InputSignal);
                    break;
                case MethodPropertyTypes.Enum:
                    // Enum values are not parsed; the raw text is stored with TypeName set to the
                    // attribute, which is therefore required.
                    if (typeAttribute == null)
                    {
                        Logger.TraceWrite("The {0} Enum requires an typeAttribute !", name, false);
                        throw new Exception("The " + name + " Enum requires an typeAttribute!");
                    }
                    var enumVal = new ScriptPropertyValue(name, (Type)null) { TypeName = typeAttribute };
                    if (String.IsNullOrEmpty(value))
                        return enumVal;

                    enumVal.Value = value;
                    return enumVal;
            }
            // A type attribute overrides the kind's value type. It is resolved as a class in the
            // namespace of ModuleNames, e.g. attribute "Agitator" becomes "<that
            // namespace>.Agitator". An unresolvable name is traced and falls back to IModule.
            if (!String.IsNullOrEmpty(typeAttribute))
            {
                var className = string.Join(".", typeof(ModuleNames).Namespace, typeAttribute);
                valueType = TypeHelper.GetType(className);
                if (valueType == null)
                {
                    Logger.TraceWrite("ConvertToScriptPropertyValue: Cannot locate {0} propertyValue type {1} !", name, className);
                    valueType = typeof(IModule);
                }
            }

            var propVal = new ScriptPropertyValue(name, valueType);
            if (String.IsNullOrEmpty(value))
                return propVal;
            // Resolved like a module expression string through toModule, so the same path syntax
            // as pal() applies.
            propVal.Value = toModule(value);

            return propVal;
        }

        /// <summary>
        /// Empty text gives default(T) without parsing.
        /// </summary>
        public T ConvertValue<T>(string text)
        {
            if (String.IsNullOrEmpty(text))
                return default(T);

            if (typeof(T) == typeof(Telbezo.Palplus.Integration.Driver.Entities.Quantity))
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity quantity;
                // TryParse only validates; the text is then parsed a second time to produce the
                // returned Quantity.
                if (Telbezo.Palplus.Integration.Driver.Entities.Quantity.TryParse(text, out quantity))
                    return (T)(Object)Telbezo.Palplus.Integration.Driver.Entities.Quantity.Parse(text);

                // on a missing Quantity Context in the literal. eg "1000 l " instead of "100 µl"
                var tokenArray = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // When the parser rejects the text, exactly two tokens with an invariant number
                // first build the Quantity directly, bypassing the parser: "2.5 uL" becomes new
                // Quantity(2.5, "uL"). Any other shape throws FormatException.
                if (tokenArray.Length == 2)
                {
                    var value = 0d;
                    if (Double.TryParse(tokenArray[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                        return (T)(Object)new Telbezo.Palplus.Integration.Driver.Entities.Quantity(value, tokenArray[1]);
                }
                throw new FormatException("Cannot parse [" + text + "] as Quantity");
            }

            return (T)ConvertValue(typeof(T), text);
        }

        private Object ConvertValue(Type type, Object value)
        {
            // Convert.ToInt32 and Convert.ToBoolean get no format provider here, unlike Double and
            // Single. Boolean accepts only "True" or "False" in any case, so "1" throws
            // FormatException.
            if (type == typeof(Int32))
                return Convert.ToInt32(value);
            if (type == typeof(Double))
                return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            if (type == typeof(Boolean))
                return Convert.ToBoolean(value);
            if (type == typeof(String))
                return value;
            // Single is reachable only through a direct ConvertValue<float> call, since
            // ToMethodPropertyType has no float mapping.
            if (type == typeof(Single))
                return Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);

            throw new ArgumentException(String.Format("Cannot Convert Value [{0}] to Type [{1}]", value, type.Name));
        }

        public IActivity CreateActivity(string name)
        {
            if (CancellationTokenSource != null)
                CancellationTokenSource.Token.ThrowIfCancellationRequested();

            return PAL3Services.Session.CreateActivity(name);
        }

        /// <summary>
        /// The order of steps is cancellation check, validation, debug event, a second cancellation
        /// check, execution, then the end event. A cancel requested during the debug handler
        /// therefore still stops the activity before it runs.
        /// </summary>
        public Object ExecuteActivity(IActivity activity)
        {
            if (CancellationTokenSource != null)
                CancellationTokenSource.Token.ThrowIfCancellationRequested();

            IEnumerable<IActivityValidationMessage> messages;
            if (!PAL3Services.Session.Validate(activity, out messages))
            {
                // Get the Current line (The LineNo of the Activity construction)
                var stackLine = GetScriptFrameFromStackTrace();
                GlobalLine = stackLine.GetFileLineNumber();

                var exception = new ScriptException(activity.Name + " validation Error.")
                {
                    ErrorTrace = new List<ScriptError>()
                };
                // One ScriptError is added per validation message, each tagged
                // "ActivityName.ParameterName" so the failing parameter can be identified.
                foreach (var msg in messages)
                {
                    exception.ErrorTrace.Add(new ScriptError(stackLine.GetFileName(), stackLine.GetFileLineNumber(), stackLine.GetFileColumnNumber(), "", msg.Message)
                    {
                        Category = ScripErrorCategory.Activity,
                        CategoryMessage = String.Format("{0}.{1}", activity.Name, msg.ParameterName)
                    });
                }
                throw exception;
            }

            // The activity itself is passed as the debug info with no parameter list.
            if (OnDebug != null)
                DebugInternal(activity, null);

            if (CancellationTokenSource != null)
                CancellationTokenSource.Token.ThrowIfCancellationRequested();

            var result = PAL3Services.Session.Execute(activity);
            if (EndExecuteActivity != null)
            {
                EndExecuteActivity(this, activity, new object[] { result });
            }

            // Activities without output return null rather than a default ReturnValue.
            if (result.HasOutput)
                return result.ReturnValue;

            return null;
        }

        private StackFrame GetScriptFrameFromStackTrace()
        {
            // The true argument requests file and line information, which frames have only where
            // symbol information is available.
            var stackTrace = new StackTrace(0, true);
            foreach (var frame in stackTrace.GetFrames())
            {
                if (frame.GetFileLineNumber() > 9999 && frame.GetFileLineNumber() < 50000)
                    return frame;
            }
            // Frame 0 is this method itself, so the fallback never returns null but points into
            // the host's own code.
            return stackTrace.GetFrame(0);
        }

    }
}
