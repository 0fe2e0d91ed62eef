using System;
using System.Collections.Generic;
using System.ComponentModel;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
    /// <summary>
    ///   The PalPlus Scheduler configuration is used to configure the
    ///   Scheduler. The configuration has default values that take effect
    ///   when it is used with Telbezo.Palplus.PalPlusDesktop.Scheduler.Scheduler.Configure
    ///   It derives from the ParameterCollection.
    /// </summary>
    public class SchedulerConfiguration : ParameterCollection
    {
        /// <summary>
        ///   Internal constructor used to create a configuration from
        ///   a ParameterCollection. We assume that the user of the
        ///   scheduler will use the well-known keys. Somewhat
        ///   more sophisticated approaches could be used to verify
        ///   the keys have meanigful values. 
        /// </summary>
        /// <param name="baseCollection">The ParameterCollection from which the configuration is created.</param>
        ///<returns>The configuration to use.</returns>
        internal SchedulerConfiguration(ParameterCollection baseCollection)
            : this()
        {
            // Chaining to this() first sets the defaults, so any key that is also present in
            // baseCollection overwrites the default, and keys missing from it keep BufferTime 30 s
            // and OnErrorAbortAllSamples.
            SetValues(baseCollection);
        }

        /// <summary>
        ///   Standard constructor. Initializes an empty configuration.
        /// </summary>
        public SchedulerConfiguration()
        {
            // Stored as a Quantity in seconds, so the getter can convert it back with the "s"
            // unit. A configuration that has never been touched still reports 30.
            BufferTime = 30;
            // This goes through the property setter, so the collection holds the mode as its enum
            // name string and not as an enum value.
            ErrorReactionMode = ErrorReactionMode.OnErrorAbortAllSamples; 
        }

        /// <summary>
        ///   Set this to true if the robot should be reset when a
        ///   sample aborts.
        /// </summary>
        /// <remarks>
        ///   If the processing of a sample is aborted (as opposed to stopped) while
        ///   it or an overlapping sample is present in a device, that device may end up
        ///   in an unknown state relative to the new (shorter) reference sample, thus
        ///   cause unexpected interference with these nonaborted samples. To avoid this start the deck.
        /// </remarks>
        [DisplayName("Automatic Reset on Abort")]
        [Description("Enables / disables automatic reset if a sample aborts.")]
        [Category("Scheduler")]
        public bool? AutomaticResetOnAbort
        {
            get
            {
                // This returns null when the key was never set, so callers must treat null as "not
                // configured" and not as false.
                return (bool?) this["AutomaticResetOnAbort"];
            }
            set
            {
                this["AutomaticResetOnAbort"] = value;
            }
        }

        /// <summary>
        /// Set this to true if the robot should be reset when an error occurs
        /// </summary>
        [Description("Enables / disables automatic reset on an error.")]
        [Category("Scheduler")]
        [DisplayName("Automatic Reset on Error")]
        public bool? AutomaticResetOnError
        {
            get
            {
                return (bool?)this["AutomaticResetOnError"];
            }
            set { this["AutomaticResetOnError"] = value; }
        }

        /// <summary>
        ///   Set this to true (default) indicates that the robot is supposed to be reset when all the samples stop.
        /// </summary>
        /// <remarks>
        ///   It is recommended to return the robot to its drive position when the samples went idle
        ///   so that overlapping samples do not interfere with reset operations. If re-use is on this property
        ///   has no influence.
        /// </remarks>
        [DisplayName("Reset Robot when going Idle")]
        [Description("Enables / disables the automatic resets of the robot when the sample list is processed successfully.")]
        [Category("Scheduler")]
        public bool? ResetRobotWhenGoingIdle
        {
            get
            {
                return (bool?)this["ResetRobotWhenGoingIdle"];
            }
            set { this["ResetRobotWhenGoingIdle"] = value; }
        }

        /// <summary>
        ///   The buffer time to be used for Overlapping, see <paramref name="Telbezo.Palplus.Integration.Driver.Scheduled.ISchedulerService"/> for details.
        /// </summary>
        [Category("Scheduler")]
        [Description("Buffer time [seconds] to be used for Overlapping")]
        [DisplayName("Buffer Time [s]")]
        public int BufferTime
        {
            get
            {
                // This converts the stored quantity to seconds and then truncates the double to
                // int, so 2.5 s reads back as 2. It throws ArgumentException if the key has been
                // removed.
                return (int)GetValue("BufferTime","s");
            }
            set
            {
                // The seconds unit is attached here so that GetValue(name, "s") has a unit it can
                // convert from.
                SetValueObjectInternal("BufferTime",new Quantity(value, "s"));
            }
        }


        /// <summary>
        ///   Indicates weather the TermnalStop Button is disabled during run 
        ///   see <paramref name="Telbezo.Palplus.Integration.Driver.Scheduled.ISchedulerService"/> for details.
        /// </summary>
        [Description("Flag indication wether the TermnalStop Button is disabled during a run")]
        [Category("Scheduler")]
        [DisplayName("Disabled Terminal Stop Button")]
        public bool? DisableTerminalStopDuringRun
        {
            get
            {
                return (bool?)this["DisableTerminalStopDuringRun"];
            }
            set
            { this["DisableTerminalStopDuringRun"] = value; }
        }

        /// <summary>
        /// Returns an enumerator to walk through all the valid ErrorModes 
        /// </summary>
        /// <returns> The Enumerator over the possible Error Modes</returns>
        public static IEnumerable<ErrorReactionMode> GetErrorReactionModes()
        {
            // Each value that Enum.GetValues returns is yielded once, in the enum's declared
            // order.
            foreach (ErrorReactionMode emode in Enum.GetValues(typeof(ErrorReactionMode)))
            {
                yield return emode;
            }
        }

        /// <summary>
        /// Try-pattern compliant method to parse a String into a Error Reaction Mode
        /// </summary>
        /// <param name="errorModeText">The string to be converted into an Error Reaction Mode</param>
        /// <param name="dReactionMode">A variable for the out parameter to be stored. </param>
        /// <returns>True if the value could be converted. False otherwise</returns>
        public static bool TryParseErrorReactionMode(string errorModeText, out ErrorReactionMode dReactionMode)
        {
            // The out parameter must be assigned on every path, so the default mode is set before
            // parsing. Callers get OnErrorAbortAllSamples even when false is returned.
            dReactionMode = ErrorReactionMode.OnErrorAbortAllSamples;
            try
            {
                // Parsing ignores case, and Enum.Parse also accepts numeric text. A null or empty
                // string throws, so it ends up in the false branch.
                dReactionMode = (ErrorReactionMode)Enum.Parse(typeof(ErrorReactionMode), errorModeText, true);
            }
            catch (Exception)
            {
                // Every failure, including ArgumentNullException and OverflowException, is
                // reported as false and never rethrown.
                return false;
            }
            return true;
        }

        /// <summary>
        /// The Error Reaction modes. Tells the Scheduler how to act on Errors
        /// </summary>
        [Category("Scheduler")]
        [DisplayName("Error reaction Mode")]
        [Description("The error reaction modes. Tells the Scheduler how to act on Errors")]
        public ErrorReactionMode ErrorReactionMode
        {
            get
            {
                // The value is read as object because XML or dictionary loading may have stored a
                // string or some other type. ToString plus parsing accepts both forms.
                object value = this["ErrorReactionMode"];
                if (value == null)
                {
                    // The getter writes the default back into the collection, so reading a missing
                    // value adds the key and raises Count.
                    ErrorReactionMode = ErrorReactionMode.OnErrorAbortAllSamples;
                    return ErrorReactionMode.OnErrorAbortAllSamples;
                }
                string textValue = value.ToString();
                ErrorReactionMode retVal;
                if (!TryParseErrorReactionMode(textValue, out retVal))
                {
                    // An unparsable stored value is overwritten by the default, so after this read
                    // the bad text is gone from the collection.
                    ErrorReactionMode = ErrorReactionMode.OnErrorAbortAllSamples;
                    return ErrorReactionMode.OnErrorAbortAllSamples;
                }
                return retVal;
            }
            set
            {
                // The mode is stored as its name string, which the getter's ToString/TryParse path
                // can read back.
                SetValueObjectInternal("ErrorReactionMode", value.ToString());
            }
        }
    }
}
