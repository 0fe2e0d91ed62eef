#pragma warning disable 109, 114

using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// helper class for calling activities
    /// </summary>
    public  class ActivityExecutionHelper : ActivityHelperBase
    {
        /// <summary>
        /// The session passed here is the only state this helper holds. Every method below builds
        /// its activity through it and runs it through it, so all calls made through one helper go
        /// to the same driver session.
        /// </summary>
        public ActivityExecutionHelper(IDirectExecutionSession session)
            : base(session)
        {
        }

        /// <summary>
        /// Performs a homing run for each axis. This activity is intended to be called in the startup sequence of the application after the axes have been initialized or reconnected via the PAL Plus driver.
        /// </summary>
        public object Reset()
        {
            // Every method follows the same order. It creates a fresh activity by name, fills
            // parameters by key, and then executes it. Nothing from an earlier call is carried
            // into the next one, because the activity is a local that is never reused.
            IActivity a = Session.CreateActivity("Reset");
            // The result of Execute is returned as an untyped object. Callers must cast it to
            // whatever the named activity yields, such as a signal state, a stepper position or a
            // barcode.
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts a melody defined in the system melody editor.
        /// </summary>
        public object PlayMelody(string MelodyName)
        {
            // The activity name is a plain string matched by the session. A misspelt name or key
            // compiles fine, so any renaming has to keep these strings exactly as they are.
            IActivity a = Session.CreateActivity("PlayMelody");
            // This overload sets only MelodyName. BeatFactor is never written here, so the key is
            // absent from the activity, not assigned.
            a["MelodyName"] = MelodyName;
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts a melody defined in the system melody editor.
        /// </summary>
        public object PlayMelody(string MelodyName, double?  BeatFactor)
        {
            IActivity a = Session.CreateActivity("PlayMelody");
            a["MelodyName"] = MelodyName;
            // A nullable argument is stored even when it is null, so the key is present with a
            // null value. This differs from the shorter overload, which leaves the key out
            // entirely.
            a["BeatFactor"] = BeatFactor;
            return Session.Execute(a);
        }
        /// <summary>
        /// Waits for the specified amount of time.
        /// </summary>
        public object Wait(Telbezo.Palplus.Integration.Driver.Entities.Quantity Time)
        {
            IActivity a = Session.CreateActivity("Wait");
            // The Quantity object is stored as given. No unit or range check is made here.
            a["Time"] = Time;
            return Session.Execute(a);
        }
        /// <summary>
        /// Plays a beep on the built-in speaker.
        /// </summary>
        public object Beep(Telbezo.Palplus.Integration.Driver.Entities.Quantity Duration)
        {
            IActivity a = Session.CreateActivity("Beep");
            a["Duration"] = Duration;
            return Session.Execute(a);
        }
        /// <summary>
        /// Plays a beep on the built-in speaker.
        /// </summary>
        public object Beep(Telbezo.Palplus.Integration.Driver.Entities.Quantity Duration, Telbezo.Palplus.Integration.Driver.Entities.Quantity Frequency)
        {
            IActivity a = Session.CreateActivity("Beep");
            a["Duration"] = Duration;
            a["Frequency"] = Frequency;
            return Session.Execute(a);
        }
        /// <summary>
        /// Waits until a defined timer is expired.
        /// </summary>
        public object WaitForTimer(int?  Timer, Telbezo.Palplus.Integration.Driver.Entities.Quantity Time)
        {
            IActivity a = Session.CreateActivity("WaitForTimer");
            // Timer is an int? index, stored as it is. Passing null still writes the key.
            a["Timer"] = Timer;
            a["Time"] = Time;
            return Session.Execute(a);
        }
        /// <summary>
        /// Waits until a defined timer is expired.
        /// </summary>
        public object WaitForTimer(int?  Timer, Telbezo.Palplus.Integration.Driver.Entities.Quantity Time, Telbezo.Palplus.Integration.Driver.Entities.Quantity Tolerance)
        {
            IActivity a = Session.CreateActivity("WaitForTimer");
            a["Timer"] = Timer;
            a["Time"] = Time;
            a["Tolerance"] = Tolerance;
            return Session.Execute(a);
        }
        /// <summary>
        /// Performs single timer handling. If a timer handler is currently running the newly given timer handler is added to the event chain.
        /// If a timeout value greater zero is given the timer event counter will return 0 after this amount of time.
        /// </summary>
        public object StartTimer(int?  Timer)
        {
            IActivity a = Session.CreateActivity("StartTimer");
            // Only the timer index is set here. The timeout mentioned in the summary has no
            // parameter in this overload.
            a["Timer"] = Timer;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves all x, y, z, θ, and ψ axes to the home position.
        /// </summary>
        public object MoveToHome()
        {
            IActivity a = Session.CreateActivity("MoveToHome");
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the gripper with additional movements depending on the target object.<br />
        /// 
        /// <ul>
        /// <li>If the target is a vessel holder the vessel will be put into the vessel holder in this activity.</li>
        /// 
        /// <li>If the target is any other position object the position movement goes directly to the target.
        /// 
        /// <ul>
        /// <li>For vial positions the needle will be above the given penetration depth when arrived.</li>
        /// 
        /// <li>For injector positions the needle tip will be moved to the target.</li>
        /// </ul></li>
        /// </ul>
        /// </summary>
        public object PenetrateObject(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("PenetrateObject");
            // The target reference is stored as given. A null reference is not rejected here and
            // is handed on to Execute unchanged.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the gripper with additional movements depending on the target object.<br />
        /// 
        /// <ul>
        /// <li>If the target is a vessel holder the vessel will be put into the vessel holder in this activity.</li>
        /// 
        /// <li>If the target is any other position object the position movement goes directly to the target.
        /// 
        /// <ul>
        /// <li>For vial positions the needle will be above the given penetration depth when arrived.</li>
        /// 
        /// <li>For injector positions the needle tip will be moved to the target.</li>
        /// </ul></li>
        /// </ul>
        /// </summary>
        public object PenetrateObject(IModuleReference Target, int?  Index, Telbezo.Palplus.Integration.Driver.Entities.Quantity Depth, Telbezo.Palplus.Integration.Driver.Entities.Quantity Speed)
        {
            IActivity a = Session.CreateActivity("PenetrateObject");
            // Index, Depth and Speed are written even when null. The one-argument overload instead
            // omits these keys altogether.
            a["Target"] = Target;
            a["Index"] = Index;
            a["Depth"] = Depth;
            a["Speed"] = Speed;
            return Session.Execute(a);
        }
        /// <summary>
        /// If the NeedleGuide mode is active the Depenetrate function lowers Needle Guide. Else the activity moves the z axis to the SafeHeight.<br />
        /// 
        /// <ul>
        /// <li>If the NeedleGuide mode is active the axis will move to SafeHeight for Depenetrate-Command.</li>
        /// 
        /// <li>If the NeedleGuide mode is active the Plunger will move to its SafeHeight for GRIP- and GC-Injector movements.</li>
        /// </ul>
        /// </summary>
        public object Depenetrate()
        {
            IActivity a = Session.CreateActivity("Depenetrate");
            return Session.Execute(a);
        }
        /// <summary>
        /// If the NeedleGuide mode is active the Depenetrate function lowers Needle Guide. Else the activity moves the z axis to the SafeHeight.<br />
        /// 
        /// <ul>
        /// <li>If the NeedleGuide mode is active the axis will move to SafeHeight for Depenetrate-Command.</li>
        /// 
        /// <li>If the NeedleGuide mode is active the Plunger will move to its SafeHeight for GRIP- and GC-Injector movements.</li>
        /// </ul>
        /// </summary>
        public object Depenetrate(bool?  WipeOff)
        {
            IActivity a = Session.CreateActivity("Depenetrate");
            // WipeOff is the only difference from the parameterless overload. Both use the same
            // activity name "Depenetrate".
            a["WipeOff"] = WipeOff;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the gripper with additional movements depending on the target object.<br />
        /// 
        /// <ul>
        /// <li>If the target is an injector the needle tip will be positioned for an injector and will be moved to the target.</li>
        /// 
        /// <li>If the target is an vessel holder the needle tip will be positioned for an vessel holder and will be moved to the target.</li>
        /// 
        /// <li>If the target is an vial or a drawer the needle will be positioned for syringe functions and will be moved to the target.</li>
        /// 
        /// <li>Any other object type will move the gripper immediately to the target position.</li>
        /// </ul>
        /// </summary>
        public object MoveToObject(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("MoveToObject");
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the gripper with additional movements depending on the target object.<br />
        /// 
        /// <ul>
        /// <li>If the target is an injector the needle tip will be positioned for an injector and will be moved to the target.</li>
        /// 
        /// <li>If the target is an vessel holder the needle tip will be positioned for an vessel holder and will be moved to the target.</li>
        /// 
        /// <li>If the target is an vial or a drawer the needle will be positioned for syringe functions and will be moved to the target.</li>
        /// 
        /// <li>Any other object type will move the gripper immediately to the target position.</li>
        /// </ul>
        /// </summary>
        public object MoveToObject(IModuleReference Target, int?  Index, bool?  CutFoil, bool?  OpenCoverPlate, bool?  UseTouchDown)
        {
            IActivity a = Session.CreateActivity("MoveToObject");
            // Keys are written one after another in parameter order. Since each key is distinct,
            // the order of these assignments does not affect the resulting activity.
            a["Target"] = Target;
            a["Index"] = Index;
            a["CutFoil"] = CutFoil;
            a["OpenCoverPlate"] = OpenCoverPlate;
            a["UseTouchDown"] = UseTouchDown;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the mode is set to "Syringe" (gripper is centered over pump). Uses Flowrate from Syringe machine configuration.
        /// </summary>
        public object AspirateSyringe(Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume)
        {
            IActivity a = Session.CreateActivity("AspirateSyringe");
            // The Volume-only overload leaves FlowRate unset. The summary says the flow rate then
            // comes from the syringe machine configuration.
            a["Volume"] = Volume;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the mode is set to "Syringe" (gripper is centered over pump).
        /// </summary>
        public object AspirateSyringe(Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume, Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity OverfillRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity PullupDelay)
        {
            IActivity a = Session.CreateActivity("AspirateSyringe");
            // All four values are written, even when some are null.
            a["Volume"] = Volume;
            a["FlowRate"] = FlowRate;
            a["OverfillRate"] = OverfillRate;
            a["PullupDelay"] = PullupDelay;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the mode is set to "Syringe" (gripper is centered over pump). Uses suggested flowrate from syringe machine configuration.
        /// </summary>
        public object DispenseSyringe(Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume)
        {
            IActivity a = Session.CreateActivity("DispenseSyringe");
            // This overload sends no FlowRate key. The summary says the suggested flow rate from
            // the configuration applies in that case.
            a["Volume"] = Volume;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the mode is set to "Syringe" (gripper is centered over pump).
        /// </summary>
        public object DispenseSyringe(Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume, Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate)
        {
            IActivity a = Session.CreateActivity("DispenseSyringe");
            a["Volume"] = Volume;
            a["FlowRate"] = FlowRate;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the mode is set to "Syringe" (gripper is centered over pump).  Uses "Empty Syringe" suggested for the attached syringe configuration.
        /// </summary>
        public object EmptySyringe()
        {
            IActivity a = Session.CreateActivity("EmptySyringe");
            // No parameters are set. The summary says the emptying uses the suggested settings of
            // the attached syringe configuration.
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the mode is set to "Syringe" (gripper is centered over pump).
        /// </summary>
        public object EmptySyringe(Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate)
        {
            IActivity a = Session.CreateActivity("EmptySyringe");
            a["FlowRate"] = FlowRate;
            return Session.Execute(a);
        }
        /// <summary>
        /// Sets a digital output signal. If the given mode is Autoreset a counter session is created. This means the signal will be disabled automatically after its count down has reached zero.
        /// </summary>
        public object SetSignal(IModuleReference Signal)
        {
            IActivity a = Session.CreateActivity("SetSignal");
            // Mode is not written here. The Autoreset behaviour described in the summary needs the
            // two-argument overload.
            a["Signal"] = Signal;
            return Session.Execute(a);
        }
        /// <summary>
        /// Sets a digital output signal. If the given mode is Autoreset a counter session is created. This means the signal will be disabled automatically after its count down has reached zero.
        /// </summary>
        public object SetSignal(IModuleReference Signal, int?  Mode)
        {
            IActivity a = Session.CreateActivity("SetSignal");
            a["Signal"] = Signal;
            // Mode is a raw int? passed through unchanged. Its allowed values are not checked
            // here.
            a["Mode"] = Mode;
            return Session.Execute(a);
        }
        /// <summary>
        /// Returns the state of the given Signal.
        /// </summary>
        public object GetSignalState(IModuleReference Signal)
        {
            IActivity a = Session.CreateActivity("GetSignalState");
            // The returned object carries the signal state. It is returned as object without
            // conversion.
            a["Signal"] = Signal;
            return Session.Execute(a);
        }
        /// <summary>
        /// Blocks the program flow and waits until an expected external input event occurs.
        /// </summary>
        public object WaitForSyncSignal(IModuleReference Signal)
        {
            IActivity a = Session.CreateActivity("WaitForSyncSignal");
            // Execute is called synchronously. Per the summary this activity blocks until the
            // external event occurs, so the caller's thread blocks for that long too.
            a["Signal"] = Signal;
            return Session.Execute(a);
        }
        /// <summary>
        /// Sets the agitator (a stirrer driven with several speed levels).
        /// </summary>
        public object SetAgitator(IModuleReference Agitator)
        {
            IActivity a = Session.CreateActivity("SetAgitator");
            a["Agitator"] = Agitator;
            return Session.Execute(a);
        }
        /// <summary>
        /// Sets the agitator (a stirrer driven with several speed levels).
        /// </summary>
        public object SetAgitator(Telbezo.Palplus.Integration.Driver.Entities.Quantity Speed, IModuleReference Agitator, bool?  State, Telbezo.Palplus.Integration.Driver.Entities.Quantity OnTime, Telbezo.Palplus.Integration.Driver.Entities.Quantity OffTime, int?  Timer)
        {
            IActivity a = Session.CreateActivity("SetAgitator");
            // Speed comes before Agitator in this overload's parameter list. The single-argument
            // overload has only Agitator. Callers moving between the two should use named
            // arguments.
            a["Speed"] = Speed;
            a["Agitator"] = Agitator;
            a["State"] = State;
            a["OnTime"] = OnTime;
            a["OffTime"] = OffTime;
            // Timer is an int? index, written as given.
            a["Timer"] = Timer;
            return Session.Execute(a);
        }
        /// <summary>
        /// Pauses the agitator. The agitator speed is set to zero.
        /// </summary>
        public object PauseAgitator(IModuleReference Agitator)
        {
            IActivity a = Session.CreateActivity("PauseAgitator");
            a["Agitator"] = Agitator;
            return Session.Execute(a);
        }
        /// <summary>
        /// Resumes a paused agitator activity. The agitator will rotate at the specified speed.
        /// </summary>
        public object ResumeAgitator(IModuleReference Agitator)
        {
            IActivity a = Session.CreateActivity("ResumeAgitator");
            a["Agitator"] = Agitator;
            return Session.Execute(a);
        }
        /// <summary>
        /// Sets the rotator (rack rotation on position) with a suggested speed and timing.
        /// </summary>
        public object SetRotator(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("SetRotator");
            // The single-argument overload relies on the suggested speed and timing, since no
            // Speed, State, OnTime or OffTime key is set.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Sets the rotator (rack rotation on position) with a suggested speed and timing.
        /// </summary>
        public object SetRotator(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity Speed, bool?  State, Telbezo.Palplus.Integration.Driver.Entities.Quantity OnTime, Telbezo.Palplus.Integration.Driver.Entities.Quantity OffTime)
        {
            IActivity a = Session.CreateActivity("SetRotator");
            a["Target"] = Target;
            a["Speed"] = Speed;
            a["State"] = State;
            a["OnTime"] = OnTime;
            a["OffTime"] = OffTime;
            return Session.Execute(a);
        }
        /// <summary>
        /// Pauses the rotator.
        /// </summary>
        public object PauseRotator(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("PauseRotator");
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Resumes the rotator.
        /// </summary>
        public object ResumeRotator(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("ResumeRotator");
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Sets the temperature of a temperature control unit with monitoring.
        /// </summary>
        public object SetTemperature(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity Temperature)
        {
            IActivity a = Session.CreateActivity("SetTemperature");
            a["Target"] = Target;
            // Temperature is required in both overloads. Only the longer one adds Tolerance,
            // MonitorTemperature and Wait.
            a["Temperature"] = Temperature;
            return Session.Execute(a);
        }
        /// <summary>
        /// Sets the temperature of a temperature control unit with monitoring.
        /// </summary>
        public object SetTemperature(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity Temperature, Telbezo.Palplus.Integration.Driver.Entities.Quantity Tolerance, bool?  MonitorTemperature, bool?  Wait)
        {
            IActivity a = Session.CreateActivity("SetTemperature");
            a["Target"] = Target;
            a["Temperature"] = Temperature;
            a["Tolerance"] = Tolerance;
            a["MonitorTemperature"] = MonitorTemperature;
            // Wait is a bool? flag written as given. Leaving it null still sends the key.
            a["Wait"] = Wait;
            return Session.Execute(a);
        }
        /// <summary>
        /// Sets the standby temperature of a temperature control unit to the configured start temperature.
        /// </summary>
        public object SetStandbyTemperature(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("SetStandbyTemperature");
            // No StandbyTemperature key is sent here. The summary says the configured start
            // temperature is used instead.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Sets the standby temperature of a temperature control unit.
        /// </summary>
        public object SetStandbyTemperature(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity StandbyTemperature, bool?  CommitImmediately)
        {
            IActivity a = Session.CreateActivity("SetStandbyTemperature");
            a["Target"] = Target;
            a["StandbyTemperature"] = StandbyTemperature;
            // CommitImmediately is written even when null.
            a["CommitImmediately"] = CommitImmediately;
            return Session.Execute(a);
        }
        /// <summary>
        /// Switches off the heater of a heater unit.
        /// </summary>
        public object SwitchOffHeater(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("SwitchOffHeater");
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Checks the validity of the PID controller that regulates the temperature of a temperature control unit.
        /// </summary>
        public object ValidateTemperatureControl(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("ValidateTemperatureControl");
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Reads a barcode of a container.<br />
        /// 
        /// <ul>
        /// <li>For vial holders activity reads the barcode of the vial with the given index.
        /// 
        /// <ul>
        /// <li>If the device is a barcode reader the vial will first be picked and moved to the reader head.</li>
        /// </ul></li>
        /// 
        /// <li>For vial nests the barcode of the vial in the nest will be read.</li>
        /// 
        /// <li>For the barcode reader as target object the vial at given destination index will first be moved to the reader head position.</li>
        /// </ul>
        /// </summary>
        public object ReadBarcode(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("ReadBarcode");
            // Only Target is set. Index, Home and ExpectedBarcode are absent from the activity in
            // this overload.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Reads a barcode of a container.<br />
        /// 
        /// <ul>
        /// <li>For vial holders activity reads the barcode of the vial with the given index.
        /// 
        /// <ul>
        /// <li>If the device is a barcode reader the vial will first be picked and moved to the reader head.</li>
        /// </ul></li>
        /// 
        /// <li>For vial nests the barcode of the vial in the nest will be read.</li>
        /// 
        /// <li>For the barcode reader as target object the vial at given destination index will first be moved to the reader head position.</li>
        /// </ul>
        /// </summary>
        public object ReadBarcode(IModuleReference Target, int?  Index, int?  Home, string ExpectedBarcode)
        {
            IActivity a = Session.CreateActivity("ReadBarcode");
            a["Target"] = Target;
            a["Index"] = Index;
            a["Home"] = Home;
            // ExpectedBarcode is passed as a string without any check. An empty or null string is
            // stored as it is.
            a["ExpectedBarcode"] = ExpectedBarcode;
            return Session.Execute(a);
        }
        /// <summary>
        /// Transports a vial from source to a destination. Vial has to be adjacent to gripper or gripper will be moved to the given containers disposal position.
        /// </summary>
        public object TransportVial(IModuleReference Source, IModuleReference Destination)
        {
            IActivity a = Session.CreateActivity("TransportVial");
            // Source and Destination are both references. This overload sends no DestinationIndex,
            // so the destination position is left to the activity.
            a["Source"] = Source;
            a["Destination"] = Destination;
            return Session.Execute(a);
        }
        /// <summary>
        /// Transports a vial from source to a destination. Vial has to be adjacent to gripper or gripper will be moved to the given containers disposal position.
        /// </summary>
        public object TransportVial(IModuleReference Source, IModuleReference Destination, int?  DestinationIndex, int?  Home, bool?  LeaveObject, bool?  LeaveDrawerOpen, Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleTransportPenetrationDepth)
        {
            IActivity a = Session.CreateActivity("TransportVial");
            a["Source"] = Source;
            a["Destination"] = Destination;
            a["DestinationIndex"] = DestinationIndex;
            a["Home"] = Home;
            a["LeaveObject"] = LeaveObject;
            a["LeaveDrawerOpen"] = LeaveDrawerOpen;
            // NeedleTransportPenetrationDepth is a Quantity, written as given, null included.
            a["NeedleTransportPenetrationDepth"] = NeedleTransportPenetrationDepth;
            return Session.Execute(a);
        }
        /// <summary>
        /// dispose vial to prebuild rack GRP_AUX2_VIAL_RACK. Gripper will move the vial from drawer to gripper, move the vial to rack GRP_AUX2_VIAL_RACK, leave the vial in rack and return to drawer. Single Vial disposal: no
        /// NeedleTransportPenetrationDepth defined
        /// </summary>
        public object DisposeVial(IModuleReference Source)
        {
            IActivity a = Session.CreateActivity("DisposeVial");
            // The disposal rack is not a parameter. Per the summary it is the fixed rack named
            // there.
            a["Source"] = Source;
            return Session.Execute(a);
        }
        /// <summary>
        /// dispose vial to prebuild rack GRP_AUX2_VIAL_RACK. Gripper will move the vial from drawer to gripper, move the vial to rack GRP_AUX2_VIAL_RACK, leave the vial in rack and return to drawer.
        /// </summary>
        public object DisposeVial(IModuleReference Source, Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleTransportPenetrationDepth)
        {
            IActivity a = Session.CreateActivity("DisposeVial");
            a["Source"] = Source;
            a["NeedleTransportPenetrationDepth"] = NeedleTransportPenetrationDepth;
            return Session.Execute(a);
        }
        /// <summary>
        /// Transports a vial to it´s home position. Position is taken from vessel definition.
        /// </summary>
        public object TransportVialHome(IModuleReference Vial)
        {
            IActivity a = Session.CreateActivity("TransportVialHome");
            // The home position is not passed. The summary says it is taken from the vessel
            // definition.
            a["Vial"] = Vial;
            return Session.Execute(a);
        }
        /// <summary>
        /// Transports a vial to it´s home position. Position is taken from vessel definition.
        /// </summary>
        public object TransportVialHome(IModuleReference Vial, bool?  LeaveObject, bool?  LeaveDrawerOpen)
        {
            IActivity a = Session.CreateActivity("TransportVialHome");
            a["Vial"] = Vial;
            a["LeaveObject"] = LeaveObject;
            a["LeaveDrawerOpen"] = LeaveDrawerOpen;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the mode is set to "Syringe". Overfill is set here.
        /// </summary>
        public object StartPurgeSyringe()
        {
            IActivity a = Session.CreateActivity("StartPurgeSyringe");
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the mode is set to "Syringe". Overfill is set here.
        /// </summary>
        public object StartPurgeSyringe(int?  Timer)
        {
            IActivity a = Session.CreateActivity("StartPurgeSyringe");
            // Timer is written even when null. The parameterless overload leaves it out.
            a["Timer"] = Timer;
            return Session.Execute(a);
        }
        /// <summary>
        /// Stop overfill-rate movement in the syringe.<br />
        /// 
        /// <ul>
        /// <li>If no volume parameter is entered the syringe refills from its current position (e.g.
        /// after pressing <i>Start Purge Syringe</i> once). <b>NOT</b> suggested but this can be used as an auto-fill of the syringe until it is pulled full and user presses <i>Stop Purge</i> button again.</li>
        /// 
        /// <li>If a volume parameter is entered, the syringe will be pulled at maximum rate less the ... mL volume specified; the gripper
        /// remains active and where "Stop Purge Syringe" was invoked a command "pull down the remaining volume at overfill rate" is in force.
        /// This is the suggested option for overfill rates at controlled volumes greater than zero and where the dead volumes at
        /// the end of the syringe needle and tubing can be predicted or measured.</li>
        /// </ul>
        /// </summary>
        public object StopPurgeSyringe()
        {
            IActivity a = Session.CreateActivity("StopPurgeSyringe");
            // No Volume key is set. The summary describes this case as refilling from the current
            // position.
            return Session.Execute(a);
        }
        /// <summary>
        /// Stop overfill-rate movement in the syringe.<br />
        /// 
        /// <ul>
        /// <li>If no volume parameter is entered the syringe refills from its current position (e.g.
        /// after pressing <i>Start Purge Syringe</i> once). <b>NOT</b> suggested but this can be used as an auto-fill of the syringe until it is pulled full and user presses <i>Stop Purge</i> button again.</li>
        /// 
        /// <li>If a volume parameter is entered, the syringe will be pulled at maximum rate less the ... mL volume specified; the gripper
        /// remains active and where "Stop Purge Syringe" was invoked a command "pull down the remaining volume at overfill rate" is in force.
        /// This is the suggested option for overfill rates at controlled volumes greater than zero and where the dead volumes at
        /// the end of the syringe needle and tubing can be predicted or measured.</li>
        /// </ul>
        /// </summary>
        public object StopPurgeSyringe(Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume)
        {
            IActivity a = Session.CreateActivity("StopPurgeSyringe");
            // Supplying Volume selects the other branch in the summary: the syringe is pulled at
            // maximum rate less this volume, and the rest is drawn at the overfill rate.
            a["Volume"] = Volume;
            return Session.Execute(a);
        }
        /// <summary>
        /// This hardware specific procedure is called at a break if the current position is still relevant for further movements.
        /// It is suitable to strip the needle along an edge.
        /// If the plunger can be used universaly the LeaveObject procedure will be called instead.
        /// If the plunger will be pulled up to a microtiterplate the handling station need not be cleaned afterwards and LeaveObject will be called.
        /// Precondition: WorkMode Plunger
        /// </summary>
        public object LeaveObject()
        {
            IActivity a = Session.CreateActivity("LeaveObject");
            // No parameters are set. The summary gives WorkMode Plunger as a precondition, and it
            // is not checked here.
            return Session.Execute(a);
        }
        /// <summary>
        /// This hardware specific procedure is called at a break if the current position is still relevant for further movements.
        /// It is suitable to strip the needle along an edge.
        /// If the plunger can be used universaly the LeaveObject procedure will be called instead.
        /// If the plunger will be pulled up to a microtiterplate the handling station need not be cleaned afterwards and LeaveObject will be called.
        /// Precondition: WorkMode Plunger
        /// </summary>
        public object LeaveObject(Telbezo.Palplus.Integration.Driver.Entities.Quantity StripDistance, bool?  LeaveDrawerOpen, bool?  WipeOff)
        {
            IActivity a = Session.CreateActivity("LeaveObject");
            a["StripDistance"] = StripDistance;
            a["LeaveDrawerOpen"] = LeaveDrawerOpen;
            a["WipeOff"] = WipeOff;
            return Session.Execute(a);
        }
        /// <summary>
        /// Fills a syringe with a defined volume and cleans it with the specified numer of strokes.
        /// This activity uses a predefined wash source and waste target. Syringe capacity + glass size + dead volume via calibration file.
        /// </summary>
        public object FillingStrokes()
        {
            // This overload sends no parameters. Volume, rates, delays and stroke count then come
            // from the predefined settings.
            IActivity a = Session.CreateActivity("FillingStrokes");
            return Session.Execute(a);
        }
        /// <summary>
        /// Fills a syringe with a defined volume and cleans it with the specified numer of strokes.
        /// This activity uses a predefined wash source and waste target. Syringe capacity + glass size + dead volume via calibration file.
        /// </summary>
        public object FillingStrokes(Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume, Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateFlowRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseFlowRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity PullupDelay, Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseDelay, int?  Count)
        {
            IActivity a = Session.CreateActivity("FillingStrokes");
            a["Volume"] = Volume;
            a["AspirateFlowRate"] = AspirateFlowRate;
            a["DispenseFlowRate"] = DispenseFlowRate;
            a["PullupDelay"] = PullupDelay;
            a["DispenseDelay"] = DispenseDelay;
            // Count is the number of strokes, an int? written as given.
            a["Count"] = Count;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the gripper with additional movements depending on the target object. See PenetrateObject activity for behavior when no bottom sense is used.
        /// 
        /// ■ @BottomSensePenDepend(Target)
        /// </summary>
        public object PenetrateWithBottomSense(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("PenetrateWithBottomSense");
            // Only Target is set. Index, HeightFromBottom, Speed and SearchDistance are absent
            // here.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the gripper with additional movements depending on the target object. See PenetrateObject activity for behavior when no bottom sense is used.
        /// 
        /// ■ @BottomSensePenDepend(Target)
        /// </summary>
        public object PenetrateWithBottomSense(IModuleReference Target, int?  Index, Telbezo.Palplus.Integration.Driver.Entities.Quantity HeightFromBottom, Telbezo.Palplus.Integration.Driver.Entities.Quantity Speed, Telbezo.Palplus.Integration.Driver.Entities.Quantity SearchDistance)
        {
            IActivity a = Session.CreateActivity("PenetrateWithBottomSense");
            a["Target"] = Target;
            a["Index"] = Index;
            a["HeightFromBottom"] = HeightFromBottom;
            a["Speed"] = Speed;
            a["SearchDistance"] = SearchDistance;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the gripper with additional movements depending on the target object. See PenetrateObject activity for behavior when no bottom sense is used.
        /// 
        /// ■ @ConstForcePenDepend(Target)
        /// </summary>
        public object PenetrateWithConstForce(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("PenetrateWithConstForce");
            // Only Target is set. The two-argument overload adds Index.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the gripper with additional movements depending on the target object. See PenetrateObject activity for behavior when no bottom sense is used.
        /// 
        /// ■ @ConstForcePenDepend(Target)
        /// </summary>
        public object PenetrateWithConstForce(IModuleReference Target, int?  Index)
        {
            IActivity a = Session.CreateActivity("PenetrateWithConstForce");
            a["Target"] = Target;
            a["Index"] = Index;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that PyroStrip mode is set to Adsorb. If the needle guide is used, the needle guide needs to be lowered before.
        /// </summary>
        public object StartSpmeAdsorb(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("StartSpmeAdsorb");
            // The summary gives two preconditions: PyroStrip mode must be Adsorb, and any needle
            // guide must already be lowered. Neither is checked here.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that PyroStrip mode is set to Adsorb. If the needle guide is used, the needle guide needs to be lowered before.
        /// </summary>
        public object StartSpmeAdsorb(IModuleReference Target, int?  Index, Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationSpeed, Telbezo.Palplus.Integration.Driver.Entities.Quantity FiberPenetrationDepth, bool?  DoAgitation)
        {
            IActivity a = Session.CreateActivity("StartSpmeAdsorb");
            a["Target"] = Target;
            a["Index"] = Index;
            a["PenetrationSpeed"] = PenetrationSpeed;
            a["FiberPenetrationDepth"] = FiberPenetrationDepth;
            // DoAgitation is a bool? flag, written even when null.
            a["DoAgitation"] = DoAgitation;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the fiber is adsorbed and needle and plunger are at home position. If the previous script call is SpmeAdsorb, the position of Consumables is still set at the adsorb position.
        /// </summary>
        public object StopSpmeAdsorb()
        {
            IActivity a = Session.CreateActivity("StopSpmeAdsorb");
            // This and the other Stop methods send no parameters. They act on whatever the
            // matching Start activity left in place.
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the fiber is adsorbed and needle and plunger are at home position. If the previous script call is SpmeAdsorb, the position of Consumables is still set at the adsorb position.
        /// </summary>
        public object StopSpmeDesorb()
        {
            IActivity a = Session.CreateActivity("StopSpmeDesorb");
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the fiber is adsorbed and needle and plunger are at home position.
        /// Postcondition: robot back to home position.
        /// </summary>
        public object StopSpmeInject()
        {
            IActivity a = Session.CreateActivity("StopSpmeInject");
            return Session.Execute(a);
        }
        /// <summary>
        /// Typical use for TELBEZOSpme inlets is the SpmeDesorb sequence.
        /// </summary>
        public object ResetAfterSample()
        {
            IActivity a = Session.CreateActivity("ResetAfterSample");
            // No parameters are set.
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts the air pressure dynamic sealing needle-cap and keep it pressurized for the defined time. Using the values for pressurization time and penetration speed from the TELBEZO PMHS configuration file.
        /// </summary>
        public object ApplyPressure(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationDepth)
        {
            IActivity a = Session.CreateActivity("ApplyPressure");
            a["Target"] = Target;
            // In this overload the pressurization time and penetration speed are not sent. The
            // summary says they come from the configuration file.
            a["PenetrationDepth"] = PenetrationDepth;
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts the air pressure dynamic sealing needle-cap and keep it presuured for the defined time. TimeUnit = [seconds]
        /// </summary>
        public object ApplyPressure(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity PressurizeTime, Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationDepth, Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationSpeed, bool?  LeaveObject)
        {
            IActivity a = Session.CreateActivity("ApplyPressure");
            a["Target"] = Target;
            // The summary gives the time unit as seconds, but the unit travels inside the Quantity
            // itself and is not converted here.
            a["PressurizeTime"] = PressurizeTime;
            a["PenetrationDepth"] = PenetrationDepth;
            a["PenetrationSpeed"] = PenetrationSpeed;
            a["LeaveObject"] = LeaveObject;
            return Session.Execute(a);
        }
        /// <summary>
        /// Change the gripper position to position its needle guide on a vial or a headspace vial. If the needle guide was not locked, the needle guide will only be lowered into a middle position.
        /// </summary>
        public object LowerNeedleGuide()
        {
            IActivity a = Session.CreateActivity("LowerNeedleGuide");
            // No parameters are set. The summary says that if the guide was not locked, it only
            // lowers to a middle position.
            return Session.Execute(a);
        }
        /// <summary>
        /// Retract the needle guide. The needle is kept in security height and the needle guide is retracted.
        /// </summary>
        public object RetractNeedleGuide()
        {
            IActivity a = Session.CreateActivity("RetractNeedleGuide");
            return Session.Execute(a);
        }
        /// <summary>
        /// Retract the needle guide. The needle is kept in security height and the needle guide is retracted. precondition - the inject needle guide has a Sensor as reference or active reference
        /// </summary>
        public object RetractNeedleGuide(Telbezo.Palplus.Integration.Driver.Entities.Quantity Distance)
        {
            IActivity a = Session.CreateActivity("RetractNeedleGuide");
            // Distance is sent only by this overload. The summary requires the needle guide to
            // have a sensor or an active reference.
            a["Distance"] = Distance;
            return Session.Execute(a);
        }
        /// <summary>
        /// Pin a vial with the vial needle to purge it. The needle guide may purge the needle or pierce a vial defined in the machine configuration.
        /// </summary>
        public object PurgeVial(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("PurgeVial");
            // Only Target is set. PurgeTime and PenetrationDepth are left out.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Pin a vial with the vial needle to purge it. The needle guide may purge the needle or pierce a vial defined in the machine configuration.
        /// </summary>
        public object PurgeVial(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity PurgeTime, Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationDepth)
        {
            IActivity a = Session.CreateActivity("PurgeVial");
            a["Target"] = Target;
            a["PurgeTime"] = PurgeTime;
            a["PenetrationDepth"] = PenetrationDepth;
            return Session.Execute(a);
        }
        /// <summary>
        /// Prefill a syringe without passing LC as the needle of the syringe is just refilled. Syringe is not calibrated.
        /// </summary>
        public object PreFillSyringe(Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume)
        {
            IActivity a = Session.CreateActivity("PreFillSyringe");
            // Volume is the only parameter. Per the summary, the syringe is not calibrated by this
            // activity.
            a["Volume"] = Volume;
            return Session.Execute(a);
        }
        /// <summary>
        /// Set a signal with a defined scheduled or delayed time specican.
        /// </summary>
        public object SetScheduledSignal(IModuleReference Signal, Telbezo.Palplus.Integration.Driver.Entities.Quantity Time)
        {
            IActivity a = Session.CreateActivity("SetScheduledSignal");
            // Time is a Quantity carrying the delay or schedule, written as given.
            a["Signal"] = Signal;
            a["Time"] = Time;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves axes to a given point, line or plane.
        /// </summary>
        public object MoveToPosition(IModuleReference ReferencePoint)
        {
            IActivity a = Session.CreateActivity("MoveToPosition");
            // Only ReferencePoint is set. Movement offsets and options are left out.
            a["ReferencePoint"] = ReferencePoint;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves axes to a given point, line or plane.
        /// </summary>
        public object MoveToPosition(IModuleReference ReferencePoint, Telbezo.Palplus.Integration.Driver.Entities.Quantity MovementX, Telbezo.Palplus.Integration.Driver.Entities.Quantity MovementY, Telbezo.Palplus.Integration.Driver.Entities.Quantity MovementZ, Telbezo.Palplus.Integration.Driver.Entities.Quantity SearchDistance, Telbezo.Palplus.Integration.Driver.Entities.Quantity AccelerationFactor, bool?  UseTouchDown, bool?  ForceDirectMovement)
        {
            IActivity a = Session.CreateActivity("MoveToPosition");
            a["ReferencePoint"] = ReferencePoint;
            a["MovementX"] = MovementX;
            a["MovementY"] = MovementY;
            a["MovementZ"] = MovementZ;
            a["SearchDistance"] = SearchDistance;
            a["AccelerationFactor"] = AccelerationFactor;
            a["UseTouchDown"] = UseTouchDown;
            // ForceDirectMovement and UseTouchDown are bool? flags, written even when null.
            a["ForceDirectMovement"] = ForceDirectMovement;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves axes relative to previous position.
        /// </summary>
        public object MoveRelative()
        {
            IActivity a = Session.CreateActivity("MoveRelative");
            // No ReferencePoint or movement keys are sent in this overload.
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves axes relative to previous position.
        /// </summary>
        public object MoveRelative(IModuleReference ReferencePoint, Telbezo.Palplus.Integration.Driver.Entities.Quantity MovementX, Telbezo.Palplus.Integration.Driver.Entities.Quantity MovementY, Telbezo.Palplus.Integration.Driver.Entities.Quantity MovementZ, Telbezo.Palplus.Integration.Driver.Entities.Quantity AccelerationFactor, int?  DrfOption, bool?  ForceDirectMovement)
        {
            IActivity a = Session.CreateActivity("MoveRelative");
            a["ReferencePoint"] = ReferencePoint;
            a["MovementX"] = MovementX;
            a["MovementY"] = MovementY;
            a["MovementZ"] = MovementZ;
            a["AccelerationFactor"] = AccelerationFactor;
            // DrfOption is a raw int? passed through unchanged.
            a["DrfOption"] = DrfOption;
            a["ForceDirectMovement"] = ForceDirectMovement;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves Needle Guide, Plunger or Gripper unit of injectors.
        /// </summary>
        public object MoveTorqueMode(int?  Axis, Telbezo.Palplus.Integration.Driver.Entities.Quantity Distance)
        {
            IActivity a = Session.CreateActivity("MoveTorqueMode");
            // Axis is a raw int? that selects the needle guide, plunger or gripper unit. Its
            // values are not checked here.
            a["Axis"] = Axis;
            a["Distance"] = Distance;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves Needle Guide, Plunger or Gripper unit of injectors.
        /// </summary>
        public object MoveTorqueMode(int?  Axis, Telbezo.Palplus.Integration.Driver.Entities.Quantity Distance, Telbezo.Palplus.Integration.Driver.Entities.Quantity TorqueCurrent, Telbezo.Palplus.Integration.Driver.Entities.Quantity Speed)
        {
            IActivity a = Session.CreateActivity("MoveTorqueMode");
            a["Axis"] = Axis;
            a["Distance"] = Distance;
            a["TorqueCurrent"] = TorqueCurrent;
            a["Speed"] = Speed;
            return Session.Execute(a);
        }
        /// <summary>
        /// Move the needle guide by the optimized default speed and acceleration factor.
        /// 
        /// See. also:
        /// <ul>
        /// <li><a href="TOPIC_FROM_ID(m_api17)"><b>Drivers and Connectivity: G: M: MoveNeedleGuideEx()</b></a></li>
        /// 
        /// <li><a href="TOPIC_FROM_ID(m_movenge_01)"><b>Drivers and Connectivity: G: M: MoveNeedleGuide() - Obsolete</b></a></li>
        /// </ul>
        /// </summary>
        public object MoveNeedleGuide(Telbezo.Palplus.Integration.Driver.Entities.Quantity Movement)
        {
            IActivity a = Session.CreateActivity("MoveNeedleGuide");
            // Only Movement is set. Speed and acceleration then fall to the optimized defaults.
            a["Movement"] = Movement;
            return Session.Execute(a);
        }
        /// <summary>
        /// Move the needle guide with explicit speed and acceleration parameters. If the speed parameter is exceeding the maximum value the maximum will be used. Specifying 'IsRelativeMovement' field adds the movement to the current position of the axis.
        /// 
        /// See. also:
        /// <ul>
        /// <li><a href="TOPIC_FROM_ID(m_api17)"><b>Drivers and Connectivity: G: M: MoveNeedleGuideEx()</b></a></li>
        /// 
        /// <li><a href="TOPIC_FROM_ID(m_movenge_01)"><b>Drivers and Connectivity: G: M: MoveNeedleGuide() - Obsolete</b></a></li>
        /// </ul>
        /// </summary>
        public object MoveNeedleGuide(Telbezo.Palplus.Integration.Driver.Entities.Quantity Movement, Telbezo.Palplus.Integration.Driver.Entities.Quantity AccelerationFactor, bool ?  IsRelativeMovement)
        {
            IActivity a = Session.CreateActivity("MoveNeedleGuide");
            a["Movement"] = Movement;
            a["AccelerationFactor"] = AccelerationFactor;
            // IsRelativeMovement decides whether Movement is added to the current axis position.
            a["IsRelativeMovement"] = IsRelativeMovement;
            return Session.Execute(a);
        }
        /// <summary>
        /// Move the Plunger by the optimized default speed and acceleration factor. Movement is relative to the current position.
        /// </summary>
        public object MovePlunger(Telbezo.Palplus.Integration.Driver.Entities.Quantity Movement)
        {
            IActivity a = Session.CreateActivity("MovePlunger");
            // Per the summary, this single-argument form always moves relative to the current
            // position.
            a["Movement"] = Movement;
            return Session.Execute(a);
        }
        /// <summary>
        /// Move the Plunger with explicit speed. If the speed parameter is exceeding the maximum value the maximum will be used. Specifying 'IsRelativeMovement' field adds the movement to the current position of the axis.
        /// </summary>
        public object MovePlunger(Telbezo.Palplus.Integration.Driver.Entities.Quantity Movement, Telbezo.Palplus.Integration.Driver.Entities.Quantity Speed, bool ? IsRelativeMovement)
        {
            IActivity a = Session.CreateActivity("MovePlunger");
            a["Movement"] = Movement;
            a["Speed"] = Speed;
            // Here IsRelativeMovement controls whether the move is relative. A Speed above the
            // maximum is clamped to the maximum.
            a["IsRelativeMovement"] = IsRelativeMovement;
            return Session.Execute(a);
        }
        /// <summary>
        /// Penetrate a cap into a vial until it is threaded.
        /// </summary>
        public object PushObject(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("PushObject");
            // Only Target is set. Index, Force and SearchDistance are left out.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Penetrate a cap into a vial until it is threaded.
        /// </summary>
        public object PushObject(IModuleReference Target, int?  Index, Telbezo.Palplus.Integration.Driver.Entities.Quantity Force, Telbezo.Palplus.Integration.Driver.Entities.Quantity SearchDistance)
        {
            IActivity a = Session.CreateActivity("PushObject");
            a["Target"] = Target;
            a["Index"] = Index;
            a["Force"] = Force;
            a["SearchDistance"] = SearchDistance;
            return Session.Execute(a);
        }
        /// <summary>
        /// Set the linear state of a GLS position during sample processing with a sample liner.
        /// </summary>
        public object GLSSetLinerState(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("GLSSetLinerState");
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Set the linear state of a GLS position during sample processing with a sample liner.
        /// </summary>
        public object GLSSetLinerState(IModuleReference Target, bool?  Capped)
        {
            IActivity a = Session.CreateActivity("GLSSetLinerState");
            a["Target"] = Target;
            // Capped is written even when null.
            a["Capped"] = Capped;
            return Session.Execute(a);
        }
        /// <summary>
        /// Precondition: robot uses a vial needle.
        /// </summary>
        public object GLSIsLinerCapped(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("GLSIsLinerCapped");
            // The result is returned as object. The summary requires a vial needle, and that is
            // not checked here.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Precondition: Machine configuration: Stream Selector is setup.
        /// </summary>
        public object SetPump(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate)
        {
            IActivity a = Session.CreateActivity("SetPump");
            // This overload sends no PumpIndex or State key. The summary requires the stream
            // selector to be set up.
            a["Target"] = Target;
            a["FlowRate"] = FlowRate;
            return Session.Execute(a);
        }
        /// <summary>
        /// Precondition: Machine configuration: Stream Selector is setup.
        /// </summary>
        public object SetPump(IModuleReference Target, int?  PumpIndex, Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate, bool?  State)
        {
            IActivity a = Session.CreateActivity("SetPump");
            a["Target"] = Target;
            a["PumpIndex"] = PumpIndex;
            a["FlowRate"] = FlowRate;
            a["State"] = State;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves a Vessel to the VortexMixer, mixes it, and moves back to initial drawer. Uses the default speed of the VortexMixer and moves it to the configured vortex position.
        /// </summary>
        public object VortexVial(IModuleReference Source, IModuleReference VortexMixer)
        {
            IActivity a = Session.CreateActivity("VortexVial");
            // The speed and time for the vortex are not sent. The summary says the mixer's default
            // speed is used.
            a["Source"] = Source;
            a["VortexMixer"] = VortexMixer;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves a Vessel to the VortexMixer, mixes it, and moves back to initial drawer. Uses the default speed of the VortexMixer and moves it to the configured vortex position.
        /// </summary>
        public object VortexVial(IModuleReference Source, Telbezo.Palplus.Integration.Driver.Entities.Quantity VortexMixerSpeed, IModuleReference VortexMixer, Telbezo.Palplus.Integration.Driver.Entities.Quantity Time, bool?  LeaveDrawerOpen)
        {
            IActivity a = Session.CreateActivity("VortexVial");
            // VortexMixerSpeed comes before VortexMixer in this parameter list, while the short
            // overload has Source and then VortexMixer.
            a["Source"] = Source;
            a["VortexMixerSpeed"] = VortexMixerSpeed;
            a["VortexMixer"] = VortexMixer;
            a["Time"] = Time;
            a["LeaveDrawerOpen"] = LeaveDrawerOpen;
            return Session.Execute(a);
        }
        /// <summary>
        /// Precondition: Tool is placed in slot and slot is open. Moves the corresponding axes to pick the tool from the park position.
        /// </summary>
        public object PickTool(IModuleReference Slot)
        {
            IActivity a = Session.CreateActivity("PickTool");
            // The summary's precondition is that the tool sits in the slot and the slot is open.
            // It is not checked here.
            a["Slot"] = Slot;
            return Session.Execute(a);
        }
        /// <summary>
        /// Precondition: Tool is attached to the arm. Parks the tool in its current slot.
        /// </summary>
        public object ParkTool()
        {
            IActivity a = Session.CreateActivity("ParkTool");
            // No Slot is sent, so the tool goes back to its current slot.
            return Session.Execute(a);
        }
        /// <summary>
        /// Precondition: Tool is attached to the arm. Parks the tool in slot. Closes the slot if 'Shutdown' is set.
        /// </summary>
        public object ParkTool(IModuleReference Slot, bool?  Safe, bool?  Shutdown)
        {
            IActivity a = Session.CreateActivity("ParkTool");
            a["Slot"] = Slot;
            a["Safe"] = Safe;
            // Shutdown set to true closes the slot after parking, per the summary.
            a["Shutdown"] = Shutdown;
            return Session.Execute(a);
        }
        /// <summary>
        /// Change the current tool by the currently selected tool.
        /// </summary>
        public object ChangeTool()
        {
            IActivity a = Session.CreateActivity("ChangeTool");
            // With no Tool key, the currently selected tool is used.
            return Session.Execute(a);
        }
        /// <summary>
        /// Change the current tool by the tool that is given as parameter. The module directory of the active method will be changed to the module directory of the tool, if the 'Tools' node is present in the active method. If the tool can't be changed because of a hardware issue or module availability a message box is shown to the operator.
        /// </summary>
        public object ChangeTool(IModuleReference Tool)
        {
            IActivity a = Session.CreateActivity("ChangeTool");
            // If the tool cannot be changed, the summary says a message box is shown to the
            // operator. Execute may therefore wait on that operator input.
            a["Tool"] = Tool;
            return Session.Execute(a);
        }
        /// <summary>
        /// This hardware specific procedure is called to start a GC analysis. Command '1' refers to an injection program, '2' represents the triggering of injection. The activity parameters are only required for automation hardware with an injection port of a GC.
        /// </summary>
        public object InjectSampleGC(IModuleReference Injector)
        {
            IActivity a = Session.CreateActivity("InjectSampleGC");
            // Only Injector is set. Every timing, depth and signal value is left out.
            a["Injector"] = Injector;
            return Session.Execute(a);
        }
        /// <summary>
        /// This hardware specific procedure is called to start a GC analysis. Command '1' refers to an injection program, '2' represents the triggering of injection. The activity parameters are only required for automation hardware with an injection port of a GC.
        /// </summary>
        public object InjectSampleGC(IModuleReference Injector, IModuleReference InjectedSignal, Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationDepth, Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationSpeed, Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume, Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity PreDelay, Telbezo.Palplus.Integration.Driver.Entities.Quantity PostDelay, Telbezo.Palplus.Integration.Driver.Entities.Quantity WaitTime, Telbezo.Palplus.Integration.Driver.Entities.Quantity TimerTolerance, int?  Timer, int?  WaitTimer, int?  InjectedSignalMode)
        {
            IActivity a = Session.CreateActivity("InjectSampleGC");
            a["Injector"] = Injector;
            a["InjectedSignal"] = InjectedSignal;
            a["PenetrationDepth"] = PenetrationDepth;
            a["PenetrationSpeed"] = PenetrationSpeed;
            a["Volume"] = Volume;
            a["FlowRate"] = FlowRate;
            a["PreDelay"] = PreDelay;
            a["PostDelay"] = PostDelay;
            a["WaitTime"] = WaitTime;
            a["TimerTolerance"] = TimerTolerance;
            // Timer and WaitTimer are separate int? indices, both written as given.
            a["Timer"] = Timer;
            a["WaitTimer"] = WaitTimer;
            // InjectedSignalMode is a raw int? passed through unchanged.
            a["InjectedSignalMode"] = InjectedSignalMode;
            return Session.Execute(a);
        }
        /// <summary>
        /// This hardware specific procedure is called to start a LC analysis. Command '1' refers to an injection program, '2' represents the triggering of injection. The activity parameters are only required for automation hardware with an injection port of a LC.
        /// </summary>
        public object InjectSampleLC(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("InjectSampleLC");
            // Only Target is set. Both injected signals and all volumes and delays are left out.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// This hardware specific procedure is called to start a LC analysis. Command '1' refers to an injection program, '2' represents the triggering of injection. The activity parameters are only required for automation hardware with an injection port of a LC.
        /// </summary>
        public object InjectSampleLC(IModuleReference Target, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2, Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume, Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity PreDelay, Telbezo.Palplus.Integration.Driver.Entities.Quantity PostDelay)
        {
            IActivity a = Session.CreateActivity("InjectSampleLC");
            a["Target"] = Target;
            a["InjectedSignal1"] = InjectedSignal1;
            // InjectedSignal1 and InjectedSignal2 are separate references. Either may be null and
            // is still written.
            a["InjectedSignal2"] = InjectedSignal2;
            a["Volume"] = Volume;
            a["FlowRate"] = FlowRate;
            a["PreDelay"] = PreDelay;
            a["PostDelay"] = PostDelay;
            return Session.Execute(a);
        }
        /// <summary>
        /// Returns the analog value of the given AnalogIn signal that was read during the last signal scan. The value returned has the same unit that the AnalogIn signal uses for readout. The returned analog value always equals the result that a AnalogADCValue for the AnalogIn signal would report in its last invocation. A call to this function is faster than a call to AnalogADCValue function because no signal scan is performed for this call.
        /// </summary>
        public object GetAnalogSignalValue(IModuleReference Signal)
        {
            IActivity a = Session.CreateActivity("GetAnalogSignalValue");
            // This returns the value from the last signal scan without running a new one.
            a["Signal"] = Signal;
            return Session.Execute(a);
        }
        /// <summary>
        /// Updates the analog value of the given AnalogIn signal and returns it. The value returned has the same unit that the AnalogIn signal uses for readout. The returned analog value always equals the result that a GetAnalogSignalValue function would report after being called right after an updating AnalogADCValue-call. A call to this function is slower than a call to GetAnalogSignalValue function because a signal scan is performed for this call.
        /// </summary>
        public object GetAnalogSignalADCValue(IModuleReference Signal)
        {
            IActivity a = Session.CreateActivity("GetAnalogSignalADCValue");
            // This runs a signal scan before returning, so it is slower than GetAnalogSignalValue.
            a["Signal"] = Signal;
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts the VortexMixer mixing at the speed determined by the VortexMixer movement parameters.
        /// </summary>
        public object SetVortexMixer(IModuleReference VortexMixer)
        {
            IActivity a = Session.CreateActivity("SetVortexMixer");
            a["VortexMixer"] = VortexMixer;
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts the VortexMixer mixing at the speed determined by the parameter Speed. If this parameter is shut off (0) the VortexMixer stops mixing. If the VortexMixer is not running the activity starts it. If the VortexMixer is already running the activity just changes the speed. If a time out is defined the activity holds the VortexMixer spinning at the defined speed for the timeout period.
        /// </summary>
        public object SetVortexMixer(Telbezo.Palplus.Integration.Driver.Entities.Quantity Speed, IModuleReference VortexMixer, bool?  State)
        {
            IActivity a = Session.CreateActivity("SetVortexMixer");
            // Speed comes first in this parameter list, while the short overload takes only
            // VortexMixer. Per the summary, a speed of 0 stops the mixer.
            a["Speed"] = Speed;
            a["VortexMixer"] = VortexMixer;
            a["State"] = State;
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts the stirrer at a level determined by its stirrer movement parameters.
        /// </summary>
        public object SetStirrer(IModuleReference Stirrer)
        {
            IActivity a = Session.CreateActivity("SetStirrer");
            a["Stirrer"] = Stirrer;
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts the stirrer at the level corresponding to the parameter speed. If this parameter is shut off (0) the Stirrer stops mixing. If the is Stirrer not running the activity starts it. If the Stirrer is already running the activity just changes the speed. If a time out is defined the activity holds the Stirrer spinning at the defined speed for the timeout period.
        /// </summary>
        public object SetStirrer(IModuleReference Stirrer, Telbezo.Palplus.Integration.Driver.Entities.Quantity Speed, bool?  State, Telbezo.Palplus.Integration.Driver.Entities.Quantity OnTime, Telbezo.Palplus.Integration.Driver.Entities.Quantity OffTime)
        {
            IActivity a = Session.CreateActivity("SetStirrer");
            a["Stirrer"] = Stirrer;
            // Per the summary, a Speed of 0 stops the stirrer, and setting a speed on a running
            // stirrer only changes its speed.
            a["Speed"] = Speed;
            a["State"] = State;
            a["OnTime"] = OnTime;
            a["OffTime"] = OffTime;
            return Session.Execute(a);
        }
        /// <summary>
        /// Pauses the stirrer. The stirrer speed is set to zero.
        /// </summary>
        public object PauseStirrer(IModuleReference Stirrer)
        {
            IActivity a = Session.CreateActivity("PauseStirrer");
            a["Stirrer"] = Stirrer;
            return Session.Execute(a);
        }
        /// <summary>
        /// Resumes a paused stirrer activity. The stirrer will rotate at the specified speed.
        /// </summary>
        public object ResumeStirrer(IModuleReference Stirrer)
        {
            IActivity a = Session.CreateActivity("ResumeStirrer");
            a["Stirrer"] = Stirrer;
            return Session.Execute(a);
        }
        /// <summary>
        /// This hardware specific procedure is called to start a GC analysis. Command '1' refers to an injection program, '2' represents the triggering of injection. The activity parameters are only required for automation hardware with an injection port of a GC.
        /// </summary>
        public object FastInjectSampleGC(IModuleReference Injector)
        {
            IActivity a = Session.CreateActivity("FastInjectSampleGC");
            // This uses a separate activity name, "FastInjectSampleGC", from InjectSampleGC.
            a["Injector"] = Injector;
            return Session.Execute(a);
        }
        /// <summary>
        /// This hardware specific procedure is called to start a GC analysis. Command '1' refers to an injection program, '2' represents the triggering of injection. The activity parameters are only required for automation hardware with an injection port of a GC.
        /// </summary>
        public object FastInjectSampleGC(IModuleReference Injector, IModuleReference InjectedSignal, Telbezo.Palplus.Integration.Driver.Entities.Quantity WaitTime, Telbezo.Palplus.Integration.Driver.Entities.Quantity TimerTolerance, int?  WaitTimer, int?  Timer, Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationDepth, Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume, Telbezo.Palplus.Integration.Driver.Entities.Quantity AccelerationDistance, Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrateOverlapDistance, Telbezo.Palplus.Integration.Driver.Entities.Quantity DepenetrateOverlapDistance, Telbezo.Palplus.Integration.Driver.Entities.Quantity PlungerRetractDelay, Telbezo.Palplus.Integration.Driver.Entities.Quantity DepenetrationDelay)
        {
            IActivity a = Session.CreateActivity("FastInjectSampleGC");
            a["Injector"] = Injector;
            a["InjectedSignal"] = InjectedSignal;
            a["WaitTime"] = WaitTime;
            a["TimerTolerance"] = TimerTolerance;
            // WaitTimer comes before Timer here, which is the reverse of InjectSampleGC. Callers
            // passing arguments by position must not swap them.
            a["WaitTimer"] = WaitTimer;
            a["Timer"] = Timer;
            a["PenetrationDepth"] = PenetrationDepth;
            a["Volume"] = Volume;
            a["AccelerationDistance"] = AccelerationDistance;
            a["PenetrateOverlapDistance"] = PenetrateOverlapDistance;
            a["DepenetrateOverlapDistance"] = DepenetrateOverlapDistance;
            a["PlungerRetractDelay"] = PlungerRetractDelay;
            a["DepenetrationDelay"] = DepenetrationDelay;
            return Session.Execute(a);
        }
        /// <summary>
        /// Switches the GC gas valve to the corresponding position.
        /// </summary>
        public object SwitchGasValve(IModuleReference Target, int?  Position)
        {
            IActivity a = Session.CreateActivity("SwitchGasValve");
            a["Target"] = Target;
            // Position is a raw int? and is not range-checked here.
            a["Position"] = Position;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the fiber is adsorbed and needle and plunger are at home position. All pieces of equipment besides for rotator and oven cooler must be at their initial positions. The latter two must be 'put on hold'.
        /// </summary>
        public object StartSpmeDesorb(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("StartSpmeDesorb");
            // Only Target is set. The summary lists equipment preconditions that are not checked
            // here.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the fiber is adsorbed and needle and plunger are at home position.
        /// </summary>
        public object StartSpmeDesorb(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationSpeed, Telbezo.Palplus.Integration.Driver.Entities.Quantity FiberPenetrationDepth)
        {
            IActivity a = Session.CreateActivity("StartSpmeDesorb");
            a["Target"] = Target;
            a["PenetrationSpeed"] = PenetrationSpeed;
            a["FiberPenetrationDepth"] = FiberPenetrationDepth;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the fiber is adsorbed and needle and plunger are at home position.
        /// </summary>
        public object StartSpmeInject(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("StartSpmeInject");
            // Only Target is set. The signal and penetration values are left out.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the fiber is adsorbed and needle and plunger are at home position.
        /// </summary>
        public object StartSpmeInject(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationSpeed, Telbezo.Palplus.Integration.Driver.Entities.Quantity FiberPenetrationDepth, IModuleReference InjectedSignal, int?  InjectedSignalMode)
        {
            IActivity a = Session.CreateActivity("StartSpmeInject");
            a["Target"] = Target;
            a["PenetrationSpeed"] = PenetrationSpeed;
            a["FiberPenetrationDepth"] = FiberPenetrationDepth;
            a["InjectedSignal"] = InjectedSignal;
            // InjectedSignalMode is a raw int? passed through unchanged.
            a["InjectedSignalMode"] = InjectedSignalMode;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves all drawers to their home position.
        /// </summary>
        public object CloseOpenDrawers(IModuleReference Stack)
        {
            IActivity a = Session.CreateActivity("CloseOpenDrawers");
            // Stack is the only parameter.
            a["Stack"] = Stack;
            return Session.Execute(a);
        }
        /// <summary>
        /// Picks a tool adapter and attaches it to a tool stack.
        /// </summary>
        public object PickToolAdapter(IModuleReference ToolAdapter)
        {
            IActivity a = Session.CreateActivity("PickToolAdapter");
            a["ToolAdapter"] = ToolAdapter;
            return Session.Execute(a);
        }
        /// <summary>
        /// Parks a tool adapter and detaches it from a tool stack.
        /// </summary>
        public object ParkToolAdapter()
        {
            IActivity a = Session.CreateActivity("ParkToolAdapter");
            // No parameters are set. The adapter currently attached is the one parked.
            return Session.Execute(a);
        }
        /// <summary>
        /// Releases the pressure for the defined time. lease bubbles, which have been formed in the gas tight gripper tube during pressurization.
        /// </summary>
        public object ReleasePressure(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("ReleasePressure");
            // Only Target is set. ReleaseTime is left out.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Releases the pressure for the defined time. lease bubbles, which have been formed in the gas tight gripper tube during pressurization.
        /// </summary>
        public object ReleasePressure(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity ReleaseTime)
        {
            IActivity a = Session.CreateActivity("ReleasePressure");
            a["Target"] = Target;
            a["ReleaseTime"] = ReleaseTime;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves a valve drive object with given position and velocity. If the drive is attached to an injector head the injector will be set up for the parameter given.
        /// </summary>
        public object MoveValveDrive(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity Position)
        {
            IActivity a = Session.CreateActivity("MoveValveDrive");
            // Velocity is not sent in this overload.
            a["Target"] = Target;
            a["Position"] = Position;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves a valve drive object with given position and velocity. If the drive is attached to an injector head the injector will be set up for the parameter given.
        /// </summary>
        public object MoveValveDrive(IModuleReference Target, Telbezo.Palplus.Integration.Driver.Entities.Quantity Position, Telbezo.Palplus.Integration.Driver.Entities.Quantity Velocity)
        {
            IActivity a = Session.CreateActivity("MoveValveDrive");
            a["Target"] = Target;
            a["Position"] = Position;
            a["Velocity"] = Velocity;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the valve in the injector head with the given position.
        /// </summary>
        public object MoveInjectorValve(IModuleReference Target, int?  Position)
        {
            IActivity a = Session.CreateActivity("MoveInjectorValve");
            // Position is a raw int? and is not range-checked here.
            a["Target"] = Target;
            a["Position"] = Position;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the valve in the injector head with the given position.
        /// </summary>
        public object MoveInjectorValve(IModuleReference Target, int?  Position, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2)
        {
            IActivity a = Session.CreateActivity("MoveInjectorValve");
            a["Target"] = Target;
            a["Position"] = Position;
            a["InjectedSignal1"] = InjectedSignal1;
            a["InjectedSignal2"] = InjectedSignal2;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves a 2 position N port with the given position (1 or 2).
        /// </summary>
        public object MoveTwoPositionNPortValve(IModuleReference Target, int?  Position)
        {
            IActivity a = Session.CreateActivity("MoveTwoPositionNPortValve");
            // The summary limits Position to 1 or 2, but no check is made here.
            a["Target"] = Target;
            a["Position"] = Position;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves a 2 position N port with the given position (1 or 2).
        /// </summary>
        public object MoveTwoPositionNPortValve(IModuleReference Target, int?  Position, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2)
        {
            IActivity a = Session.CreateActivity("MoveTwoPositionNPortValve");
            a["Target"] = Target;
            a["Position"] = Position;
            a["InjectedSignal1"] = InjectedSignal1;
            a["InjectedSignal2"] = InjectedSignal2;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves a selector valve on the given destination port. Note that the valve search direction is set along the shortest path if the current stroke is > 60 (which can cause a turnaround of the valve) Only for Tecan Valves.
        /// </summary>
        public object MoveSelectorValve(IModuleReference Target, int?  DestinationPort)
        {
            IActivity a = Session.CreateActivity("MoveSelectorValve");
            // DestinationPort is a raw int?. Per the summary, the valve may turn the other way
            // along the shortest path.
            a["Target"] = Target;
            a["DestinationPort"] = DestinationPort;
            return Session.Execute(a);
        }
        /// <summary>
        /// The wash source is the only parameter here. Every other cleaning value is left out of
        /// the activity.
        /// </summary>
        public object CleanSyringe(IModuleReference WashSource)
        {
            IActivity a = Session.CreateActivity("CleanSyringe");
            a["WashSource"] = WashSource;
            return Session.Execute(a);
        }
        /// <summary>
        /// WashSource, WasteTarget and the two indices are separate parameters. Each is written as
        /// given, even when null.
        /// </summary>
        public object CleanSyringe(IModuleReference WashSource, int?  WashIndex, Telbezo.Palplus.Integration.Driver.Entities.Quantity WashPenetrationDepth, Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateFlowRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity PullupDelay, IModuleReference WasteTarget, int?  WasteIndex, Telbezo.Palplus.Integration.Driver.Entities.Quantity WastePenetrationDepth, Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseFlowRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity WashVolume, Telbezo.Palplus.Integration.Driver.Entities.Quantity WashAirGapVolume, int?  Cycles)
        {
            IActivity a = Session.CreateActivity("CleanSyringe");
            a["WashSource"] = WashSource;
            a["WashIndex"] = WashIndex;
            a["WashPenetrationDepth"] = WashPenetrationDepth;
            a["AspirateFlowRate"] = AspirateFlowRate;
            a["PullupDelay"] = PullupDelay;
            a["WasteTarget"] = WasteTarget;
            a["WasteIndex"] = WasteIndex;
            a["WastePenetrationDepth"] = WastePenetrationDepth;
            a["DispenseFlowRate"] = DispenseFlowRate;
            a["WashVolume"] = WashVolume;
            a["WashAirGapVolume"] = WashAirGapVolume;
            // Cycles is the number of wash cycles, an int? written as given.
            a["Cycles"] = Cycles;
            return Session.Execute(a);
        }
        /// <summary>
        /// Cleans the injectors internal three way valve with a given clean source and a defined amount of volume. Gripper will move to injector, perform wash cycles and pull plunger back out.
        /// </summary>
        public object CleanInjector(IModuleReference Target, IModuleReference WashSource)
        {
            IActivity a = Session.CreateActivity("CleanInjector");
            // Only Target and WashSource are set. Volumes, rates and delays are left out.
            a["Target"] = Target;
            a["WashSource"] = WashSource;
            return Session.Execute(a);
        }
        /// <summary>
        /// Cleans the injectors internal three way valve with a given clean source and a defined amount of volume. Gripper will move to injector, perform wash cycles and pull plunger back out.
        /// </summary>
        public object CleanInjector(IModuleReference Target, IModuleReference WashSource, Telbezo.Palplus.Integration.Driver.Entities.Quantity WashVolume, Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleGap, Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseFlowRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity DispensePullupDelay, Telbezo.Palplus.Integration.Driver.Entities.Quantity WashPenetrationDepth, Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateFlowRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity AspiratePullupDelay, int?  WashIndex, bool?  LeaveObjectAfterClean)
        {
            IActivity a = Session.CreateActivity("CleanInjector");
            a["Target"] = Target;
            a["WashSource"] = WashSource;
            a["WashVolume"] = WashVolume;
            a["NeedleGap"] = NeedleGap;
            a["DispenseFlowRate"] = DispenseFlowRate;
            a["DispensePullupDelay"] = DispensePullupDelay;
            a["WashPenetrationDepth"] = WashPenetrationDepth;
            a["AspirateFlowRate"] = AspirateFlowRate;
            a["AspiratePullupDelay"] = AspiratePullupDelay;
            a["WashIndex"] = WashIndex;
            // LeaveObjectAfterClean is written even when null.
            a["LeaveObjectAfterClean"] = LeaveObjectAfterClean;
            return Session.Execute(a);
        }
        /// <summary>
        /// Performs a Rinse of the Wash Liner. Gripper will move to Wash Liner, perform wash cycles and retract again.
        /// </summary>
        public object RinseWashLiner(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("RinseWashLiner");
            // Cycles is not sent in this overload.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Performs a Rinse of the Wash Liner. Gripper will move to Wash Liner, perform wash cycles and retract again.
        /// </summary>
        public object RinseWashLiner(IModuleReference Target, int?  Cycles)
        {
            IActivity a = Session.CreateActivity("RinseWashLiner");
            a["Target"] = Target;
            a["Cycles"] = Cycles;
            return Session.Execute(a);
        }
        /// <summary>
        /// Configures the LC tool at the correct wash liner position and sets the duo syringe to this port.
        /// </summary>
        public object SetLcToolPosition(IModuleReference Target, int?  WashSource, int?  LcPosition)
        {
            IActivity a = Session.CreateActivity("SetLcToolPosition");
            a["Target"] = Target;
            // WashSource here is an int? index, not a module reference as in CleanSyringe.
            a["WashSource"] = WashSource;
            a["LcPosition"] = LcPosition;
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts Bubble Detector and aspirates air
        /// </summary>
        public object StartBubbleDetector(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("StartBubbleDetector");
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Stops Bubble Detector. Bubbles will be dispensed.
        /// </summary>
        public object StopBubbleDetector(IModuleReference Target, int?  NumberOfExcpectedLevelChanges)
        {
            IActivity a = Session.CreateActivity("StopBubbleDetector");
            a["Target"] = Target;
            // The expected count of level changes is required in both StopBubbleDetector
            // overloads.
            a["NumberOfExcpectedLevelChanges"] = NumberOfExcpectedLevelChanges;
            return Session.Execute(a);
        }
        /// <summary>
        /// Stops Bubble Detector. Bubbles will be dispensed.
        /// </summary>
        public object StopBubbleDetector(IModuleReference Target, int?  NumberOfExcpectedLevelChanges, int ? BubbleFilter, int ? CompareOption)
        {
            IActivity a = Session.CreateActivity("StopBubbleDetector");
            a["Target"] = Target;
            a["NumberOfExcpectedLevelChanges"] = NumberOfExcpectedLevelChanges;
            a["BubbleFilter"] = BubbleFilter;
            // BubbleFilter and CompareOption are raw int? values passed through unchanged.
            a["CompareOption"] = CompareOption;
            return Session.Execute(a);
        }
        /// <summary>
        /// Grips object, which is inside the tool.
        /// </summary>
        public object GripperGrip()
        {
            IActivity a = Session.CreateActivity("GripperGrip");
            // No parameters are set. The gripper acts on whatever object is inside the tool.
            return Session.Execute(a);
        }
        /// <summary>
        /// Releases object, which is inside of the tool.
        /// </summary>
        public object GripperRelease()
        {
            IActivity a = Session.CreateActivity("GripperRelease");
            return Session.Execute(a);
        }
        /// <summary>
        /// Resets the gripper, configures ready position for griped object
        /// </summary>
        public object GripperReset()
        {
            IActivity a = Session.CreateActivity("GripperReset");
            return Session.Execute(a);
        }
        /// <summary>
        /// Grabs the object in front of the robot. Fetchs the object, to ready position and finally grips it.
        /// </summary>
        public object GrabObject()
        {
            IActivity a = Session.CreateActivity("GrabObject");
            return Session.Execute(a);
        }
        /// <summary>
        /// Releases the object the robot holds. If the object has a home position it will be moved to that position, otherwise it will just be released at the current position.
        /// </summary>
        public object ReleaseObject()
        {
            IActivity a = Session.CreateActivity("ReleaseObject");
            // Per the summary, an object with a home position is moved there, and otherwise it is
            // released where it is.
            return Session.Execute(a);
        }
        /// <summary>
        /// Attaches or detaches the given Attachable.
        /// </summary>
        public object SetToolState(IModuleReference Attachable)
        {
            IActivity a = Session.CreateActivity("SetToolState");
            // AttachmentState is not sent here, so whether the tool attaches or detaches is left
            // to the activity.
            a["Attachable"] = Attachable;
            return Session.Execute(a);
        }
        /// <summary>
        /// Attaches or detaches the given Attachable.
        /// </summary>
        public object SetToolState(IModuleReference Attachable, bool?  AttachmentState)
        {
            IActivity a = Session.CreateActivity("SetToolState");
            a["Attachable"] = Attachable;
            a["AttachmentState"] = AttachmentState;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the mode is set to "Syringe" (gripper is centered over pump). Uses Flowrate from Syringe machine configuration.
        /// </summary>
        public object AspirateDilutor(IModuleReference Dilutor, Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume)
        {
            IActivity a = Session.CreateActivity("AspirateDilutor");
            // Dilutor is always required. FlowRate then comes from the configuration.
            a["Dilutor"] = Dilutor;
            a["Volume"] = Volume;
            return Session.Execute(a);
        }
        /// <summary>
        /// The precondition is that the mode is set to "Syringe" (gripper is centered over pump).
        /// </summary>
        public object AspirateDilutor(IModuleReference Dilutor, Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume, Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity OverfillRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity PullupDelay)
        {
            IActivity a = Session.CreateActivity("AspirateDilutor");
            a["Dilutor"] = Dilutor;
            a["Volume"] = Volume;
            a["FlowRate"] = FlowRate;
            a["OverfillRate"] = OverfillRate;
            // All five values are written, even when null.
            a["PullupDelay"] = PullupDelay;
            return Session.Execute(a);
        }
        /// <summary>
        /// This activity dispenses the volume from the syringe to the diluter. The current position of syringe will be taken. Default solvent port will be used.
        /// </summary>
        public object DeliverLiquidDilutor(IModuleReference Dilutor, Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume)
        {
            IActivity a = Session.CreateActivity("DeliverLiquidDilutor");
            // This overload sends no ports. Per the summary, the default solvent port is used.
            a["Dilutor"] = Dilutor;
            a["Volume"] = Volume;
            return Session.Execute(a);
        }
        /// <summary>
        /// This activity dispenses the volume from the syringe to the diluter.
        /// </summary>
        public object DeliverLiquidDilutor(IModuleReference Dilutor, Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume, Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateFlowRate, Telbezo.Palplus.Integration.Driver.Entities.Quantity AspiratePullupDelay, Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseFlowRate, int?  SolventPort, int?  DeliveryPort)
        {
            IActivity a = Session.CreateActivity("DeliverLiquidDilutor");
            a["Dilutor"] = Dilutor;
            a["Volume"] = Volume;
            a["AspirateFlowRate"] = AspirateFlowRate;
            a["AspiratePullupDelay"] = AspiratePullupDelay;
            a["DispenseFlowRate"] = DispenseFlowRate;
            a["SolventPort"] = SolventPort;
            // SolventPort and DeliveryPort are raw int? values written as given.
            a["DeliveryPort"] = DeliveryPort;
            return Session.Execute(a);
        }
        /// <summary>
        /// Changes the diluter state to dispense mode and dispenses the given volume. Syringe has to contain enough solvent.
        /// </summary>
        public object DispenseDilutor(IModuleReference Dilutor, Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume)
        {
            IActivity a = Session.CreateActivity("DispenseDilutor");
            // Per the summary, the syringe must already hold enough solvent. This is not checked
            // here.
            a["Dilutor"] = Dilutor;
            a["Volume"] = Volume;
            return Session.Execute(a);
        }
        /// <summary>
        /// Changes the diluter state to dispense mode and dispenses the given volume. Syringe has to contain enough solvent.
        /// </summary>
        public object DispenseDilutor(IModuleReference Dilutor, Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume, Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate)
        {
            IActivity a = Session.CreateActivity("DispenseDilutor");
            a["Dilutor"] = Dilutor;
            a["Volume"] = Volume;
            a["FlowRate"] = FlowRate;
            return Session.Execute(a);
        }
        /// <summary>
        /// Empties the syringe and changes do dilutor to dispense mode.
        /// </summary>
        public object EmptyDilutor(IModuleReference Dilutor)
        {
            IActivity a = Session.CreateActivity("EmptyDilutor");
            // FlowRate is not sent in this overload.
            a["Dilutor"] = Dilutor;
            return Session.Execute(a);
        }
        /// <summary>
        /// Empties the syringe with a given flow rate and changes do dilutor to dispense mode.
        /// </summary>
        public object EmptyDilutor(IModuleReference Dilutor, Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate)
        {
            IActivity a = Session.CreateActivity("EmptyDilutor");
            a["Dilutor"] = Dilutor;
            a["FlowRate"] = FlowRate;
            return Session.Execute(a);
        }
        /// <summary>
        /// This activity moves the valve inside the diluter to the given valve position.
        /// </summary>
        public object SwitchDilutorValve(IModuleReference Dilutor, int?  ValvePosition)
        {
            IActivity a = Session.CreateActivity("SwitchDilutorValve");
            // ValvePosition is a raw int? and is not range-checked here.
            a["Dilutor"] = Dilutor;
            a["ValvePosition"] = ValvePosition;
            return Session.Execute(a);
        }
        /// <summary>
        /// This activity primes the diluter the next time an solvent will be aspirated in syringe mode.
        /// </summary>
        public object PrimeDilutor(IModuleReference Dilutor)
        {
            IActivity a = Session.CreateActivity("PrimeDilutor");
            // The short overload only arms priming for the next aspiration. The long overload
            // sends the waste position, solvent port, volume and flow rate.
            a["Dilutor"] = Dilutor;
            return Session.Execute(a);
        }
        /// <summary>
        /// Primes a dilutor.
        /// </summary>
        public object PrimeDilutor(IModuleReference Dilutor, IModuleReference WastePosition, int?  SolventPort, Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume, Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate)
        {
            IActivity a = Session.CreateActivity("PrimeDilutor");
            a["Dilutor"] = Dilutor;
            a["WastePosition"] = WastePosition;
            a["SolventPort"] = SolventPort;
            a["Volume"] = Volume;
            a["FlowRate"] = FlowRate;
            return Session.Execute(a);
        }
        /// <summary>
        /// Sets a stepper position manually.
        /// </summary>
        public object SetStepperPosition(IModuleReference Target, double?  Position)
        {
            IActivity a = Session.CreateActivity("SetStepperPosition");
            // The stepper methods take double? for Position, Velocity and Acceleration, not a
            // Quantity, so no unit is attached.
            a["Target"] = Target;
            a["Position"] = Position;
            return Session.Execute(a);
        }
        /// <summary>
        /// Gets the current stepper position. The stepper must be initialized.
        /// </summary>
        public object GetStepperPosition(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("GetStepperPosition");
            // Per the summary, the stepper must be initialized. The position is returned as
            // object.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the stepper to the absolute position.
        /// </summary>
        public object MoveStepperAbsolute(IModuleReference Target, double?  Position)
        {
            IActivity a = Session.CreateActivity("MoveStepperAbsolute");
            a["Target"] = Target;
            a["Position"] = Position;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the stepper to the absolute position with specified velocity, acceleration and wait for term flag.
        /// </summary>
        public object MoveStepperAbsolute(IModuleReference Target, double?  Position, double?  Velocity, double?  Acceleration, bool?  WaitForTerm)
        {
            IActivity a = Session.CreateActivity("MoveStepperAbsolute");
            a["Target"] = Target;
            a["Position"] = Position;
            a["Velocity"] = Velocity;
            a["Acceleration"] = Acceleration;
            // WaitForTerm is a bool? flag, written even when null.
            a["WaitForTerm"] = WaitForTerm;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the stepper relative by the position offset specified.
        /// </summary>
        public object MoveStepperRelative(IModuleReference Target, double?  Position)
        {
            IActivity a = Session.CreateActivity("MoveStepperRelative");
            a["Target"] = Target;
            // Position is an offset from the current position, not an absolute target.
            a["Position"] = Position;
            return Session.Execute(a);
        }
        /// <summary>
        /// Moves the stepper relative by the position offset specified with the given velocity and acceleration.
        /// </summary>
        public object MoveStepperRelative(IModuleReference Target, double?  Position, double?  Velocity, double?  Acceleration, bool?  WaitForTerm)
        {
            IActivity a = Session.CreateActivity("MoveStepperRelative");
            a["Target"] = Target;
            a["Position"] = Position;
            a["Velocity"] = Velocity;
            a["Acceleration"] = Acceleration;
            a["WaitForTerm"] = WaitForTerm;
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts the stepper movement with the given velocity.
        /// </summary>
        public object MoveStepperVelocity(IModuleReference Target, double?  Velocity)
        {
            IActivity a = Session.CreateActivity("MoveStepperVelocity");
            a["Target"] = Target;
            a["Velocity"] = Velocity;
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts the stepper movement with the velocity, acceleration and direction being specified.
        /// </summary>
        public object MoveStepperVelocity(IModuleReference Target, int?  Direction, double?  Velocity, double?  Acceleration)
        {
            IActivity a = Session.CreateActivity("MoveStepperVelocity");
            a["Target"] = Target;
            // Direction is a raw int? passed through unchanged.
            a["Direction"] = Direction;
            a["Velocity"] = Velocity;
            a["Acceleration"] = Acceleration;
            return Session.Execute(a);
        }
        /// <summary>
        /// Checks the moving status of the stepper.
        /// </summary>
        public object IsStepperMoving(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("IsStepperMoving");
            // The moving status is returned as object.
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Stops the stepper movement instantly.
        /// </summary>
        public object StopStepper(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("StopStepper");
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Stops the stepper movement with a flag which indicates waiting for a velocity of zero being reached.
        /// </summary>
        public object StopStepper(IModuleReference Target, bool?  WaitForTerm)
        {
            IActivity a = Session.CreateActivity("StopStepper");
            a["Target"] = Target;
            // WaitForTerm asks the activity to wait until the velocity reaches zero. The
            // one-argument overload stops without sending it.
            a["WaitForTerm"] = WaitForTerm;
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts the homing for the given stepper.
        /// </summary>
        public object HomeStepper(IModuleReference Target)
        {
            IActivity a = Session.CreateActivity("HomeStepper");
            a["Target"] = Target;
            return Session.Execute(a);
        }
        /// <summary>
        /// Starts the homing for the given stepper with a specific direction and velocity.
        /// </summary>
        public object HomeStepper(IModuleReference Target, int?  Direction, double?  Velocity)
        {
            IActivity a = Session.CreateActivity("HomeStepper");
            a["Target"] = Target;
            // Direction and Velocity are written even when null. The one-argument overload leaves
            // them out.
            a["Direction"] = Direction;
            a["Velocity"] = Velocity;
            return Session.Execute(a);
        }
    }
}
