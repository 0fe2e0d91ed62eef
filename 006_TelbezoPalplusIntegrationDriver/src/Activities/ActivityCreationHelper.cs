using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Every method here creates a new activity in the session on each call and only fills in its
    /// parameters; nothing is run here. The returned object is the caller's only handle to that
    /// activity, so a discarded return value still leaves a created activity behind in the session.
    /// </summary>
    public class ActivityCreationHelper : ActivityHelperBase
    {
        /// <summary>
        /// All activities are created through the session held by the base class, so every activity
        /// from one helper belongs to that one session.
        /// </summary>
        public ActivityCreationHelper(IDirectExecutionSession session) : base(session)
        {
        }

        public Reset Reset()
        {
            // No parameters are written, so the activity keeps whatever state CreateActivity gave
            // it.
            Reset activity = Session.CreateActivity<Reset>();
            return activity;
        }

        public PlayMelody PlayMelody(string MelodyName)
        {
            PlayMelody activity = Session.CreateActivity<PlayMelody>();
            // The dictionary key, not the C# parameter name, is what identifies the value on the
            // activity. Renaming a parameter does not change what is sent, but editing the string
            // does.
            activity["MelodyName"] = MelodyName;
            return activity;
        }

        /// <summary>
        /// Play a melody.
        /// </summary>
        public PlayMelody PlayMelody(string MelodyName, double? BeatFactor)
        {
            PlayMelody activity = Session.CreateActivity<PlayMelody>();
            activity["MelodyName"] = MelodyName;
            // Unlike most settings in this class, BeatFactor is a plain nullable double and not a
            // Quantity, so it carries no unit.
            activity["BeatFactor"] = BeatFactor;
            return activity;
        }

        /// <summary>
        /// This activity generates a defined wait period. The device will remain idle for this period.
        /// </summary>
        public Wait Wait(Quantity Time)
        {
            Wait activity = Session.CreateActivity<Wait>();
            // Wait and the timer activities take Time as a Quantity, so the unit travels with the
            // value rather than being fixed here.
            activity["Time"] = Time;
            return activity;
        }

        /// <summary>
        /// Executes a sound signal.
        /// </summary>
        public Beep Beep(Quantity Duration)
        {
            Beep activity = Session.CreateActivity<Beep>();
            activity["Duration"] = Duration;
            return activity;
        }

        /// <summary>
        /// Executes a sound signal.
        /// </summary>
        public Beep Beep(Quantity Duration, Quantity Frequency)
        {
            Beep activity = Session.CreateActivity<Beep>();
            activity["Duration"] = Duration;
            activity["Frequency"] = Frequency;
            return activity;
        }

        /// <summary>
        /// Waits until the specified time has passed since the specified timer has been started.
        /// </summary>
        public WaitForTimer WaitForTimer(int? Timer, Quantity Time)
        {
            WaitForTimer activity = Session.CreateActivity<WaitForTimer>();
            // Timer is a plain integer selector. A wait only relates to a start if both use the
            // same number with StartTimer.
            activity["Timer"] = Timer;
            activity["Time"] = Time;
            return activity;
        }

        /// <summary>
        /// Waits until the specified time has passed since the specified timer has been started.
        /// </summary>
        public WaitForTimer WaitForTimer(int? Timer, Quantity Time, Quantity Tolerance)
        {
            WaitForTimer activity = Session.CreateActivity<WaitForTimer>();
            // This overload always writes Tolerance, even when it is null. The shorter overload
            // never writes that key, so the two overloads are not equivalent when null is passed.
            activity["Timer"] = Timer;
            activity["Time"] = Time;
            activity["Tolerance"] = Tolerance;
            return activity;
        }

        /// <summary>
        /// Starts the specified timer.
        /// </summary>
        public StartTimer StartTimer(int? Timer)
        {
            StartTimer activity = Session.CreateActivity<StartTimer>();
            activity["Timer"] = Timer;
            return activity;
        }

        /// <summary>
        /// This activity causes the syringe to move up to the home position.
        /// </summary>
        public MoveToHome MoveToHome()
        {
            // No parameters are written; the activity is left as created.
            MoveToHome activity = Session.CreateActivity<MoveToHome>();
            return activity;
        }

        /// <summary>
        /// This activity causes the coordinate system to move so that the currently mounted syringe is positioned above
        /// the specified target and the requested depth inside the target.
        /// </summary>
        public PenetrateObject PenetrateObject(IModuleReference Target)
        {
            PenetrateObject activity = Session.CreateActivity<PenetrateObject>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This activity causes the coordinate system to move so that the currently mounted syringe is positioned above
        /// the specified target and the requested depth inside the target.
        /// </summary>
        public PenetrateObject PenetrateObject(IModuleReference Target, int? Index, Quantity Depth, Quantity Speed)
        {
            PenetrateObject activity = Session.CreateActivity<PenetrateObject>();
            // Every key is written even when its argument is null. Leaving an argument null
            // therefore still assigns that key, whereas the one-argument overload does not touch
            // Index, Depth or Speed at all.
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Depth"] = Depth;
            activity["Speed"] = Speed;
            return activity;
        }

        /// <summary>
        /// This activity moves the needle out of an object that has been penetrated.
        /// </summary>
        public Depenetrate Depenetrate()
        {
            Depenetrate activity = Session.CreateActivity<Depenetrate>();
            return activity;
        }

        /// <summary>
        /// This activity moves the needle out of an object that has been penetrated.
        /// </summary>
        public Depenetrate Depenetrate(bool? WipeOff)
        {
            Depenetrate activity = Session.CreateActivity<Depenetrate>();
            activity["WipeOff"] = WipeOff;
            return activity;
        }

        /// <summary>
        /// This activity causes the coordinate system to move so that the currently mounted syringe is positioned
        /// above the specified target.
        /// </summary>
        public MoveToObject MoveToObject(IModuleReference Target)
        {
            MoveToObject activity = Session.CreateActivity<MoveToObject>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This activity causes the coordinate system to move so that the currently mounted syringe is positioned
        /// above the specified target.
        /// </summary>
        public MoveToObject MoveToObject(IModuleReference Target, int? Index, bool? CutFoil, bool? OpenCoverPlate, bool? UseTouchDown)
        {
            MoveToObject activity = Session.CreateActivity<MoveToObject>();
            // Passing null for the optional flags still writes the key. Only the short overload
            // leaves those keys unassigned.
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["CutFoil"] = CutFoil;
            activity["OpenCoverPlate"] = OpenCoverPlate;
            activity["UseTouchDown"] = UseTouchDown;
            return activity;
        }

        /// <summary>
        /// Aspirates a specific volume in the syringe.
        /// </summary>
        public AspirateSyringe AspirateSyringe(Quantity Volume)
        {
            AspirateSyringe activity = Session.CreateActivity<AspirateSyringe>();
            activity["Volume"] = Volume;
            return activity;
        }

        /// <summary>
        /// Aspirates a specific volume in the syringe.
        /// </summary>
        public AspirateSyringe AspirateSyringe(Quantity Volume, Quantity FlowRate, Quantity OverfillRate, Quantity PullupDelay)
        {
            AspirateSyringe activity = Session.CreateActivity<AspirateSyringe>();
            // The short overload sets only Volume. FlowRate, OverfillRate and PullupDelay stay as
            // created unless this overload is used.
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["OverfillRate"] = OverfillRate;
            activity["PullupDelay"] = PullupDelay;
            return activity;
        }

        /// <summary>
        /// Dispenses a specific volume from the syringe.
        /// </summary>
        public DispenseSyringe DispenseSyringe(Quantity Volume)
        {
            DispenseSyringe activity = Session.CreateActivity<DispenseSyringe>();
            activity["Volume"] = Volume;
            return activity;
        }

        /// <summary>
        /// Dispenses a specific volume from the syringe.
        /// </summary>
        public DispenseSyringe DispenseSyringe(Quantity Volume, Quantity FlowRate)
        {
            DispenseSyringe activity = Session.CreateActivity<DispenseSyringe>();
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            return activity;
        }

        /// <summary>
        /// Empties the needle.
        /// </summary>
        public EmptySyringe EmptySyringe()
        {
            EmptySyringe activity = Session.CreateActivity<EmptySyringe>();
            return activity;
        }

        /// <summary>
        /// Empties the needle.
        /// </summary>
        public EmptySyringe EmptySyringe(Quantity FlowRate)
        {
            EmptySyringe activity = Session.CreateActivity<EmptySyringe>();
            activity["FlowRate"] = FlowRate;
            return activity;
        }

        /// <summary>
        /// Sets the specified signal.
        /// </summary>
        public SetSignal SetSignal(IModuleReference Signal)
        {
            SetSignal activity = Session.CreateActivity<SetSignal>();
            activity["Signal"] = Signal;
            return activity;
        }

        /// <summary>
        /// Sets the specified signal.
        /// </summary>
        public SetSignal SetSignal(IModuleReference Signal, int? Mode)
        {
            SetSignal activity = Session.CreateActivity<SetSignal>();
            // Mode is an integer code passed through unchanged, and no range is checked here.
            activity["Signal"] = Signal;
            activity["Mode"] = Mode;
            return activity;
        }

        /// <summary>
        /// Reads the state of a specified signal.
        /// </summary>
        public GetSignalState GetSignalState(IModuleReference Signal)
        {
            GetSignalState activity = Session.CreateActivity<GetSignalState>();
            activity["Signal"] = Signal;
            return activity;
        }

        /// <summary>
        /// Waits for a synchronization signal.
        /// This activity causes the instrument to wait for a synchronization signal on the selected
        /// port on the synchronization interface bus.
        /// </summary>
        public WaitForSyncSignal WaitForSyncSignal(IModuleReference Signal)
        {
            WaitForSyncSignal activity = Session.CreateActivity<WaitForSyncSignal>();
            activity["Signal"] = Signal;
            return activity;
        }

        /// <summary>
        /// Causes the agitator to move.
        /// </summary>
        public SetAgitator SetAgitator(IModuleReference Agitator)
        {
            SetAgitator activity = Session.CreateActivity<SetAgitator>();
            activity["Agitator"] = Agitator;
            return activity;
        }

        /// <summary>
        /// Causes the agitator to move.
        /// </summary>
        public SetAgitator SetAgitator(Quantity Speed, IModuleReference Agitator, bool? State, Quantity OnTime, Quantity OffTime, int? Timer)
        {
            // Speed comes before Agitator in this overload, while the short overload takes only
            // Agitator. Callers moving from one overload to the other must reorder their
            // arguments.
            SetAgitator activity = Session.CreateActivity<SetAgitator>();
            // Any argument may be null; the value is assigned as given and no check is made in
            // this method.
            activity["Speed"] = Speed;
            activity["Agitator"] = Agitator;
            activity["State"] = State;
            activity["OnTime"] = OnTime;
            activity["OffTime"] = OffTime;
            activity["Timer"] = Timer;
            return activity;
        }

        /// <summary>
        /// Pauses the agitator.
        /// This is only useful if the agitator is currently running.
        /// </summary>
        public PauseAgitator PauseAgitator(IModuleReference Agitator)
        {
            PauseAgitator activity = Session.CreateActivity<PauseAgitator>();
            activity["Agitator"] = Agitator;
            return activity;
        }

        /// <summary>
        /// Resumes an agitator that has been paused by PauseAgitator.
        /// This is only useful if the agitator has been paused.
        /// </summary>
        public ResumeAgitator ResumeAgitator(IModuleReference Agitator)
        {
            ResumeAgitator activity = Session.CreateActivity<ResumeAgitator>();
            activity["Agitator"] = Agitator;
            return activity;
        }

        /// <summary>
        /// Causes the specified rotator to move.
        /// </summary>
        public SetRotator SetRotator(IModuleReference Target)
        {
            SetRotator activity = Session.CreateActivity<SetRotator>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Causes the specified rotator to move.
        /// </summary>
        public SetRotator SetRotator(IModuleReference Target, Quantity Speed, bool? State, Quantity OnTime, Quantity OffTime)
        {
            SetRotator activity = Session.CreateActivity<SetRotator>();
            activity["Target"] = Target;
            activity["Speed"] = Speed;
            activity["State"] = State;
            activity["OnTime"] = OnTime;
            activity["OffTime"] = OffTime;
            return activity;
        }

        /// <summary>
        /// Pauses the specified rotator.
        /// </summary>
        public PauseRotator PauseRotator(IModuleReference Target)
        {
            PauseRotator activity = Session.CreateActivity<PauseRotator>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Resumes a paused rotator.
        /// </summary>
        public ResumeRotator ResumeRotator(IModuleReference Target)
        {
            ResumeRotator activity = Session.CreateActivity<ResumeRotator>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Sets the temperature.
        /// </summary>
        public SetTemperature SetTemperature(IModuleReference Target, Quantity Temperature)
        {
            SetTemperature activity = Session.CreateActivity<SetTemperature>();
            activity["Target"] = Target;
            activity["Temperature"] = Temperature;
            return activity;
        }

        /// <summary>
        /// Sets the temperature.
        /// </summary>
        public SetTemperature SetTemperature(IModuleReference Target, Quantity Temperature, Quantity Tolerance, bool? MonitorTemperature, bool? Wait)
        {
            SetTemperature activity = Session.CreateActivity<SetTemperature>();
            activity["Target"] = Target;
            activity["Temperature"] = Temperature;
            activity["Tolerance"] = Tolerance;
            activity["MonitorTemperature"] = MonitorTemperature;
            activity["Wait"] = Wait;
            return activity;
        }

        /// <summary>
        /// Sets the standby temperature.
        /// </summary>
        public SetStandbyTemperature SetStandbyTemperature(IModuleReference Target)
        {
            SetStandbyTemperature activity = Session.CreateActivity<SetStandbyTemperature>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Sets the standby temperature.
        /// </summary>
        public SetStandbyTemperature SetStandbyTemperature(IModuleReference Target, Quantity StandbyTemperature, bool? CommitImmediately)
        {
            SetStandbyTemperature activity = Session.CreateActivity<SetStandbyTemperature>();
            activity["Target"] = Target;
            activity["StandbyTemperature"] = StandbyTemperature;
            activity["CommitImmediately"] = CommitImmediately;
            return activity;
        }

        /// <summary>
        /// Switches off the heater.
        /// </summary>
        public SwitchOffHeater SwitchOffHeater(IModuleReference Target)
        {
            SwitchOffHeater activity = Session.CreateActivity<SwitchOffHeater>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Checks that the current temperature is within the tolerance previously set using SetTemperature.
        /// </summary>
        public ValidateTemperatureControl ValidateTemperatureControl(IModuleReference Target)
        {
            ValidateTemperatureControl activity = Session.CreateActivity<ValidateTemperatureControl>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Reads the barcode from a specified target.
        /// </summary>
        public ReadBarcode ReadBarcode(IModuleReference Target)
        {
            ReadBarcode activity = Session.CreateActivity<ReadBarcode>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Reads the barcode from a specified target.
        /// </summary>
        public ReadBarcode ReadBarcode(IModuleReference Target, int? Index, int? Home, string ExpectedBarcode)
        {
            ReadBarcode activity = Session.CreateActivity<ReadBarcode>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Home"] = Home;
            activity["ExpectedBarcode"] = ExpectedBarcode;
            return activity;
        }

        /// <summary>
        /// Transports a vial given the vial retaining needle from source to destination.
        /// </summary>
        public TransportVial TransportVial(IModuleReference Source, IModuleReference Destination)
        {
            TransportVial activity = Session.CreateActivity<TransportVial>();
            activity["Source"] = Source;
            activity["Destination"] = Destination;
            return activity;
        }

        /// <summary>
        /// Transports a vial given the vial retaining needle from source to destination.
        /// </summary>
        public TransportVial TransportVial(IModuleReference Source, IModuleReference Destination, int? DestinationIndex, int? Home, bool? LeaveObject, bool? LeaveDrawerOpen, Quantity NeedleTransportPenetrationDepth)
        {
            TransportVial activity = Session.CreateActivity<TransportVial>();
            activity["Source"] = Source;
            activity["Destination"] = Destination;
            activity["DestinationIndex"] = DestinationIndex;
            activity["Home"] = Home;
            activity["LeaveObject"] = LeaveObject;
            activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
            activity["NeedleTransportPenetrationDepth"] = NeedleTransportPenetrationDepth;
            return activity;
        }

        /// <summary>
        /// Disposes a vial inside the vial chute.
        /// This activity first moves the tool needle to a position right above the vials drawer and then moves the
        /// vial downwards without letting it go.
        /// </summary>
        public DisposeVial DisposeVial(IModuleReference Source)
        {
            DisposeVial activity = Session.CreateActivity<DisposeVial>();
            activity["Source"] = Source;
            return activity;
        }

        /// <summary>
        /// Disposes a vial inside the vial chute.
        /// This activity first moves the tool needle to a position right above the vials drawer and then moves the
        /// vial downwards without letting it go.
        /// </summary>
        public DisposeVial DisposeVial(IModuleReference Source, Quantity NeedleTransportPenetrationDepth)
        {
            DisposeVial activity = Session.CreateActivity<DisposeVial>();
            activity["Source"] = Source;
            activity["NeedleTransportPenetrationDepth"] = NeedleTransportPenetrationDepth;
            return activity;
        }

        /// <summary>
        /// This activity causes the specified vial to be transported from it's current position back to its home
        /// position.
        /// </summary>
        public TransportVialHome TransportVialHome(IModuleReference Vial)
        {
            TransportVialHome activity = Session.CreateActivity<TransportVialHome>();
            activity["Vial"] = Vial;
            return activity;
        }

        /// <summary>
        /// This activity causes the specified vial to be transported from it's current position back to its home
        /// position.
        /// </summary>
        public TransportVialHome TransportVialHome(IModuleReference Vial, bool? LeaveObject, bool? LeaveDrawerOpen)
        {
            TransportVialHome activity = Session.CreateActivity<TransportVialHome>();
            activity["Vial"] = Vial;
            activity["LeaveObject"] = LeaveObject;
            activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
            return activity;
        }

        /// <summary>
        /// Starts the purge pump.
        /// </summary>
        public StartPurgeSyringe StartPurgeSyringe()
        {
            StartPurgeSyringe activity = Session.CreateActivity<StartPurgeSyringe>();
            return activity;
        }

        /// <summary>
        /// Starts the purge pump.
        /// </summary>
        public StartPurgeSyringe StartPurgeSyringe(int? Timer)
        {
            StartPurgeSyringe activity = Session.CreateActivity<StartPurgeSyringe>();
            activity["Timer"] = Timer;
            return activity;
        }

        /// <summary>
        /// Stops the purge pump.
        /// </summary>
        public StopPurgeSyringe StopPurgeSyringe()
        {
            StopPurgeSyringe activity = Session.CreateActivity<StopPurgeSyringe>();
            return activity;
        }

        /// <summary>
        /// Stops the purge pump.
        /// </summary>
        public StopPurgeSyringe StopPurgeSyringe(Quantity Volume)
        {
            StopPurgeSyringe activity = Session.CreateActivity<StopPurgeSyringe>();
            activity["Volume"] = Volume;
            return activity;
        }

        /// <summary>
        /// This activity causes the currently mounted syringe to be moved up until it is not penetrating the specified
        /// object anymore.
        /// </summary>
        public LeaveObject LeaveObject()
        {
            LeaveObject activity = Session.CreateActivity<LeaveObject>();
            return activity;
        }

        /// <summary>
        /// This activity causes the currently mounted syringe to be moved up until it is not penetrating the specified
        /// object anymore.
        /// </summary>
        public LeaveObject LeaveObject(Quantity StripDistance, bool? LeaveDrawerOpen, bool? WipeOff)
        {
            LeaveObject activity = Session.CreateActivity<LeaveObject>();
            activity["StripDistance"] = StripDistance;
            activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
            activity["WipeOff"] = WipeOff;
            return activity;
        }

        /// <summary>
        /// This activity causes the syringe to do a number of filling strokes.
        /// Note that this is not a feature of the Syringe Pump actor, but a microcommand that can be used instead of
        /// multiple Dispense and Aspirate commands.
        /// </summary>
        public FillingStrokes FillingStrokes()
        {
            // Volume, rates, delays and Count are all left as created by this overload.
            FillingStrokes activity = Session.CreateActivity<FillingStrokes>();
            return activity;
        }

        /// <summary>
        /// This activity causes the syringe to do a number of filling strokes.
        /// Note that this is not a feature of the Syringe Pump actor, but a microcommand that can be used instead of
        /// multiple Dispense and Aspirate commands.
        /// </summary>
        public FillingStrokes FillingStrokes(Quantity Volume, Quantity AspirateFlowRate, Quantity DispenseFlowRate, Quantity PullupDelay, Quantity DispenseDelay, int? Count)
        {
            FillingStrokes activity = Session.CreateActivity<FillingStrokes>();
            activity["Volume"] = Volume;
            activity["AspirateFlowRate"] = AspirateFlowRate;
            activity["DispenseFlowRate"] = DispenseFlowRate;
            activity["PullupDelay"] = PullupDelay;
            activity["DispenseDelay"] = DispenseDelay;
            // Count is written as given, including zero, negative or null; no range is checked
            // here.
            activity["Count"] = Count;
            return activity;
        }

        /// <summary>
        /// This activity moves the bottom-sense oriented needle to the specified object and waits until the needle
        /// detects a liquid level there, or the specified height from bottom has been reached.
        /// </summary>
        public PenetrateWithBottomSense PenetrateWithBottomSense(IModuleReference Target)
        {
            PenetrateWithBottomSense activity = Session.CreateActivity<PenetrateWithBottomSense>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This activity moves the bottom-sense oriented needle to the specified object and waits until the needle
        /// detects a liquid level there, or the specified height from bottom has been reached.
        /// </summary>
        public PenetrateWithBottomSense PenetrateWithBottomSense(IModuleReference Target, int? Index, Quantity HeightFromBottom, Quantity Speed, Quantity SearchDistance)
        {
            PenetrateWithBottomSense activity = Session.CreateActivity<PenetrateWithBottomSense>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["HeightFromBottom"] = HeightFromBottom;
            activity["Speed"] = Speed;
            activity["SearchDistance"] = SearchDistance;
            return activity;
        }

        /// <summary>
        /// Penetration with constant ForceFeedback values.
        /// </summary>
        public PenetrateWithConstForce PenetrateWithConstForce(IModuleReference Target)
        {
            PenetrateWithConstForce activity = Session.CreateActivity<PenetrateWithConstForce>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Penetration with constant ForceFeedback values.
        /// </summary>
        public PenetrateWithConstForce PenetrateWithConstForce(IModuleReference Target, int? Index)
        {
            PenetrateWithConstForce activity = Session.CreateActivity<PenetrateWithConstForce>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            return activity;
        }

        /// <summary>
        /// This activity starts an SPME extraction process, whereby the SPME fiber is lowered into a sample headspace.
        /// </summary>
        public StartSpmeAdsorb StartSpmeAdsorb(IModuleReference Target)
        {
            StartSpmeAdsorb activity = Session.CreateActivity<StartSpmeAdsorb>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This activity starts an SPME extraction process, whereby the SPME fiber is lowered into a sample headspace.
        /// </summary>
        public StartSpmeAdsorb StartSpmeAdsorb(IModuleReference Target, int? Index, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth, bool? DoAgitation)
        {
            StartSpmeAdsorb activity = Session.CreateActivity<StartSpmeAdsorb>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["FiberPenetrationDepth"] = FiberPenetrationDepth;
            activity["DoAgitation"] = DoAgitation;
            return activity;
        }

        /// <summary>
        /// This activity completes an SPME adsorb cycle.
        /// This activity causes the arm to move to the home position and pauses the carousel by calling
        /// PauseStirrer/Agitator, if requested.
        /// </summary>
        public StopSpmeAdsorb StopSpmeAdsorb()
        {
            StopSpmeAdsorb activity = Session.CreateActivity<StopSpmeAdsorb>();
            return activity;
        }

        /// <summary>
        /// This activity completes an SPME desorb cycle.
        /// This activity causes the arm to move to the home position.
        /// </summary>
        public StopSpmeDesorb StopSpmeDesorb()
        {
            StopSpmeDesorb activity = Session.CreateActivity<StopSpmeDesorb>();
            return activity;
        }

        /// <summary>
        /// This activity completes an SPME inject cycle.
        /// This activity causes the arm to move to the home position.
        /// </summary>
        public StopSpmeInject StopSpmeInject()
        {
            StopSpmeInject activity = Session.CreateActivity<StopSpmeInject>();
            return activity;
        }

        /// <summary>
        /// This micro-command releases the specified pressure and moves the devices back to their home position.
        /// </summary>
        public ResetAfterSample ResetAfterSample()
        {
            ResetAfterSample activity = Session.CreateActivity<ResetAfterSample>();
            return activity;
        }

        /// <summary>
        /// This activity applies, or "pressurizes," a sample container by penetrating a sample vial and then using the
        /// instrument's pump to aspirate the gases from the headspace of a vial, causing ambient air to enter.
        /// </summary>
        public ApplyPressure ApplyPressure(IModuleReference Target, Quantity PenetrationDepth)
        {
            ApplyPressure activity = Session.CreateActivity<ApplyPressure>();
            activity["Target"] = Target;
            activity["PenetrationDepth"] = PenetrationDepth;
            return activity;
        }

        /// <summary>
        /// This activity applies, or "pressurizes," a sample container by penetrating a sample vial and then using the
        /// instrument's pump to aspirate the gases from the headspace of a vial, causing ambient air to enter.
        /// </summary>
        public ApplyPressure ApplyPressure(IModuleReference Target, Quantity PressurizeTime, Quantity PenetrationDepth, Quantity PenetrationSpeed, bool? LeaveObject)
        {
            ApplyPressure activity = Session.CreateActivity<ApplyPressure>();
            activity["Target"] = Target;
            activity["PressurizeTime"] = PressurizeTime;
            activity["PenetrationDepth"] = PenetrationDepth;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["LeaveObject"] = LeaveObject;
            return activity;
        }

        /// <summary>
        /// This activity lowers the needle guide to center position.
        /// </summary>
        public LowerNeedleGuide LowerNeedleGuide()
        {
            LowerNeedleGuide activity = Session.CreateActivity<LowerNeedleGuide>();
            return activity;
        }

        /// <summary>
        /// Retracts the needle guide up.
        /// </summary>
        public RetractNeedleGuide RetractNeedleGuide()
        {
            RetractNeedleGuide activity = Session.CreateActivity<RetractNeedleGuide>();
            return activity;
        }

        /// <summary>
        /// Retracts the needle guide up.
        /// </summary>
        public RetractNeedleGuide RetractNeedleGuide(Quantity Distance)
        {
            RetractNeedleGuide activity = Session.CreateActivity<RetractNeedleGuide>();
            activity["Distance"] = Distance;
            return activity;
        }

        /// <summary>
        /// This activity causes the designated SPME fiber to be cleaned.
        /// </summary>
        public PurgeVial PurgeVial(IModuleReference Target)
        {
            PurgeVial activity = Session.CreateActivity<PurgeVial>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This activity causes the designated SPME fiber to be cleaned.
        /// </summary>
        public PurgeVial PurgeVial(IModuleReference Target, Quantity PurgeTime, Quantity PenetrationDepth)
        {
            PurgeVial activity = Session.CreateActivity<PurgeVial>();
            activity["Target"] = Target;
            activity["PurgeTime"] = PurgeTime;
            activity["PenetrationDepth"] = PenetrationDepth;
            return activity;
        }

        /// <summary>
        /// This activity will fill the syringe with the specified volume prior to injection.
        /// </summary>
        public PreFillSyringe PreFillSyringe(Quantity Volume)
        {
            PreFillSyringe activity = Session.CreateActivity<PreFillSyringe>();
            activity["Volume"] = Volume;
            return activity;
        }

        /// <summary>
        /// This activity causes the specified signal to be turn on and when it becomes active.
        /// The instrument actor will queue SetScheduledSignal behind the MicroCommand currently executing and will
        /// return "true" allowing firmware to continue running the current command.
        /// </summary>
        public SetScheduledSignal SetScheduledSignal(IModuleReference Signal, Quantity Time)
        {
            SetScheduledSignal activity = Session.CreateActivity<SetScheduledSignal>();
            activity["Signal"] = Signal;
            activity["Time"] = Time;
            return activity;
        }

        /// <summary>
        /// This micro-command causes the coordinate system to move so that the needle tool is positioned above the
        /// specified device and optionally modifies the X-, Y- and Z- values relative to the given reference point.
        /// </summary>
        public MoveToPosition MoveToPosition(IModuleReference ReferencePoint)
        {
            MoveToPosition activity = Session.CreateActivity<MoveToPosition>();
            activity["ReferencePoint"] = ReferencePoint;
            return activity;
        }

        /// <summary>
        /// This micro-command causes the coordinate system to move so that the needle tool is positioned above the
        /// specified device and optionally modifies the X-, Y- and Z- values relative to the given reference point.
        /// </summary>
        public MoveToPosition MoveToPosition(IModuleReference ReferencePoint, Quantity MovementX, Quantity MovementY, Quantity MovementZ, Quantity SearchDistance, Quantity AccelerationFactor, bool? UseTouchDown, bool? ForceDirectMovement)
        {
            MoveToPosition activity = Session.CreateActivity<MoveToPosition>();
            activity["ReferencePoint"] = ReferencePoint;
            activity["MovementX"] = MovementX;
            activity["MovementY"] = MovementY;
            activity["MovementZ"] = MovementZ;
            activity["SearchDistance"] = SearchDistance;
            activity["AccelerationFactor"] = AccelerationFactor;
            activity["UseTouchDown"] = UseTouchDown;
            activity["ForceDirectMovement"] = ForceDirectMovement;
            return activity;
        }

        /// <summary>
        /// This micro-command moves the tool needle by the specified values for X, Y and Z relative to the given
        /// reference point.
        /// </summary>
        public MoveRelative MoveRelative()
        {
            // This overload sets no ReferencePoint and no movement values, unlike the long
            // overload.
            MoveRelative activity = Session.CreateActivity<MoveRelative>();
            return activity;
        }

        /// <summary>
        /// This micro-command moves the tool needle by the specified values for X, Y and Z relative to the given
        /// reference point.
        /// </summary>
        public MoveRelative MoveRelative(IModuleReference ReferencePoint, Quantity MovementX, Quantity MovementY, Quantity MovementZ, Quantity AccelerationFactor, int? DrfOption, bool? ForceDirectMovement)
        {
            MoveRelative activity = Session.CreateActivity<MoveRelative>();
            // ReferencePoint and each movement axis are written independently, so a null axis is
            // still assigned as null.
            activity["ReferencePoint"] = ReferencePoint;
            activity["MovementX"] = MovementX;
            activity["MovementY"] = MovementY;
            activity["MovementZ"] = MovementZ;
            activity["AccelerationFactor"] = AccelerationFactor;
            // DrfOption is an integer code passed through unchanged.
            activity["DrfOption"] = DrfOption;
            activity["ForceDirectMovement"] = ForceDirectMovement;
            return activity;
        }

        /// <summary>
        /// This activity causes the specified axis to move in the specified direction until either the torque
        /// compensation current limit has been reached or the axis has travelled the distance.
        /// </summary>
        public MoveTorqueMode MoveTorqueMode(int? Axis, Quantity Distance)
        {
            MoveTorqueMode activity = Session.CreateActivity<MoveTorqueMode>();
            // Axis is a plain integer selector, while Distance carries a unit as a Quantity.
            activity["Axis"] = Axis;
            activity["Distance"] = Distance;
            return activity;
        }

        /// <summary>
        /// This activity causes the specified axis to move in the specified direction until either the torque
        /// compensation current limit has been reached or the axis has travelled the distance.
        /// </summary>
        public MoveTorqueMode MoveTorqueMode(int? Axis, Quantity Distance, Quantity TorqueCurrent, Quantity Speed)
        {
            MoveTorqueMode activity = Session.CreateActivity<MoveTorqueMode>();
            activity["Axis"] = Axis;
            activity["Distance"] = Distance;
            activity["TorqueCurrent"] = TorqueCurrent;
            activity["Speed"] = Speed;
            return activity;
        }

        /// <summary>
        /// This micro-command controls movement of the needle guide.
        /// </summary>
        public MoveNeedleGuide MoveNeedleGuide(Quantity Movement)
        {
            MoveNeedleGuide activity = Session.CreateActivity<MoveNeedleGuide>();
            activity["Movement"] = Movement;
            return activity;
        }

        /// <summary>
        /// This micro-command controls movement of the needle guide.
        /// </summary>
        public MoveNeedleGuide MoveNeedleGuide(Quantity Movement, Quantity AccelerationFactor, bool? IsRelativeMovement)
        {
            MoveNeedleGuide activity = Session.CreateActivity<MoveNeedleGuide>();
            activity["Movement"] = Movement;
            activity["AccelerationFactor"] = AccelerationFactor;
            activity["IsRelativeMovement"] = IsRelativeMovement;
            return activity;
        }

        /// <summary>
        /// This micro-command controls movement of the Syringe plunger and returns true if the destination is reached.
        /// </summary>
        public MovePlunger MovePlunger(Quantity Movement)
        {
            MovePlunger activity = Session.CreateActivity<MovePlunger>();
            activity["Movement"] = Movement;
            return activity;
        }

        /// <summary>
        /// This micro-command controls movement of the Syringe plunger and returns true if the destination is reached.
        /// </summary>
        public MovePlunger MovePlunger(Quantity Movement, Quantity Speed, bool? IsRelativeMovement)
        {
            MovePlunger activity = Session.CreateActivity<MovePlunger>();
            activity["Movement"] = Movement;
            activity["Speed"] = Speed;
            activity["IsRelativeMovement"] = IsRelativeMovement;
            return activity;
        }

        /// <summary>
        /// This activity lowers the syringe into the target.
        /// </summary>
        public PushObject PushObject(IModuleReference Target)
        {
            PushObject activity = Session.CreateActivity<PushObject>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This activity lowers the syringe into the target.
        /// </summary>
        public PushObject PushObject(IModuleReference Target, int? Index, Quantity Force, Quantity SearchDistance)
        {
            PushObject activity = Session.CreateActivity<PushObject>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Force"] = Force;
            activity["SearchDistance"] = SearchDistance;
            return activity;
        }

        /// <summary>
        /// This activity closes or opens the current GLS liner.
        /// </summary>
        public GLSSetLinerState GLSSetLinerState(IModuleReference Target)
        {
            GLSSetLinerState activity = Session.CreateActivity<GLSSetLinerState>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This activity closes or opens the current GLS liner.
        /// </summary>
        public GLSSetLinerState GLSSetLinerState(IModuleReference Target, bool? Capped)
        {
            GLSSetLinerState activity = Session.CreateActivity<GLSSetLinerState>();
            activity["Target"] = Target;
            activity["Capped"] = Capped;
            return activity;
        }

        /// <summary>
        /// This activity checks if the current GLS liner is capped.
        /// </summary>
        public GLSIsLinerCapped GLSIsLinerCapped(IModuleReference Target)
        {
            GLSIsLinerCapped activity = Session.CreateActivity<GLSIsLinerCapped>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This activity starts the pump at the specified flow rate.
        /// </summary>
        public SetPump SetPump(IModuleReference Target, Quantity FlowRate)
        {
            SetPump activity = Session.CreateActivity<SetPump>();
            activity["Target"] = Target;
            activity["FlowRate"] = FlowRate;
            return activity;
        }

        /// <summary>
        /// This activity starts the pump at the specified flow rate.
        /// </summary>
        public SetPump SetPump(IModuleReference Target, int? PumpIndex, Quantity FlowRate, bool? State)
        {
            SetPump activity = Session.CreateActivity<SetPump>();
            activity["Target"] = Target;
            activity["PumpIndex"] = PumpIndex;
            activity["FlowRate"] = FlowRate;
            activity["State"] = State;
            return activity;
        }

        /// <summary>
        /// This activity performs a vortex against the current vial.
        /// The function blocks and returns after completion.
        /// </summary>
        public VortexVial VortexVial(IModuleReference Source, IModuleReference VortexMixer)
        {
            VortexVial activity = Session.CreateActivity<VortexVial>();
            activity["Source"] = Source;
            activity["VortexMixer"] = VortexMixer;
            return activity;
        }

        /// <summary>
        /// This activity performs a vortex against the current vial.
        /// The function blocks and returns after completion.
        /// </summary>
        public VortexVial VortexVial(IModuleReference Source, Quantity VortexMixerSpeed, IModuleReference VortexMixer, Quantity Time, bool? LeaveDrawerOpen)
        {
            VortexVial activity = Session.CreateActivity<VortexVial>();
            activity["Source"] = Source;
            activity["VortexMixerSpeed"] = VortexMixerSpeed;
            activity["VortexMixer"] = VortexMixer;
            activity["Time"] = Time;
            activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
            return activity;
        }

        /// <summary>
        /// Picks a tool.
        /// </summary>
        public PickTool PickTool(IModuleReference Slot)
        {
            PickTool activity = Session.CreateActivity<PickTool>();
            activity["Slot"] = Slot;
            return activity;
        }

        /// <summary>
        /// Parks the tool.
        /// </summary>
        public ParkTool ParkTool()
        {
            // No Slot is written by this overload.
            ParkTool activity = Session.CreateActivity<ParkTool>();
            return activity;
        }

        /// <summary>
        /// Parks the tool.
        /// </summary>
        public ParkTool ParkTool(IModuleReference Slot, bool? Safe, bool? Shutdown)
        {
            ParkTool activity = Session.CreateActivity<ParkTool>();
            // Slot, Safe and Shutdown are each written even when null.
            activity["Slot"] = Slot;
            activity["Safe"] = Safe;
            activity["Shutdown"] = Shutdown;
            return activity;
        }

        /// <summary>
        /// Changes the tool.
        /// </summary>
        public ChangeTool ChangeTool()
        {
            // No Tool is written by this overload.
            ChangeTool activity = Session.CreateActivity<ChangeTool>();
            return activity;
        }

        /// <summary>
        /// Changes the tool.
        /// </summary>
        public ChangeTool ChangeTool(IModuleReference Tool)
        {
            ChangeTool activity = Session.CreateActivity<ChangeTool>();
            activity["Tool"] = Tool;
            return activity;
        }

        /// <summary>
        /// This activity causes the specified GC injector to inject a sample into a GC injector port and move the
        /// injector drawer back into an open or closed position.
        /// </summary>
        public InjectSampleGC InjectSampleGC(IModuleReference Injector)
        {
            InjectSampleGC activity = Session.CreateActivity<InjectSampleGC>();
            activity["Injector"] = Injector;
            return activity;
        }

        /// <summary>
        /// This activity causes the specified GC injector to inject a sample into a GC injector port and move the
        /// injector drawer back into an open or closed position.
        /// </summary>
        public InjectSampleGC InjectSampleGC(IModuleReference Injector, IModuleReference InjectedSignal, Quantity PenetrationDepth, Quantity PenetrationSpeed, Quantity Volume, Quantity FlowRate, Quantity PreDelay, Quantity PostDelay, Quantity WaitTime, Quantity TimerTolerance, int? Timer, int? WaitTimer, int? InjectedSignalMode)
        {
            InjectSampleGC activity = Session.CreateActivity<InjectSampleGC>();
            // Thirteen settings are written in a fixed list. Adding a parameter to the signature
            // without a matching line here means it is never sent.
            activity["Injector"] = Injector;
            activity["InjectedSignal"] = InjectedSignal;
            activity["PenetrationDepth"] = PenetrationDepth;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["PreDelay"] = PreDelay;
            activity["PostDelay"] = PostDelay;
            activity["WaitTime"] = WaitTime;
            activity["TimerTolerance"] = TimerTolerance;
            // Timer and WaitTimer are both int? and sit next to each other, so positional callers
            // can swap them without a compile error.
            activity["Timer"] = Timer;
            activity["WaitTimer"] = WaitTimer;
            activity["InjectedSignalMode"] = InjectedSignalMode;
            return activity;
        }

        /// <summary>
        /// This activity causes the specified LC injector to inject a sample.
        /// </summary>
        public InjectSampleLC InjectSampleLC(IModuleReference Target)
        {
            InjectSampleLC activity = Session.CreateActivity<InjectSampleLC>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This activity causes the specified LC injector to inject a sample.
        /// </summary>
        public InjectSampleLC InjectSampleLC(IModuleReference Target, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2, Quantity Volume, Quantity FlowRate, Quantity PreDelay, Quantity PostDelay)
        {
            InjectSampleLC activity = Session.CreateActivity<InjectSampleLC>();
            activity["Target"] = Target;
            // The two injected signals are separate keys, and either one may be null.
            activity["InjectedSignal1"] = InjectedSignal1;
            activity["InjectedSignal2"] = InjectedSignal2;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["PreDelay"] = PreDelay;
            activity["PostDelay"] = PostDelay;
            return activity;
        }

        /// <summary>
        /// Gets the value of an analog signal.
        /// </summary>
        public GetAnalogSignalValue GetAnalogSignalValue(IModuleReference Signal)
        {
            GetAnalogSignalValue activity = Session.CreateActivity<GetAnalogSignalValue>();
            activity["Signal"] = Signal;
            return activity;
        }

        /// <summary>
        /// Gets the ADC value of an analog signal.
        /// </summary>
        public GetAnalogSignalADCValue GetAnalogSignalADCValue(IModuleReference Signal)
        {
            GetAnalogSignalADCValue activity = Session.CreateActivity<GetAnalogSignalADCValue>();
            activity["Signal"] = Signal;
            return activity;
        }

        /// <summary>
        /// Sets a vortex mixer.
        /// </summary>
        public SetVortexMixer SetVortexMixer(IModuleReference VortexMixer)
        {
            SetVortexMixer activity = Session.CreateActivity<SetVortexMixer>();
            activity["VortexMixer"] = VortexMixer;
            return activity;
        }

        /// <summary>
        /// Sets a vortex mixer.
        /// </summary>
        public SetVortexMixer SetVortexMixer(Quantity Speed, IModuleReference VortexMixer, bool? State)
        {
            // As in SetAgitator, Speed precedes the device reference in this overload. SetStirrer
            // and SetRotator put the device first instead.
            SetVortexMixer activity = Session.CreateActivity<SetVortexMixer>();
            activity["Speed"] = Speed;
            activity["VortexMixer"] = VortexMixer;
            activity["State"] = State;
            return activity;
        }

        /// <summary>
        /// Causes the stirrer to move.
        /// </summary>
        public SetStirrer SetStirrer(IModuleReference Stirrer)
        {
            SetStirrer activity = Session.CreateActivity<SetStirrer>();
            activity["Stirrer"] = Stirrer;
            return activity;
        }

        /// <summary>
        /// Causes the stirrer to move.
        /// </summary>
        public SetStirrer SetStirrer(IModuleReference Stirrer, Quantity Speed, bool? State, Quantity OnTime, Quantity OffTime)
        {
            SetStirrer activity = Session.CreateActivity<SetStirrer>();
            activity["Stirrer"] = Stirrer;
            activity["Speed"] = Speed;
            activity["State"] = State;
            activity["OnTime"] = OnTime;
            activity["OffTime"] = OffTime;
            return activity;
        }

        /// <summary>
        /// Pauses the stirrer.
        /// </summary>
        public PauseStirrer PauseStirrer(IModuleReference Stirrer)
        {
            PauseStirrer activity = Session.CreateActivity<PauseStirrer>();
            activity["Stirrer"] = Stirrer;
            return activity;
        }

        /// <summary>
        /// Resumes a paused stirrer.
        /// </summary>
        public ResumeStirrer ResumeStirrer(IModuleReference Stirrer)
        {
            ResumeStirrer activity = Session.CreateActivity<ResumeStirrer>();
            activity["Stirrer"] = Stirrer;
            return activity;
        }

        /// <summary>
        /// This activity performs a fast inject into the specified GC inlet.
        /// </summary>
        public FastInjectSampleGC FastInjectSampleGC(IModuleReference Injector)
        {
            FastInjectSampleGC activity = Session.CreateActivity<FastInjectSampleGC>();
            activity["Injector"] = Injector;
            return activity;
        }

        /// <summary>
        /// This activity performs a fast inject into the specified GC inlet.
        /// </summary>
        public FastInjectSampleGC FastInjectSampleGC(IModuleReference Injector, IModuleReference InjectedSignal, Quantity WaitTime, Quantity TimerTolerance, int? WaitTimer, int? Timer, Quantity PenetrationDepth, Quantity Volume, Quantity AccelerationDistance, Quantity PenetrateOverlapDistance, Quantity DepenetrateOverlapDistance, Quantity PlungerRetractDelay, Quantity DepenetrationDelay)
        {
            // The order here is WaitTimer then Timer, the reverse of InjectSampleGC's Timer then
            // WaitTimer. Both are int?, so swapping them in a positional call still compiles and
            // silently exchanges the two timers.
            FastInjectSampleGC activity = Session.CreateActivity<FastInjectSampleGC>();
            activity["Injector"] = Injector;
            activity["InjectedSignal"] = InjectedSignal;
            activity["WaitTime"] = WaitTime;
            activity["TimerTolerance"] = TimerTolerance;
            activity["WaitTimer"] = WaitTimer;
            activity["Timer"] = Timer;
            activity["PenetrationDepth"] = PenetrationDepth;
            activity["Volume"] = Volume;
            activity["AccelerationDistance"] = AccelerationDistance;
            activity["PenetrateOverlapDistance"] = PenetrateOverlapDistance;
            activity["DepenetrateOverlapDistance"] = DepenetrateOverlapDistance;
            activity["PlungerRetractDelay"] = PlungerRetractDelay;
            activity["DepenetrationDelay"] = DepenetrationDelay;
            return activity;
        }

        /// <summary>
        /// This micro-command causes the specified gas valve to move to the specified position.
        /// </summary>
        public SwitchGasValve SwitchGasValve(IModuleReference Target, int? Position)
        {
            // The gas valve position is an integer index.
            SwitchGasValve activity = Session.CreateActivity<SwitchGasValve>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// This activity starts an SPME desorb cycle.
        /// This activity causes the arm to move back into the specified actor's injection port.
        /// </summary>
        public StartSpmeDesorb StartSpmeDesorb(IModuleReference Target)
        {
            StartSpmeDesorb activity = Session.CreateActivity<StartSpmeDesorb>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This activity starts an SPME desorb cycle.
        /// This activity causes the arm to move back into the specified actor's injection port.
        /// </summary>
        public StartSpmeDesorb StartSpmeDesorb(IModuleReference Target, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth)
        {
            StartSpmeDesorb activity = Session.CreateActivity<StartSpmeDesorb>();
            activity["Target"] = Target;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["FiberPenetrationDepth"] = FiberPenetrationDepth;
            return activity;
        }

        /// <summary>
        /// This activity starts an SPME inject cycle.
        /// This activity causes the arm to move back into the specified actor's injection port, and optionally causes
        /// the injected signal to become true when the sample enters the injection port.
        /// </summary>
        public StartSpmeInject StartSpmeInject(IModuleReference Target)
        {
            StartSpmeInject activity = Session.CreateActivity<StartSpmeInject>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This activity starts an SPME inject cycle.
        /// This activity causes the arm to move back into the specified actor's injection port, and optionally causes
        /// the injected signal to become true when the sample enters the injection port.
        /// </summary>
        public StartSpmeInject StartSpmeInject(IModuleReference Target, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth, IModuleReference InjectedSignal, int? InjectedSignalMode)
        {
            StartSpmeInject activity = Session.CreateActivity<StartSpmeInject>();
            activity["Target"] = Target;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["FiberPenetrationDepth"] = FiberPenetrationDepth;
            activity["InjectedSignal"] = InjectedSignal;
            activity["InjectedSignalMode"] = InjectedSignalMode;
            return activity;
        }

        /// <summary>
        /// This micro-command is used by quantitative analysis to close rack drawers outside of the
        /// specified stack.
        /// </summary>
        public CloseOpenDrawers CloseOpenDrawers(IModuleReference Stack)
        {
            CloseOpenDrawers activity = Session.CreateActivity<CloseOpenDrawers>();
            activity["Stack"] = Stack;
            return activity;
        }

        /// <summary>
        /// This activity picks the specified robotic tool adapter.
        /// </summary>
        public PickToolAdapter PickToolAdapter(IModuleReference ToolAdapter)
        {
            PickToolAdapter activity = Session.CreateActivity<PickToolAdapter>();
            activity["ToolAdapter"] = ToolAdapter;
            return activity;
        }

        /// <summary>
        /// Parks the current robotic tool adapter.
        /// </summary>
        public ParkToolAdapter ParkToolAdapter()
        {
            ParkToolAdapter activity = Session.CreateActivity<ParkToolAdapter>();
            return activity;
        }

        /// <summary>
        /// This activity causes the coordinate system to move back to the home position and release the specified
        /// pressure.
        /// </summary>
        public ReleasePressure ReleasePressure(IModuleReference Target)
        {
            ReleasePressure activity = Session.CreateActivity<ReleasePressure>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This activity causes the coordinate system to move back to the home position and release the specified
        /// pressure.
        /// </summary>
        public ReleasePressure ReleasePressure(IModuleReference Target, Quantity ReleaseTime)
        {
            ReleasePressure activity = Session.CreateActivity<ReleasePressure>();
            activity["Target"] = Target;
            activity["ReleaseTime"] = ReleaseTime;
            return activity;
        }

        /// <summary>
        /// This activity moves a multi-port valves drive to a position.
        /// </summary>
        public MoveValveDrive MoveValveDrive(IModuleReference Target, Quantity Position)
        {
            MoveValveDrive activity = Session.CreateActivity<MoveValveDrive>();
            // Position is a Quantity here, whereas the other valve moves in this class take an
            // int? position.
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// This activity moves a multi-port valves drive to a position.
        /// </summary>
        public MoveValveDrive MoveValveDrive(IModuleReference Target, Quantity Position, Quantity Velocity)
        {
            MoveValveDrive activity = Session.CreateActivity<MoveValveDrive>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["Velocity"] = Velocity;
            return activity;
        }

        /// <summary>
        /// This activity causes the injector valve to move to the specified absolute position.
        /// </summary>
        public MoveInjectorValve MoveInjectorValve(IModuleReference Target, int? Position)
        {
            MoveInjectorValve activity = Session.CreateActivity<MoveInjectorValve>();
            // This is an absolute integer position. The two-position and selector valves below
            // also use integers.
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// This activity causes the injector valve to move to the specified absolute position.
        /// </summary>
        public MoveInjectorValve MoveInjectorValve(IModuleReference Target, int? Position, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2)
        {
            MoveInjectorValve activity = Session.CreateActivity<MoveInjectorValve>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["InjectedSignal1"] = InjectedSignal1;
            activity["InjectedSignal2"] = InjectedSignal2;
            return activity;
        }

        /// <summary>
        /// This activity moves a two-position multi-port valve drive to a position.
        /// </summary>
        public MoveTwoPositionNPortValve MoveTwoPositionNPortValve(IModuleReference Target, int? Position)
        {
            MoveTwoPositionNPortValve activity = Session.CreateActivity<MoveTwoPositionNPortValve>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// This activity moves a two-position multi-port valve drive to a position.
        /// </summary>
        public MoveTwoPositionNPortValve MoveTwoPositionNPortValve(IModuleReference Target, int? Position, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2)
        {
            MoveTwoPositionNPortValve activity = Session.CreateActivity<MoveTwoPositionNPortValve>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["InjectedSignal1"] = InjectedSignal1;
            activity["InjectedSignal2"] = InjectedSignal2;
            return activity;
        }

        /// <summary>
        /// This activity moves a Seven-position valve drive to a position.
        /// </summary>
        public MoveSelectorValve MoveSelectorValve(IModuleReference Target, int? DestinationPort)
        {
            // The selector valve uses the key DestinationPort, not Position.
            MoveSelectorValve activity = Session.CreateActivity<MoveSelectorValve>();
            activity["Target"] = Target;
            activity["DestinationPort"] = DestinationPort;
            return activity;
        }

        /// <summary>
        /// This activity cleans the syringe.
        /// </summary>
        public CleanSyringe CleanSyringe(IModuleReference WashSource)
        {
            CleanSyringe activity = Session.CreateActivity<CleanSyringe>();
            activity["WashSource"] = WashSource;
            return activity;
        }

        /// <summary>
        /// This activity cleans the syringe.
        /// </summary>
        public CleanSyringe CleanSyringe(IModuleReference WashSource, int? WashIndex, Quantity WashPenetrationDepth, Quantity AspirateFlowRate, Quantity PullupDelay, IModuleReference WasteTarget, int? WasteIndex, Quantity WastePenetrationDepth, Quantity DispenseFlowRate, Quantity WashVolume, Quantity WashAirGapVolume, int? Cycles)
        {
            CleanSyringe activity = Session.CreateActivity<CleanSyringe>();
            // Twelve settings are written; the short overload sets only WashSource.
            activity["WashSource"] = WashSource;
            activity["WashIndex"] = WashIndex;
            activity["WashPenetrationDepth"] = WashPenetrationDepth;
            activity["AspirateFlowRate"] = AspirateFlowRate;
            activity["PullupDelay"] = PullupDelay;
            activity["WasteTarget"] = WasteTarget;
            activity["WasteIndex"] = WasteIndex;
            activity["WastePenetrationDepth"] = WastePenetrationDepth;
            activity["DispenseFlowRate"] = DispenseFlowRate;
            activity["WashVolume"] = WashVolume;
            activity["WashAirGapVolume"] = WashAirGapVolume;
            // Cycles is written as given, with no range check here.
            activity["Cycles"] = Cycles;
            return activity;
        }

        /// <summary>
        /// This activity cleans the injector.
        /// </summary>
        public CleanInjector CleanInjector(IModuleReference Target, IModuleReference WashSource)
        {
            CleanInjector activity = Session.CreateActivity<CleanInjector>();
            activity["Target"] = Target;
            activity["WashSource"] = WashSource;
            return activity;
        }

        /// <summary>
        /// This activity cleans the injector.
        /// </summary>
        public CleanInjector CleanInjector(IModuleReference Target, IModuleReference WashSource, Quantity WashVolume, Quantity NeedleGap, Quantity DispenseFlowRate, Quantity DispensePullupDelay, Quantity WashPenetrationDepth, Quantity AspirateFlowRate, Quantity AspiratePullupDelay, int? WashIndex, bool? LeaveObjectAfterClean)
        {
            CleanInjector activity = Session.CreateActivity<CleanInjector>();
            // LeaveObjectAfterClean and the other options are written even when null.
            activity["Target"] = Target;
            activity["WashSource"] = WashSource;
            activity["WashVolume"] = WashVolume;
            activity["NeedleGap"] = NeedleGap;
            activity["DispenseFlowRate"] = DispenseFlowRate;
            activity["DispensePullupDelay"] = DispensePullupDelay;
            activity["WashPenetrationDepth"] = WashPenetrationDepth;
            activity["AspirateFlowRate"] = AspirateFlowRate;
            activity["AspiratePullupDelay"] = AspiratePullupDelay;
            activity["WashIndex"] = WashIndex;
            activity["LeaveObjectAfterClean"] = LeaveObjectAfterClean;
            return activity;
        }

        /// <summary>
        /// This micro-command rinses the GLS liner with the current inject volume.
        /// </summary>
        public RinseWashLiner RinseWashLiner(IModuleReference Target)
        {
            RinseWashLiner activity = Session.CreateActivity<RinseWashLiner>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// This micro-command rinses the GLS liner with the current inject volume.
        /// </summary>
        public RinseWashLiner RinseWashLiner(IModuleReference Target, int? Cycles)
        {
            RinseWashLiner activity = Session.CreateActivity<RinseWashLiner>();
            activity["Target"] = Target;
            activity["Cycles"] = Cycles;
            return activity;
        }

        /// <summary>
        /// This activity moves the GLS syringe to the specified position.
        /// </summary>
        public SetLcToolPosition SetLcToolPosition(IModuleReference Target, int? WashSource, int? LcPosition)
        {
            SetLcToolPosition activity = Session.CreateActivity<SetLcToolPosition>();
            activity["Target"] = Target;
            // WashSource is an int? here, unlike CleanSyringe and CleanInjector where it is a
            // module reference. Values cannot be shared between them.
            activity["WashSource"] = WashSource;
            activity["LcPosition"] = LcPosition;
            return activity;
        }

        /// <summary>
        /// This activity zeros the pressure sensor and starts the bubble detection task.
        /// </summary>
        public StartBubbleDetector StartBubbleDetector(IModuleReference Target)
        {
            // Only Target is written; there are no other settings for this activity in this class.
            StartBubbleDetector activity = Session.CreateActivity<StartBubbleDetector>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Stops bubble detection process.
        /// </summary>
        public StopBubbleDetector StopBubbleDetector(IModuleReference Target, int? NumberOfExcpectedLevelChanges)
        {
            StopBubbleDetector activity = Session.CreateActivity<StopBubbleDetector>();
            activity["Target"] = Target;
            // The key is written exactly as the parameter is spelled,
            // "NumberOfExcpectedLevelChanges". The activity is indexed by this string, so
            // correcting the spelling in one place only would write to a different key.
            activity["NumberOfExcpectedLevelChanges"] = NumberOfExcpectedLevelChanges;
            return activity;
        }

        /// <summary>
        /// Stops bubble detection process.
        /// </summary>
        public StopBubbleDetector StopBubbleDetector(IModuleReference Target, int? NumberOfExcpectedLevelChanges, int? BubbleFilter, int? CompareOption)
        {
            StopBubbleDetector activity = Session.CreateActivity<StopBubbleDetector>();
            activity["Target"] = Target;
            // This key has the same spelling as the shorter overload and must stay identical to
            // it.
            activity["NumberOfExcpectedLevelChanges"] = NumberOfExcpectedLevelChanges;
            // BubbleFilter and CompareOption are integer codes passed through unchanged.
            activity["BubbleFilter"] = BubbleFilter;
            activity["CompareOption"] = CompareOption;
            return activity;
        }

        /// <summary>
        /// Gripper grip.
        /// </summary>
        public GripperGrip GripperGrip()
        {
            // Gripper activities take no parameters in this class, so the gripper is chosen by the
            // activity as created.
            GripperGrip activity = Session.CreateActivity<GripperGrip>();
            return activity;
        }

        /// <summary>
        /// Gripper release.
        /// </summary>
        public GripperRelease GripperRelease()
        {
            GripperRelease activity = Session.CreateActivity<GripperRelease>();
            return activity;
        }

        /// <summary>
        /// Gripper reset.
        /// </summary>
        public GripperReset GripperReset()
        {
            GripperReset activity = Session.CreateActivity<GripperReset>();
            return activity;
        }

        /// <summary>
        /// This activity centers the gripper.
        /// Centering the grippers on the object gripped first helps to grip the object center.
        /// </summary>
        public GrabObject GrabObject()
        {
            GrabObject activity = Session.CreateActivity<GrabObject>();
            return activity;
        }

        /// <summary>
        /// This activity releases an object gripped by the gripper.
        /// </summary>
        public ReleaseObject ReleaseObject()
        {
            ReleaseObject activity = Session.CreateActivity<ReleaseObject>();
            return activity;
        }

        /// <summary>
        /// Sets the tool state.
        /// </summary>
        public SetToolState SetToolState(IModuleReference Attachable)
        {
            SetToolState activity = Session.CreateActivity<SetToolState>();
            // The short overload leaves AttachmentState unassigned, while passing null to the long
            // overload assigns it.
            activity["Attachable"] = Attachable;
            return activity;
        }

        /// <summary>
        /// Sets the tool state.
        /// </summary>
        public SetToolState SetToolState(IModuleReference Attachable, bool? AttachmentState)
        {
            SetToolState activity = Session.CreateActivity<SetToolState>();
            activity["Attachable"] = Attachable;
            activity["AttachmentState"] = AttachmentState;
            return activity;
        }

        /// <summary>
        /// This command is used in the dilutor method step. The core of the command is the ASPIRATE command. The
        /// resulting liquid might be a mixture or layers of different volumes.
        /// </summary>
        public AspirateDilutor AspirateDilutor(IModuleReference Dilutor, Quantity Volume)
        {
            AspirateDilutor activity = Session.CreateActivity<AspirateDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            return activity;
        }

        /// <summary>
        /// This command is used in the dilutor method step. The core of the command is the ASPIRATE command. The
        /// resulting liquid might be a mixture or layers of different volumes.
        /// </summary>
        public AspirateDilutor AspirateDilutor(IModuleReference Dilutor, Quantity Volume, Quantity FlowRate, Quantity OverfillRate, Quantity PullupDelay)
        {
            AspirateDilutor activity = Session.CreateActivity<AspirateDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["OverfillRate"] = OverfillRate;
            activity["PullupDelay"] = PullupDelay;
            return activity;
        }

        /// <summary>
        /// This command is a combination of steps to aspirate a sample and dispense it into a vial.
        /// </summary>
        public DeliverLiquidDilutor DeliverLiquidDilutor(IModuleReference Dilutor, Quantity Volume)
        {
            DeliverLiquidDilutor activity = Session.CreateActivity<DeliverLiquidDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            return activity;
        }

        /// <summary>
        /// This command is a combination of steps to aspirate a sample and dispense it into a vial.
        /// </summary>
        public DeliverLiquidDilutor DeliverLiquidDilutor(IModuleReference Dilutor, Quantity Volume, Quantity AspirateFlowRate, Quantity AspiratePullupDelay, Quantity DispenseFlowRate, int? SolventPort, int? DeliveryPort)
        {
            DeliverLiquidDilutor activity = Session.CreateActivity<DeliverLiquidDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            activity["AspirateFlowRate"] = AspirateFlowRate;
            activity["AspiratePullupDelay"] = AspiratePullupDelay;
            activity["DispenseFlowRate"] = DispenseFlowRate;
            // SolventPort and DeliveryPort are integer port numbers.
            activity["SolventPort"] = SolventPort;
            activity["DeliveryPort"] = DeliveryPort;
            return activity;
        }

        /// <summary>
        /// This command is used in the dilutor method step. The core of the command is the DISPENSE command. The
        /// resulting liquid might be a mixture or layers of different volumes.
        /// </summary>
        public DispenseDilutor DispenseDilutor(IModuleReference Dilutor, Quantity Volume)
        {
            DispenseDilutor activity = Session.CreateActivity<DispenseDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            return activity;
        }

        /// <summary>
        /// This command is used in the dilutor method step. The core of the command is the DISPENSE command. The
        /// resulting liquid might be a mixture or layers of different volumes.
        /// </summary>
        public DispenseDilutor DispenseDilutor(IModuleReference Dilutor, Quantity Volume, Quantity FlowRate)
        {
            DispenseDilutor activity = Session.CreateActivity<DispenseDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            return activity;
        }

        /// <summary>
        /// This command is used in the dilutor method step.
        /// It empties the dilutor's needle.
        /// </summary>
        public EmptyDilutor EmptyDilutor(IModuleReference Dilutor)
        {
            EmptyDilutor activity = Session.CreateActivity<EmptyDilutor>();
            activity["Dilutor"] = Dilutor;
            return activity;
        }

        /// <summary>
        /// This command is used in the dilutor method step.
        /// It empties the dilutor's needle.
        /// </summary>
        public EmptyDilutor EmptyDilutor(IModuleReference Dilutor, Quantity FlowRate)
        {
            EmptyDilutor activity = Session.CreateActivity<EmptyDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["FlowRate"] = FlowRate;
            return activity;
        }

        /// <summary>
        /// This command is used in the dilutor method step.
        /// It switches the dilutor's dilution valve and selects the needle position to be used and distributes theam
        /// solvents to the dilutor's port position solvents.
        /// </summary>
        public SwitchDilutorValve SwitchDilutorValve(IModuleReference Dilutor, int? ValvePosition)
        {
            SwitchDilutorValve activity = Session.CreateActivity<SwitchDilutorValve>();
            activity["Dilutor"] = Dilutor;
            // ValvePosition is an integer code passed through unchanged.
            activity["ValvePosition"] = ValvePosition;
            return activity;
        }

        /// <summary>
        /// This command is used in both the dilutor method step and in the injector and is required to initially start
        /// the syringe.
        /// </summary>
        public PrimeDilutor PrimeDilutor(IModuleReference Dilutor)
        {
            PrimeDilutor activity = Session.CreateActivity<PrimeDilutor>();
            activity["Dilutor"] = Dilutor;
            return activity;
        }

        /// <summary>
        /// This command is used in both the dilutor method step and in the injector and is required to initially start
        /// the syringe.
        /// </summary>
        public PrimeDilutor PrimeDilutor(IModuleReference Dilutor, IModuleReference WastePosition, int? SolventPort, Quantity Volume, Quantity FlowRate)
        {
            PrimeDilutor activity = Session.CreateActivity<PrimeDilutor>();
            activity["Dilutor"] = Dilutor;
            // WastePosition is a module reference, while SolventPort is an integer port.
            activity["WastePosition"] = WastePosition;
            activity["SolventPort"] = SolventPort;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            return activity;
        }

        /// <summary>
        /// Sets the absolute position of a stepper motor without moving the motor to that position.
        /// This can be used to configure stepper systems that are driven by a separate control system to ensure that
        /// the instrument software is aware of the correct position.
        /// </summary>
        public SetStepperPosition SetStepperPosition(IModuleReference Target, double? Position)
        {
            // Stepper positions, velocities and accelerations are plain doubles without units,
            // unlike the Quantity values used for the other devices.
            SetStepperPosition activity = Session.CreateActivity<SetStepperPosition>();
            activity["Target"] = Target;
            // This only records the position value on the activity; the activity summary states
            // that the motor is not moved.
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// Gets the position of the stepper motor.
        /// </summary>
        public GetStepperPosition GetStepperPosition(IModuleReference Target)
        {
            GetStepperPosition activity = Session.CreateActivity<GetStepperPosition>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Move the stepper motor to the specified absolute position.
        /// </summary>
        public MoveStepperAbsolute MoveStepperAbsolute(IModuleReference Target, double? Position)
        {
            MoveStepperAbsolute activity = Session.CreateActivity<MoveStepperAbsolute>();
            activity["Target"] = Target;
            // This is an absolute target, while MoveStepperRelative uses the same key, Position,
            // to mean a distance.
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// Move the stepper motor to the specified absolute position.
        /// </summary>
        public MoveStepperAbsolute MoveStepperAbsolute(IModuleReference Target, double? Position, double? Velocity, double? Acceleration, bool? WaitForTerm)
        {
            MoveStepperAbsolute activity = Session.CreateActivity<MoveStepperAbsolute>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["Velocity"] = Velocity;
            activity["Acceleration"] = Acceleration;
            activity["WaitForTerm"] = WaitForTerm;
            return activity;
        }

        /// <summary>
        /// Move the stepper motor by a specified distance from the current position.
        /// </summary>
        public MoveStepperRelative MoveStepperRelative(IModuleReference Target, double? Position)
        {
            MoveStepperRelative activity = Session.CreateActivity<MoveStepperRelative>();
            activity["Target"] = Target;
            // The key name Position is shared with the absolute move, but here it holds an offset
            // from the current position.
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// Move the stepper motor by a specified distance from the current position.
        /// </summary>
        public MoveStepperRelative MoveStepperRelative(IModuleReference Target, double? Position, double? Velocity, double? Acceleration, bool? WaitForTerm)
        {
            MoveStepperRelative activity = Session.CreateActivity<MoveStepperRelative>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["Velocity"] = Velocity;
            activity["Acceleration"] = Acceleration;
            activity["WaitForTerm"] = WaitForTerm;
            return activity;
        }

        /// <summary>
        /// Starts or changes the velocity of a stepper motor in velocity controlled mode.
        /// </summary>
        public MoveStepperVelocity MoveStepperVelocity(IModuleReference Target, double? Velocity)
        {
            MoveStepperVelocity activity = Session.CreateActivity<MoveStepperVelocity>();
            activity["Target"] = Target;
            activity["Velocity"] = Velocity;
            return activity;
        }

        /// <summary>
        /// Starts or changes the velocity of a stepper motor in velocity controlled mode.
        /// </summary>
        public MoveStepperVelocity MoveStepperVelocity(IModuleReference Target, int? Direction, double? Velocity, double? Acceleration)
        {
            MoveStepperVelocity activity = Session.CreateActivity<MoveStepperVelocity>();
            activity["Target"] = Target;
            // Direction is an integer code, and Velocity is an unsigned-unit double.
            activity["Direction"] = Direction;
            activity["Velocity"] = Velocity;
            activity["Acceleration"] = Acceleration;
            return activity;
        }

        /// <summary>
        /// Checks whether or not the stepper motor is currently moving.
        /// </summary>
        public IsStepperMoving IsStepperMoving(IModuleReference Target)
        {
            IsStepperMoving activity = Session.CreateActivity<IsStepperMoving>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Stops the specified stepper if the motor is moving.
        /// </summary>
        public StopStepper StopStepper(IModuleReference Target)
        {
            StopStepper activity = Session.CreateActivity<StopStepper>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Stops the specified stepper if the motor is moving.
        /// </summary>
        public StopStepper StopStepper(IModuleReference Target, bool? WaitForTerm)
        {
            StopStepper activity = Session.CreateActivity<StopStepper>();
            activity["Target"] = Target;
            // WaitForTerm is written even when null; the short overload leaves it unassigned.
            activity["WaitForTerm"] = WaitForTerm;
            return activity;
        }

        /// <summary>
        /// Homes the stepper motor.
        /// </summary>
        public HomeStepper HomeStepper(IModuleReference Target)
        {
            HomeStepper activity = Session.CreateActivity<HomeStepper>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Homes the stepper motor.
        /// </summary>
        public HomeStepper HomeStepper(IModuleReference Target, int? Direction, double? Velocity)
        {
            HomeStepper activity = Session.CreateActivity<HomeStepper>();
            activity["Target"] = Target;
            // Direction and Velocity use the same integer-code and plain-double forms as
            // MoveStepperVelocity.
            activity["Direction"] = Direction;
            activity["Velocity"] = Velocity;
            return activity;
        }
    }
}
