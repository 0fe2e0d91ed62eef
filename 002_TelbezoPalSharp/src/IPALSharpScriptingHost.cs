using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using System.Collections;
using Telbezo.Palplus.Integration.Driver.Direct;
using System.Diagnostics;
using Telbezo.Palplus.Integration.Driver.Modules;

namespace Telbezo.PalSharp
{
    /// <summary>
    /// Host object exposed to task scripts; it is created through ScriptingHostFactory from the
    /// runtime assembly, which supplies the implementing class.
    /// </summary>
    public interface IPALSharpScriptingHost
    {
        /// <summary>
        /// Gets or sets whether the host runs scripts in simulation mode.
        /// </summary>
        bool Simulating
        {
            get;
            set;
        }

        /// <summary>
        /// Enumerates integer values from 0 to stop-1
        /// </summary>
        /// <param name="stop">a stop position of the range interval</param>
        /// <returns>enumerable with the range integers</returns>
        IEnumerable<int> Range(int stop);
        /// <summary>
        /// Enumerates integer values from start to stop
        /// </summary>
        /// <param name="start">a start position of the range interval</param>
        /// <param name="stop">a stop position of the range interval</param>
        /// <returns>enumerable of the range</returns>
        IEnumerable<int> Range(int start, int stop);

        /// <summary>
        /// Enumerables integer values within range
        /// </summary>
        /// <param name="start">start of the range interval</param>
        /// <param name="stop">stop position of the range interval</param>
        /// <param name="step">incremetal step to traverse in the range</param>
        /// <returns>enumerable of the range</returns>
        IEnumerable<int> Range(int start, int stop, int step);


        /// <summary>
        /// Pauses the running script for the given number of milliseconds.
        /// </summary>
        void Sleep(int miliseconds);

        /// <summary>
        /// Returns a quantity object for from a value-unit string.
        /// </summary>
        /// <param name="quantityExpression">
        /// The string value-unit pair in double double quotes
        /// </param>
        /// <returns>quantity object</returns>
        Quantity q(
            string quantityExpression);

        /// <summary>
        /// Returns a quantity object from a value as double and a string unit like "ml" or "l" 
        /// </summary>
        /// <param name="value">numeric value</param>
        /// <param name="unit">a string unit like "ml" or "l"</param>
        /// <returns>quantity object</returns>
        Quantity q(
            double value,
            string unit
        );

        /// <summary>
        /// Returns a reference to a pal module intance referred by the module expression path.
        /// </summary>
        /// <param name="moduleExpressionPath">string module path expression</param>
        /// <returns>a reference to a pal module intance referred by the module expression path</returns>
        IModule pal(
          string moduleExpressionPath
        );

        /// <summary>
        /// Returns a module cast of the main module 
        /// </summary>
        /// <param name="referenceOrModuleOrExpressionPath">object which can be a string, module or reference</param>
        IModule toModule(
          object referenceOrModuleOrExpressionPath
        );

        /// <summary>
        /// Refreshes the internal module store and returns a referecne to module passed
        /// </summary>
        /// <returns>module reference</returns>
        IModule refresh(
          IModule moduleToRefersh
        );

        /// <summary>
        /// Configuration service that the host gives to scripts.
        /// </summary>
        IPalPlusConfigurationService Configuration { get; }

        /// <summary>
        /// Direct execution session that the host gives to scripts.
        /// </summary>
        IDirectExecutionSession Session { get; }

        /// <summary>
        /// Returns the tray found at the given tray slot path.
        /// </summary>
        ITray toTray(string traySlotPath);
        /// <summary>
        /// Returns a vial reference from a path that holds the tray slot and the vial index
        /// together.
        /// </summary>
        IVialReference toVial(string traySlotIndexPath);
        /// <summary>
        /// Returns a vial reference from a tray slot path and a separate vial index.
        /// </summary>
        IVialReference toVial(string traySlotPath, int index);
        /// <summary>
        /// Returns a vial reference from a tray object and a vial index.
        /// </summary>
        IVialReference toVial(ITray tray, int index);

        /// <summary>
        /// Sets the status message for the task runtime.
        /// </summary>
        /// <param name="message">message format text</param>
        /// <param name="arguments">message format arguments</param>
        void SetStatus(string message, params object[] arguments);

        /// <summary>
        /// Sets the status message for the task runtime.
        /// </summary>
        void SetStatus();

        /// <summary>
        /// Logs a message built from a format string and its parameters.
        /// </summary>
        void DebugFormat(string formatString, params object[] parameters);

        /// <summary>
        /// Logs the given messages to the task trace and logfile.
        /// </summary>
        /// <param name="parameters">arguments of the message</param>
        void Debug(params object[] parameters);

        /// <summary>
        /// Asserts the indicated condition was true. If not, throws an exception
        /// and prints the message given with the parameters.
        /// </summary>
        /// <param name="condition">
        /// The condition which must be <c>true</c>.
        /// </param>
        /// <param name="message">
        /// The message of the assertion.
        /// </param>
        /// <param name="parameters">
        /// The parameters of the message.
        /// </param>
        void Assert(
            bool condition,
            string message, params object[] parameters);
        /// <summary>
        /// Creates an activity with the given name, which can then be passed to ExecuteActivity.
        /// </summary>
        IActivity CreateActivity(string name);

        /// <summary>
        /// Runs the given activity and returns its result as an untyped object, so callers must
        /// cast it.
        /// </summary>
        object ExecuteActivity(IActivity activity);


        /// <summary>
        /// Converts the value to the scripting property value. For a quantity object, undefiend or null a null script reference is returned.
        /// For an object it constructs a scripting property object with given scripting type from the object and returns its reference. 
        /// </summary>
        /// <typeparam name="T">property value type</typeparam>
        /// <param name="value">value to be converted to script property value</param>
        /// <param name="typeAttribute">type attribute.</param>
        /// <returns>
        /// value for a quantity, null scripting reference or property reference
        /// </returns>
        T ConvertToScriptPropertyValue<T>(object value, string typeAttribute = null);
    }
}
