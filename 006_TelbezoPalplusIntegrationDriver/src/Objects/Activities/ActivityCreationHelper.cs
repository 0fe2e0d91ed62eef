using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Objects;
using Telbezo.Palplus.Integration.Driver.Objects.Activities;

namespace Telbezo.Palplus.Integration.Driver.Objects.Activities {

	/// <summary>
	/// Builds sample-handling activities for the session supplied through the base class. Each
	/// method creates one activity with Session.CreateActivity and writes only the arguments the
	/// caller passed into that activity's string-keyed indexer. No method here validates, converts
	/// or defaults any value. Ranges, units and required fields are left to the activity and the
	/// driver.
	/// </summary>
	public class ActivityCreationHelper : ActivityHelperBase {
	
		/// <summary>
		/// Use this constructor for live, direct execution. The base class keeps the session, and
		/// every factory method below reads it through base.Session.
		/// </summary>
		public ActivityCreationHelper(IDirectExecutionSession session) : base(session) {}
	
		/// <summary>
		/// Use this constructor when activities should be gathered into a batch. The base class
		/// decides how Session is resolved from the batch, and this class only ever reads it.
		/// </summary>
		public ActivityCreationHelper(ActivityBatchAction activityBatch) : base(activityBatch) {}
	
		/// <summary>
		/// Creates a new instance of <see cref="Reset"/> activity.
		/// </summary>
		public Reset Reset() {
			// Every method starts this way: the activity always comes from base.Session, so it is
			// bound to the session or batch given at construction. A helper built from an
			// ActivityBatchAction therefore creates activities in that batch's context, not in a
			// separate live session.
			Reset activity = base.Session.CreateActivity<Reset>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PlayMelody"/> activity.
		/// </summary>
		public PlayMelody PlayMelody(string MelodyName) {
			PlayMelody activity = base.Session.CreateActivity<PlayMelody>();
			// Parameter keys are plain strings matched at run time, not checked by the compiler. A
			// misspelled key, or renaming the C# parameter without changing the key, compiles
			// cleanly and only fails, or is ignored, inside the driver. Each key must match the
			// parameter name the activity type expects.
			activity["MelodyName"] = MelodyName;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PlayMelody"/> activity.
		/// </summary>
		public PlayMelody PlayMelody(string MelodyName, double? BeatFactor) {
			// Overloads differ only in how many keys they write. The shorter overload never
			// touches BeatFactor, so the activity keeps its own value for it, while this overload
			// always writes it, even when the value is null.
			PlayMelody activity = base.Session.CreateActivity<PlayMelody>();
			activity["MelodyName"] = MelodyName;
			// Nullable arguments are stored exactly as given. A null BeatFactor is still written
			// under its key and is not skipped. Whatever null means to the activity is decided
			// there, not here.
			activity["BeatFactor"] = BeatFactor;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="Wait"/> activity.
		/// </summary>
		public Wait Wait(Quantity Time) {
			Wait activity = base.Session.CreateActivity<Wait>();
			activity["Time"] = Time;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="Beep"/> activity.
		/// </summary>
		public Beep Beep(Quantity Duration) {
			Beep activity = base.Session.CreateActivity<Beep>();
			activity["Duration"] = Duration;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="Beep"/> activity.
		/// </summary>
		public Beep Beep(Quantity Duration, Quantity Frequency) {
			// Frequency is written only by this overload. Duration is set by both forms.
			Beep activity = base.Session.CreateActivity<Beep>();
			activity["Duration"] = Duration;
			activity["Frequency"] = Frequency;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="WaitForTimer"/> activity.
		/// </summary>
		public WaitForTimer WaitForTimer(int? Timer, Quantity Time) {
			// Timer is an int? stored as given. The helper does not check whether the timer
			// exists.
			WaitForTimer activity = base.Session.CreateActivity<WaitForTimer>();
			activity["Timer"] = Timer;
			activity["Time"] = Time;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="WaitForTimer"/> activity.
		/// </summary>
		public WaitForTimer WaitForTimer(int? Timer, Quantity Time, Quantity Tolerance) {
			// Tolerance is written only by this overload. Timer and Time are set by both forms.
			WaitForTimer activity = base.Session.CreateActivity<WaitForTimer>();
			activity["Timer"] = Timer;
			activity["Time"] = Time;
			activity["Tolerance"] = Tolerance;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StartTimer"/> activity.
		/// </summary>
		public StartTimer StartTimer(int? Timer) {
			StartTimer activity = base.Session.CreateActivity<StartTimer>();
			activity["Timer"] = Timer;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="MoveToHome"/> activity.
		/// </summary>
		public MoveToHome MoveToHome() {
			MoveToHome activity = base.Session.CreateActivity<MoveToHome>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PenetrateObject"/> activity.
		/// </summary>
		public PenetrateObject PenetrateObject(IModuleReference Target) {
			PenetrateObject activity = base.Session.CreateActivity<PenetrateObject>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PenetrateObject"/> activity.
		/// </summary>
		public PenetrateObject PenetrateObject(IModuleReference Target, int? Index, Quantity Depth, Quantity Speed) {
			// Index, Depth and Speed are stored even when null, unlike the one-argument overload,
			// which never writes them.
			PenetrateObject activity = base.Session.CreateActivity<PenetrateObject>();
			activity["Target"] = Target;
			activity["Index"] = Index;
			activity["Depth"] = Depth;
			activity["Speed"] = Speed;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="Depenetrate"/> activity.
		/// </summary>
		public Depenetrate Depenetrate() {
			// No key is written. WipeOff is set only by the overload that takes it.
			Depenetrate activity = base.Session.CreateActivity<Depenetrate>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="Depenetrate"/> activity.
		/// </summary>
		public Depenetrate Depenetrate(bool? WipeOff) {
			Depenetrate activity = base.Session.CreateActivity<Depenetrate>();
			activity["WipeOff"] = WipeOff;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PickTool"/> activity.
		/// </summary>
		public PickTool PickTool(IModuleReference Slot) {
			PickTool activity = base.Session.CreateActivity<PickTool>();
			activity["Slot"] = Slot;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ParkTool"/> activity.
		/// </summary>
		public ParkTool ParkTool() {
			// No key is written, so every parameter keeps whatever value the activity starts with.
			ParkTool activity = base.Session.CreateActivity<ParkTool>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ParkTool"/> activity.
		/// </summary>
		public ParkTool ParkTool(IModuleReference Slot, bool? Safe, bool? Shutdown) {
			// Slot, Safe and Shutdown are all written. A null Slot is stored as null rather than
			// left unset, which may differ from calling the parameterless ParkTool.
			ParkTool activity = base.Session.CreateActivity<ParkTool>();
			activity["Slot"] = Slot;
			activity["Safe"] = Safe;
			activity["Shutdown"] = Shutdown;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="MoveToObject"/> activity.
		/// </summary>
		public MoveToObject MoveToObject(IModuleReference Target) {
			MoveToObject activity = base.Session.CreateActivity<MoveToObject>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="MoveToObject"/> activity.
		/// </summary>
		public MoveToObject MoveToObject(IModuleReference Target, int? Index, bool? CutFoil, bool? OpenCoverPlate) {
			// CutFoil and OpenCoverPlate are bool? and are written even when null.
			MoveToObject activity = base.Session.CreateActivity<MoveToObject>();
			activity["Target"] = Target;
			activity["Index"] = Index;
			activity["CutFoil"] = CutFoil;
			activity["OpenCoverPlate"] = OpenCoverPlate;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="InjectSampleGC"/> activity.
		/// </summary>
		public InjectSampleGC InjectSampleGC(IModuleReference Injector) {
			// The short overload writes only Injector. All other injection settings keep the
			// activity's own values.
			InjectSampleGC activity = base.Session.CreateActivity<InjectSampleGC>();
			activity["Injector"] = Injector;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="InjectSampleGC"/> activity.
		/// </summary>
		public InjectSampleGC InjectSampleGC(IModuleReference Injector, IModuleReference InjectedSignal, Quantity PenetrationDepth, Quantity PenetrationSpeed, Quantity Volume, Quantity FlowRate, Quantity PreDelay, Quantity PostDelay, Quantity WaitTime, Quantity TimerTolerance, int? Timer, int? WaitTimer, int? InjectedSignalMode) {
			// Arguments are bound by name inside the method, so the order of the keys does not
			// matter to the activity. Callers passing positionally must still follow the
			// signature. Timer and WaitTimer are both int? and are easy to swap without a compile
			// error.
			InjectSampleGC activity = base.Session.CreateActivity<InjectSampleGC>();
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
			// Timer comes before WaitTimer here, but FastInjectSampleGC takes WaitTimer before
			// Timer. Positional calls copied from one method to the other silently swap the two
			// timers.
			activity["Timer"] = Timer;
			activity["WaitTimer"] = WaitTimer;
			activity["InjectedSignalMode"] = InjectedSignalMode;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="AspirateSyringe"/> activity.
		/// </summary>
		public AspirateSyringe AspirateSyringe(Quantity Volume) {
			AspirateSyringe activity = base.Session.CreateActivity<AspirateSyringe>();
			activity["Volume"] = Volume;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="AspirateSyringe"/> activity.
		/// </summary>
		public AspirateSyringe AspirateSyringe(Quantity Volume, Quantity FlowRate, Quantity OverfillRate, Quantity PullupDelay) {
			// FlowRate, OverfillRate and PullupDelay are Quantity values passed through unchanged.
			// Their units and ranges are checked, if at all, by the activity.
			AspirateSyringe activity = base.Session.CreateActivity<AspirateSyringe>();
			activity["Volume"] = Volume;
			activity["FlowRate"] = FlowRate;
			activity["OverfillRate"] = OverfillRate;
			activity["PullupDelay"] = PullupDelay;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="DispenseSyringe"/> activity.
		/// </summary>
		public DispenseSyringe DispenseSyringe(Quantity Volume) {
			DispenseSyringe activity = base.Session.CreateActivity<DispenseSyringe>();
			activity["Volume"] = Volume;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="DispenseSyringe"/> activity.
		/// </summary>
		public DispenseSyringe DispenseSyringe(Quantity Volume, Quantity FlowRate) {
			// FlowRate is written only by this overload. Volume is set by both forms.
			DispenseSyringe activity = base.Session.CreateActivity<DispenseSyringe>();
			activity["Volume"] = Volume;
			activity["FlowRate"] = FlowRate;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="EmptySyringe"/> activity.
		/// </summary>
		public EmptySyringe EmptySyringe() {
			EmptySyringe activity = base.Session.CreateActivity<EmptySyringe>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="EmptySyringe"/> activity.
		/// </summary>
		public EmptySyringe EmptySyringe(Quantity FlowRate) {
			// FlowRate is written only here. The parameterless EmptySyringe writes no key.
			EmptySyringe activity = base.Session.CreateActivity<EmptySyringe>();
			activity["FlowRate"] = FlowRate;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="SetAgitator"/> activity.
		/// </summary>
		public SetAgitator SetAgitator(IModuleReference Agitator) {
			SetAgitator activity = base.Session.CreateActivity<SetAgitator>();
			activity["Agitator"] = Agitator;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="SetAgitator"/> activity.
		/// </summary>
		public SetAgitator SetAgitator(Quantity Speed, IModuleReference Agitator, bool? State, Quantity OnTime, Quantity OffTime, int? Timer) {
			// Speed is the first parameter even though Agitator identifies the target. The
			// one-argument overload takes only Agitator. Adding Speed positionally shifts every
			// argument, so named arguments are the safer choice.
			SetAgitator activity = base.Session.CreateActivity<SetAgitator>();
			activity["Speed"] = Speed;
			activity["Agitator"] = Agitator;
			activity["State"] = State;
			activity["OnTime"] = OnTime;
			activity["OffTime"] = OffTime;
			// Timer is stored like any other key. A null value is written rather than omitted.
			activity["Timer"] = Timer;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PauseAgitator"/> activity.
		/// </summary>
		public PauseAgitator PauseAgitator(IModuleReference Agitator) {
			PauseAgitator activity = base.Session.CreateActivity<PauseAgitator>();
			activity["Agitator"] = Agitator;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ResumeAgitator"/> activity.
		/// </summary>
		public ResumeAgitator ResumeAgitator(IModuleReference Agitator) {
			ResumeAgitator activity = base.Session.CreateActivity<ResumeAgitator>();
			activity["Agitator"] = Agitator;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="SetTemperature"/> activity.
		/// </summary>
		public SetTemperature SetTemperature(IModuleReference Target, Quantity Temperature) {
			// Both Target and Temperature are always written. There is no form that sets only one
			// of them.
			SetTemperature activity = base.Session.CreateActivity<SetTemperature>();
			activity["Target"] = Target;
			activity["Temperature"] = Temperature;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="SetTemperature"/> activity.
		/// </summary>
		public SetTemperature SetTemperature(IModuleReference Target, Quantity Temperature, Quantity Tolerance, bool? MonitorTemperature, bool? Wait) {
			// Tolerance, MonitorTemperature and Wait are written only by this overload. A null
			// value is still stored.
			SetTemperature activity = base.Session.CreateActivity<SetTemperature>();
			activity["Target"] = Target;
			activity["Temperature"] = Temperature;
			activity["Tolerance"] = Tolerance;
			activity["MonitorTemperature"] = MonitorTemperature;
			activity["Wait"] = Wait;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ValidateTemperatureControl"/> activity.
		/// </summary>
		public ValidateTemperatureControl ValidateTemperatureControl(IModuleReference Target) {
			ValidateTemperatureControl activity = base.Session.CreateActivity<ValidateTemperatureControl>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ReadBarcode"/> activity.
		/// </summary>
		public ReadBarcode ReadBarcode(IModuleReference Target) {
			ReadBarcode activity = base.Session.CreateActivity<ReadBarcode>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ReadBarcode"/> activity.
		/// </summary>
		public ReadBarcode ReadBarcode(IModuleReference Target, int? Index, int? Home) {
			// Index and Home are int? values and are written even when null.
			ReadBarcode activity = base.Session.CreateActivity<ReadBarcode>();
			activity["Target"] = Target;
			activity["Index"] = Index;
			activity["Home"] = Home;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="TransportVial"/> activity.
		/// </summary>
		public TransportVial TransportVial(IModuleReference Source, IModuleReference Destination) {
			TransportVial activity = base.Session.CreateActivity<TransportVial>();
			// Source and Destination are both IModuleReference. Passing them in the wrong order
			// compiles and moves the vial the other way.
			activity["Source"] = Source;
			activity["Destination"] = Destination;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="TransportVial"/> activity.
		/// </summary>
		public TransportVial TransportVial(IModuleReference Source, IModuleReference Destination, int? DestinationIndex, int? Home, bool? LeaveObject, bool? LeaveDrawerOpen) {
			// DestinationIndex and Home are both int?, and so are LeaveObject and LeaveDrawerOpen
			// (bool?). A transposed positional argument is not caught at compile time.
			TransportVial activity = base.Session.CreateActivity<TransportVial>();
			activity["Source"] = Source;
			activity["Destination"] = Destination;
			activity["DestinationIndex"] = DestinationIndex;
			activity["Home"] = Home;
			activity["LeaveObject"] = LeaveObject;
			activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="TransportVialHome"/> activity.
		/// </summary>
		public TransportVialHome TransportVialHome(IModuleReference Vial) {
			TransportVialHome activity = base.Session.CreateActivity<TransportVialHome>();
			activity["Vial"] = Vial;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="TransportVialHome"/> activity.
		/// </summary>
		public TransportVialHome TransportVialHome(IModuleReference Vial, bool? LeaveObject, bool? LeaveDrawerOpen) {
			// The Vial reference is the only key the short overload writes. LeaveObject and
			// LeaveDrawerOpen are written only by this overload.
			TransportVialHome activity = base.Session.CreateActivity<TransportVialHome>();
			activity["Vial"] = Vial;
			activity["LeaveObject"] = LeaveObject;
			activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StartPurgeSyringe"/> activity.
		/// </summary>
		public StartPurgeSyringe StartPurgeSyringe() {
			StartPurgeSyringe activity = base.Session.CreateActivity<StartPurgeSyringe>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StartPurgeSyringe"/> activity.
		/// </summary>
		public StartPurgeSyringe StartPurgeSyringe(int? Timer) {
			// Timer is written only by this overload. The parameterless form writes nothing.
			StartPurgeSyringe activity = base.Session.CreateActivity<StartPurgeSyringe>();
			activity["Timer"] = Timer;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StopPurgeSyringe"/> activity.
		/// </summary>
		public StopPurgeSyringe StopPurgeSyringe() {
			StopPurgeSyringe activity = base.Session.CreateActivity<StopPurgeSyringe>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="LeaveObject"/> activity.
		/// </summary>
		public LeaveObject LeaveObject() {
			LeaveObject activity = base.Session.CreateActivity<LeaveObject>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="LeaveObject"/> activity.
		/// </summary>
		public LeaveObject LeaveObject(Quantity StripDistance, bool? LeaveDrawerOpen, bool? WipeOff) {
			// This overload writes all three keys, even when one is null. Use the parameterless
			// overload to leave them all at the activity's own values.
			LeaveObject activity = base.Session.CreateActivity<LeaveObject>();
			activity["StripDistance"] = StripDistance;
			activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
			activity["WipeOff"] = WipeOff;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="FillingStrokes"/> activity.
		/// </summary>
		public FillingStrokes FillingStrokes() {
			FillingStrokes activity = base.Session.CreateActivity<FillingStrokes>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="FillingStrokes"/> activity.
		/// </summary>
		public FillingStrokes FillingStrokes(Quantity Volume, Quantity AspirateFlowRate, Quantity DispenseFlowRate, Quantity PullupDelay, Quantity DispenseDelay, int? Count) {
			// Volume, AspirateFlowRate and DispenseFlowRate are all Quantity values, so units are
			// carried by the Quantity itself and are not converted here.
			FillingStrokes activity = base.Session.CreateActivity<FillingStrokes>();
			activity["Volume"] = Volume;
			activity["AspirateFlowRate"] = AspirateFlowRate;
			activity["DispenseFlowRate"] = DispenseFlowRate;
			activity["PullupDelay"] = PullupDelay;
			activity["DispenseDelay"] = DispenseDelay;
			// Count is stored as given. No range check is made here, so zero or negative values
			// reach the activity unchanged.
			activity["Count"] = Count;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="FastInjectSampleGC"/> activity.
		/// </summary>
		public FastInjectSampleGC FastInjectSampleGC(IModuleReference Injector) {
			// Only Injector is written. The long overload is needed to set any timing or distance.
			FastInjectSampleGC activity = base.Session.CreateActivity<FastInjectSampleGC>();
			activity["Injector"] = Injector;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="FastInjectSampleGC"/> activity.
		/// </summary>
		public FastInjectSampleGC FastInjectSampleGC(IModuleReference Injector, IModuleReference InjectedSignal, Quantity WaitTime, Quantity TimerTolerance, int? WaitTimer, int? Timer, Quantity PenetrationDepth, Quantity Volume, Quantity AccelerationDistance, Quantity PenetrateOverlapDistance, Quantity DepenetrateOverlapDistance, Quantity PlungerRetractDelay) {
			// The signature order here differs from InjectSampleGC: WaitTime, TimerTolerance,
			// WaitTimer and Timer come before PenetrationDepth and Volume. Named arguments keep
			// call sites correct whichever overload is used.
			FastInjectSampleGC activity = base.Session.CreateActivity<FastInjectSampleGC>();
			activity["Injector"] = Injector;
			activity["InjectedSignal"] = InjectedSignal;
			activity["WaitTime"] = WaitTime;
			activity["TimerTolerance"] = TimerTolerance;
			// WaitTimer is written before Timer, the reverse of InjectSampleGC. Both are int?, so
			// a swapped positional argument is not caught by the compiler.
			activity["WaitTimer"] = WaitTimer;
			activity["Timer"] = Timer;
			activity["PenetrationDepth"] = PenetrationDepth;
			activity["Volume"] = Volume;
			activity["AccelerationDistance"] = AccelerationDistance;
			activity["PenetrateOverlapDistance"] = PenetrateOverlapDistance;
			activity["DepenetrateOverlapDistance"] = DepenetrateOverlapDistance;
			activity["PlungerRetractDelay"] = PlungerRetractDelay;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PenetrateWithBottomSense"/> activity.
		/// </summary>
		public PenetrateWithBottomSense PenetrateWithBottomSense(IModuleReference Target) {
			PenetrateWithBottomSense activity = base.Session.CreateActivity<PenetrateWithBottomSense>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PenetrateWithBottomSense"/> activity.
		/// </summary>
		public PenetrateWithBottomSense PenetrateWithBottomSense(IModuleReference Target, int? Index, Quantity HeightFromBottom, Quantity Speed, Quantity SearchDistance) {
			// HeightFromBottom, Speed and SearchDistance are all Quantity values. A positional
			// mix-up between them compiles.
			PenetrateWithBottomSense activity = base.Session.CreateActivity<PenetrateWithBottomSense>();
			activity["Target"] = Target;
			activity["Index"] = Index;
			activity["HeightFromBottom"] = HeightFromBottom;
			activity["Speed"] = Speed;
			activity["SearchDistance"] = SearchDistance;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PenetrateWithConstForce"/> activity.
		/// </summary>
		public PenetrateWithConstForce PenetrateWithConstForce(IModuleReference Target) {
			PenetrateWithConstForce activity = base.Session.CreateActivity<PenetrateWithConstForce>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PenetrateWithConstForce"/> activity.
		/// </summary>
		public PenetrateWithConstForce PenetrateWithConstForce(IModuleReference Target, int? Index) {
			// Index is written only by this overload and is stored even when null.
			PenetrateWithConstForce activity = base.Session.CreateActivity<PenetrateWithConstForce>();
			activity["Target"] = Target;
			activity["Index"] = Index;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StartSpmeAdsorb"/> activity.
		/// </summary>
		public StartSpmeAdsorb StartSpmeAdsorb(IModuleReference Target) {
			StartSpmeAdsorb activity = base.Session.CreateActivity<StartSpmeAdsorb>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StartSpmeAdsorb"/> activity.
		/// </summary>
		public StartSpmeAdsorb StartSpmeAdsorb(IModuleReference Target, int? Index, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth, bool? DoAgitation) {
			// DoAgitation is stored as given. A null value is written under its key.
			StartSpmeAdsorb activity = base.Session.CreateActivity<StartSpmeAdsorb>();
			activity["Target"] = Target;
			activity["Index"] = Index;
			activity["PenetrationSpeed"] = PenetrationSpeed;
			activity["FiberPenetrationDepth"] = FiberPenetrationDepth;
			activity["DoAgitation"] = DoAgitation;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StopSpmeAdsorb"/> activity.
		/// </summary>
		public StopSpmeAdsorb StopSpmeAdsorb() {
			StopSpmeAdsorb activity = base.Session.CreateActivity<StopSpmeAdsorb>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StartSpmeDesorb"/> activity.
		/// </summary>
		public StartSpmeDesorb StartSpmeDesorb(IModuleReference Target) {
			StartSpmeDesorb activity = base.Session.CreateActivity<StartSpmeDesorb>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StartSpmeDesorb"/> activity.
		/// </summary>
		public StartSpmeDesorb StartSpmeDesorb(IModuleReference Target, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth) {
			// PenetrationSpeed and FiberPenetrationDepth are both Quantity values. A positional
			// swap compiles without error.
			StartSpmeDesorb activity = base.Session.CreateActivity<StartSpmeDesorb>();
			activity["Target"] = Target;
			activity["PenetrationSpeed"] = PenetrationSpeed;
			activity["FiberPenetrationDepth"] = FiberPenetrationDepth;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StopSpmeDesorb"/> activity.
		/// </summary>
		public StopSpmeDesorb StopSpmeDesorb() {
			StopSpmeDesorb activity = base.Session.CreateActivity<StopSpmeDesorb>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StartSpmeInject"/> activity.
		/// </summary>
		public StartSpmeInject StartSpmeInject(IModuleReference Target) {
			StartSpmeInject activity = base.Session.CreateActivity<StartSpmeInject>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StartSpmeInject"/> activity.
		/// </summary>
		public StartSpmeInject StartSpmeInject(IModuleReference Target, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth, IModuleReference InjectedSignal, int? InjectedSignalMode) {
			// InjectedSignal and InjectedSignalMode are written together. This overload stores
			// both even if only one is meaningful for the caller.
			StartSpmeInject activity = base.Session.CreateActivity<StartSpmeInject>();
			activity["Target"] = Target;
			activity["PenetrationSpeed"] = PenetrationSpeed;
			activity["FiberPenetrationDepth"] = FiberPenetrationDepth;
			activity["InjectedSignal"] = InjectedSignal;
			activity["InjectedSignalMode"] = InjectedSignalMode;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="StopSpmeInject"/> activity.
		/// </summary>
		public StopSpmeInject StopSpmeInject() {
			StopSpmeInject activity = base.Session.CreateActivity<StopSpmeInject>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ResetAfterSample"/> activity.
		/// </summary>
		public ResetAfterSample ResetAfterSample() {
			ResetAfterSample activity = base.Session.CreateActivity<ResetAfterSample>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ApplyPressure"/> activity.
		/// </summary>
		public ApplyPressure ApplyPressure(IModuleReference Target, Quantity PenetrationDepth) {
			// The short overload writes only Target and PenetrationDepth. PressurizeTime,
			// PenetrationSpeed and LeaveObject keep the activity's own values.
			ApplyPressure activity = base.Session.CreateActivity<ApplyPressure>();
			activity["Target"] = Target;
			activity["PenetrationDepth"] = PenetrationDepth;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ApplyPressure"/> activity.
		/// </summary>
		public ApplyPressure ApplyPressure(IModuleReference Target, Quantity PressurizeTime, Quantity PenetrationDepth, Quantity PenetrationSpeed, bool? LeaveObject) {
			// PressurizeTime comes before PenetrationDepth here, while the short overload takes
			// PenetrationDepth second. Both are Quantity values, so a positional swap compiles.
			ApplyPressure activity = base.Session.CreateActivity<ApplyPressure>();
			activity["Target"] = Target;
			activity["PressurizeTime"] = PressurizeTime;
			activity["PenetrationDepth"] = PenetrationDepth;
			activity["PenetrationSpeed"] = PenetrationSpeed;
			activity["LeaveObject"] = LeaveObject;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="LowerNeedleGuide"/> activity.
		/// </summary>
		public LowerNeedleGuide LowerNeedleGuide() {
			LowerNeedleGuide activity = base.Session.CreateActivity<LowerNeedleGuide>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="RetractNeedleGuide"/> activity.
		/// </summary>
		public RetractNeedleGuide RetractNeedleGuide() {
			RetractNeedleGuide activity = base.Session.CreateActivity<RetractNeedleGuide>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="RetractNeedleGuide"/> activity.
		/// </summary>
		public RetractNeedleGuide RetractNeedleGuide(Quantity Distance) {
			// Distance is written only by this overload. The parameterless overload leaves it
			// untouched.
			RetractNeedleGuide activity = base.Session.CreateActivity<RetractNeedleGuide>();
			activity["Distance"] = Distance;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PurgeVial"/> activity.
		/// </summary>
		public PurgeVial PurgeVial(IModuleReference Target) {
			PurgeVial activity = base.Session.CreateActivity<PurgeVial>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PurgeVial"/> activity.
		/// </summary>
		public PurgeVial PurgeVial(IModuleReference Target, Quantity PurgeTime, Quantity PenetrationDepth) {
			// PurgeTime and PenetrationDepth are both Quantity values. Their order must match the
			// signature when passed positionally.
			PurgeVial activity = base.Session.CreateActivity<PurgeVial>();
			activity["Target"] = Target;
			activity["PurgeTime"] = PurgeTime;
			activity["PenetrationDepth"] = PenetrationDepth;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PreFillSyringe"/> activity.
		/// </summary>
		public PreFillSyringe PreFillSyringe(Quantity Volume) {
			// Volume is the only key, and it is stored as given, with no range check.
			PreFillSyringe activity = base.Session.CreateActivity<PreFillSyringe>();
			activity["Volume"] = Volume;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="MoveValveDrive"/> activity.
		/// </summary>
		public MoveValveDrive MoveValveDrive(IModuleReference Target, Quantity Position) {
			MoveValveDrive activity = base.Session.CreateActivity<MoveValveDrive>();
			activity["Target"] = Target;
			activity["Position"] = Position;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="MoveValveDrive"/> activity.
		/// </summary>
		public MoveValveDrive MoveValveDrive(IModuleReference Target, Quantity Position, Quantity Velocity) {
			// Velocity is written only by this overload. Position is a Quantity here, unlike
			// MoveInjectorValve and MoveTwoPositionNPortValve, which take an int? Position.
			MoveValveDrive activity = base.Session.CreateActivity<MoveValveDrive>();
			activity["Target"] = Target;
			activity["Position"] = Position;
			activity["Velocity"] = Velocity;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="CleanSyringe"/> activity.
		/// </summary>
		public CleanSyringe CleanSyringe(IModuleReference WashSource) {
			CleanSyringe activity = base.Session.CreateActivity<CleanSyringe>();
			activity["WashSource"] = WashSource;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="CleanSyringe"/> activity.
		/// </summary>
		public CleanSyringe CleanSyringe(IModuleReference WashSource, int? WashIndex, Quantity WashPenetrationDepth, Quantity AspirateFlowRate, Quantity PullupDelay, IModuleReference WasteTarget, int? WasteIndex, Quantity WastePenetrationDepth, Quantity DispenseFlowRate, Quantity WashVolume, Quantity WashAirGapVolume, int? Cycles) {
			// WashSource and WasteTarget are both IModuleReference and WashIndex and WasteIndex
			// are both int?. Swapping them positionally compiles without error and points the wash
			// and waste steps at the wrong places.
			CleanSyringe activity = base.Session.CreateActivity<CleanSyringe>();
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
			// Cycles is stored as given. Zero, negative or null counts are not rejected here.
			activity["Cycles"] = Cycles;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="RinseWashLiner"/> activity.
		/// </summary>
		public RinseWashLiner RinseWashLiner(IModuleReference Target) {
			RinseWashLiner activity = base.Session.CreateActivity<RinseWashLiner>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="RinseWashLiner"/> activity.
		/// </summary>
		public RinseWashLiner RinseWashLiner(IModuleReference Target, int? Cycles) {
			// Cycles is written only by this overload and is stored without a range check.
			RinseWashLiner activity = base.Session.CreateActivity<RinseWashLiner>();
			activity["Target"] = Target;
			activity["Cycles"] = Cycles;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ChangeTool"/> activity.
		/// </summary>
		public ChangeTool ChangeTool() {
			ChangeTool activity = base.Session.CreateActivity<ChangeTool>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ChangeTool"/> activity.
		/// </summary>
		public ChangeTool ChangeTool(IModuleReference Tool) {
			// Tool is written only here. The parameterless ChangeTool writes no key at all.
			ChangeTool activity = base.Session.CreateActivity<ChangeTool>();
			activity["Tool"] = Tool;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="VortexVial"/> activity.
		/// </summary>
		public VortexVial VortexVial(IModuleReference Source, IModuleReference VortexMixer) {
			VortexVial activity = base.Session.CreateActivity<VortexVial>();
			activity["Source"] = Source;
			activity["VortexMixer"] = VortexMixer;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="VortexVial"/> activity.
		/// </summary>
		public VortexVial VortexVial(IModuleReference Source, Quantity VortexMixerSpeed, IModuleReference VortexMixer, Quantity Time) {
			VortexVial activity = base.Session.CreateActivity<VortexVial>();
			// VortexMixerSpeed sits between Source and VortexMixer in the signature. Two
			// IModuleReference parameters separated by a Quantity must not be swapped, or the
			// mixer and the vial change places.
			activity["Source"] = Source;
			activity["VortexMixerSpeed"] = VortexMixerSpeed;
			activity["VortexMixer"] = VortexMixer;
			activity["Time"] = Time;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="InjectSampleLC"/> activity.
		/// </summary>
		public InjectSampleLC InjectSampleLC(IModuleReference Target) {
			InjectSampleLC activity = base.Session.CreateActivity<InjectSampleLC>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="InjectSampleLC"/> activity.
		/// </summary>
		public InjectSampleLC InjectSampleLC(IModuleReference Target, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2, Quantity Volume, Quantity FlowRate, Quantity PreDelay, Quantity PostDelay) {
			InjectSampleLC activity = base.Session.CreateActivity<InjectSampleLC>();
			// Target and the two signal references are all IModuleReference values.
			// InjectedSignal1 and InjectedSignal2 must stay in the order the activity expects.
			activity["Target"] = Target;
			activity["InjectedSignal1"] = InjectedSignal1;
			activity["InjectedSignal2"] = InjectedSignal2;
			activity["Volume"] = Volume;
			activity["FlowRate"] = FlowRate;
			activity["PreDelay"] = PreDelay;
			activity["PostDelay"] = PostDelay;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="SetSignal"/> activity.
		/// </summary>
		public SetSignal SetSignal(IModuleReference Signal) {
			SetSignal activity = base.Session.CreateActivity<SetSignal>();
			activity["Signal"] = Signal;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="GetSignalState"/> activity.
		/// </summary>
		public GetSignalState GetSignalState(IModuleReference Signal) {
			GetSignalState activity = base.Session.CreateActivity<GetSignalState>();
			activity["Signal"] = Signal;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="WaitForSyncSignal"/> activity.
		/// </summary>
		public WaitForSyncSignal WaitForSyncSignal(IModuleReference Signal) {
			WaitForSyncSignal activity = base.Session.CreateActivity<WaitForSyncSignal>();
			activity["Signal"] = Signal;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="SetVortexMixer"/> activity.
		/// </summary>
		public SetVortexMixer SetVortexMixer(IModuleReference VortexMixer) {
			SetVortexMixer activity = base.Session.CreateActivity<SetVortexMixer>();
			activity["VortexMixer"] = VortexMixer;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="SetVortexMixer"/> activity.
		/// </summary>
		public SetVortexMixer SetVortexMixer(Quantity Speed, IModuleReference VortexMixer, bool? State) {
			// As with SetAgitator, Speed comes before the target VortexMixer. Positional calls
			// must keep that order.
			SetVortexMixer activity = base.Session.CreateActivity<SetVortexMixer>();
			activity["Speed"] = Speed;
			activity["VortexMixer"] = VortexMixer;
			activity["State"] = State;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="PickToolAdapter"/> activity.
		/// </summary>
		public PickToolAdapter PickToolAdapter(IModuleReference ToolAdapter) {
			PickToolAdapter activity = base.Session.CreateActivity<PickToolAdapter>();
			activity["ToolAdapter"] = ToolAdapter;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ParkToolAdapter"/> activity.
		/// </summary>
		public ParkToolAdapter ParkToolAdapter() {
			ParkToolAdapter activity = base.Session.CreateActivity<ParkToolAdapter>();
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ReleasePressure"/> activity.
		/// </summary>
		public ReleasePressure ReleasePressure(IModuleReference Target) {
			ReleasePressure activity = base.Session.CreateActivity<ReleasePressure>();
			activity["Target"] = Target;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="ReleasePressure"/> activity.
		/// </summary>
		public ReleasePressure ReleasePressure(IModuleReference Target, Quantity ReleaseTime) {
			// ReleaseTime is written only by this overload. The one-argument form leaves it at the
			// activity's value.
			ReleasePressure activity = base.Session.CreateActivity<ReleasePressure>();
			activity["Target"] = Target;
			activity["ReleaseTime"] = ReleaseTime;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="SetScheduledSignal"/> activity.
		/// </summary>
		public SetScheduledSignal SetScheduledSignal(IModuleReference Signal, Quantity Time) {
			// Time is written along with Signal. This overload is the only form, so both keys are
			// always set.
			SetScheduledSignal activity = base.Session.CreateActivity<SetScheduledSignal>();
			activity["Signal"] = Signal;
			activity["Time"] = Time;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="MoveInjectorValve"/> activity.
		/// </summary>
		public MoveInjectorValve MoveInjectorValve(IModuleReference Target, int? Position) {
			// Position is an int? here, and is stored as given. No check is made against the
			// valve's real positions.
			MoveInjectorValve activity = base.Session.CreateActivity<MoveInjectorValve>();
			activity["Target"] = Target;
			activity["Position"] = Position;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="MoveInjectorValve"/> activity.
		/// </summary>
		public MoveInjectorValve MoveInjectorValve(IModuleReference Target, int? Position, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2) {
			// InjectedSignal1 and InjectedSignal2 are both IModuleReference values. Their order
			// matters to the activity and is not checked.
			MoveInjectorValve activity = base.Session.CreateActivity<MoveInjectorValve>();
			activity["Target"] = Target;
			activity["Position"] = Position;
			activity["InjectedSignal1"] = InjectedSignal1;
			activity["InjectedSignal2"] = InjectedSignal2;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="MoveTwoPositionNPortValve"/> activity.
		/// </summary>
		public MoveTwoPositionNPortValve MoveTwoPositionNPortValve(IModuleReference Target, int? Position) {
			MoveTwoPositionNPortValve activity = base.Session.CreateActivity<MoveTwoPositionNPortValve>();
			activity["Target"] = Target;
			activity["Position"] = Position;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="MoveTwoPositionNPortValve"/> activity.
		/// </summary>
		public MoveTwoPositionNPortValve MoveTwoPositionNPortValve(IModuleReference Target, int? Position, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2) {
			// Same key set as MoveInjectorValve, written to a different activity type. The key
			// names must stay identical in both.
			MoveTwoPositionNPortValve activity = base.Session.CreateActivity<MoveTwoPositionNPortValve>();
			activity["Target"] = Target;
			activity["Position"] = Position;
			activity["InjectedSignal1"] = InjectedSignal1;
			activity["InjectedSignal2"] = InjectedSignal2;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="MoveSelectorValve"/> activity.
		/// </summary>
		public MoveSelectorValve MoveSelectorValve(IModuleReference Target, int? DestinationPort) {
			// DestinationPort is stored as given. The port number is not checked against the valve
			// here.
			MoveSelectorValve activity = base.Session.CreateActivity<MoveSelectorValve>();
			activity["Target"] = Target;
			activity["DestinationPort"] = DestinationPort;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="CleanInjector"/> activity.
		/// </summary>
		public CleanInjector CleanInjector(IModuleReference Target, IModuleReference WashSource) {
			CleanInjector activity = base.Session.CreateActivity<CleanInjector>();
			activity["Target"] = Target;
			activity["WashSource"] = WashSource;
			return activity;
		}
	
		/// <summary>
		/// Creates a new instance of <see cref="CleanInjector"/> activity.
		/// </summary>
		public CleanInjector CleanInjector(IModuleReference Target, Quantity WashVolume, Quantity NeedleGap, Quantity DispenseFlowRate, Quantity DispensePullupDelay, IModuleReference WashSource, int? WashIndex, Quantity WashPenetrationDepth, Quantity AspirateFlowRate, Quantity AspiratePullupDelay) {
			// Target comes first, but WashSource sits in the middle of this signature, while in
			// the short overload it is second. Callers moving from the short overload must not
			// assume the same position.
			CleanInjector activity = base.Session.CreateActivity<CleanInjector>();
			// Ten keys are written. Any argument left null is still stored under its key, the same
			// as every other overload.
			activity["Target"] = Target;
			activity["WashVolume"] = WashVolume;
			activity["NeedleGap"] = NeedleGap;
			activity["DispenseFlowRate"] = DispenseFlowRate;
			activity["DispensePullupDelay"] = DispensePullupDelay;
			activity["WashSource"] = WashSource;
			activity["WashIndex"] = WashIndex;
			activity["WashPenetrationDepth"] = WashPenetrationDepth;
			activity["AspirateFlowRate"] = AspirateFlowRate;
			activity["AspiratePullupDelay"] = AspiratePullupDelay;
			return activity;
		}
	}
}
