using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// The name here matches the literal returned by TypeName. Both are plain strings, so renaming
	/// the class changes neither, and the two must be kept equal by hand.
	/// </summary>
	[Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(objectType:Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Activity
	, name:"FastInjectSampleGC"
	)]
	public class FastInjectSampleGC : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Static Members, Metadata

		#region Static Public Properties, Metadata
		/// <summary>
		///     Name of the Type that this class can represent.
		/// </summary>
		public static string TypeName { get { return "FastInjectSampleGC"; } }
		#endregion Static Public Properties, Metadata

		#region Static Private Properties, Metadata
		/// <summary>
		/// This reads the class attribute back at run time, so the objectType and name given there
		/// are the only source of this value.
		/// </summary>
		private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
		{
			
			get
			{
				// With inherit set to false, only the attribute declared on this class itself is
				// seen. The [0] index needs exactly that attribute above the class; without it the
				// index throws IndexOutOfRangeException. The as-cast cannot give null here, since
				// the array is already filtered to that attribute type. Every read repeats the
				// reflection.
				return typeof(FastInjectSampleGC).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] 
						as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
			}
			
		}
		#endregion Static Private Properties, Metadata
		#endregion Static Members, Metadata

		#region Constructors

		#region Public
		/// <summary>
		/// Create new object instance that is bound to provided <see cref="Direct.IDirectExecutionSession"/>.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Instance of object that represents Directexecution environment.
		/// </param>
		public FastInjectSampleGC(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) :
		base(directExecutionSession)
		{
		
		}
		#endregion Public

		#region Internal
		/// <summary>
		/// This wraps an existing ActivityData instead of binding to a session. Being internal, it
		/// can only be called from within this assembly.
		/// </summary>
		internal FastInjectSampleGC(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
		: base( dataObject)
		{
		
		}

		/// <summary>
		/// Create new instance with default constructor.
		/// Used by XML-serialization and not expected to be used by user.
		/// </summary>
		public FastInjectSampleGC() { }

		#endregion Internal

		#endregion Constructors

		#region Public Properties




	
	
		/// <summary>
		/// Reference to the GC injector device.
		/// </summary>
		public IModuleReference Injector
		{
		  get
		  {
		    IModuleReference value;
		    // If the lookup fails, the property reads as null instead of throwing. Every reference
		    // and Quantity getter in these wrappers follows this pattern.
		    if (base.TryGetValue<IModuleReference>("Injector", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           // The key written here must be the same literal that the getter reads and that
           // Injector_Definition passes to GetParameterDefinition. If they differ, reads fall back
           // to null with no error.
           set { this["Injector"] = value; }
		}
	
		/// <summary>
		/// Reference to the GC injector device.
		/// </summary>
		public IParameterDefinition Injector_Definition
		{
			get
			{
				// Definition must implement IParameterDefinitionContainer, because the explicit
				// cast throws InvalidCastException otherwise. Being a property, this repeats the
				// lookup on every read.
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Injector");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// The GC injected signal reference.
		/// </summary>
		public IModuleReference InjectedSignal
		{
		  get
		  {
		    IModuleReference value;
		    if (base.TryGetValue<IModuleReference>("InjectedSignal", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["InjectedSignal"] = value; }
		}
	
		/// <summary>
		/// The GC injected signal reference.
		/// </summary>
		public IParameterDefinition InjectedSignal_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("InjectedSignal");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// How long to wait (min).
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity WaitTime
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    // A missing WaitTime reads as null, so callers must check for null before using its
		    // magnitude or unit.
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("WaitTime", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["WaitTime"] = value; }
		}
	
		/// <summary>
		/// How long to wait (min).
		/// </summary>
		public IParameterDefinition WaitTime_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("WaitTime");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// Acceptable timing tolerance (+) for a timed wait for SpmeStatus.InjectionComplete to be true or false.\n\nTime units.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity TimerTolerance
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("TimerTolerance", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["TimerTolerance"] = value; }
		}
	
		/// <summary>
		/// Acceptable timing tolerance (+) for a timed wait for SpmeStatus.InjectionComplete to be true or false.\n\nTime units.
		/// </summary>
		public IParameterDefinition TimerTolerance_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("TimerTolerance");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// The countdown timer expiration, based on the fill port, at which the expose circuit retract signal is issued.
		/// </summary>
		public Nullable<int> WaitTimer
		{
		  // WaitTimer and Timer are plain ints with no unit attached. WaitTime and TimerTolerance,
		  // by contrast, are Quantity values that carry their own units.
		  get
		  {
		    int value;
		    // The value is read as an int, so a failed lookup yields null here and never 0.
		    // Callers must tell an unset timer apart from a timer of zero.
		    if (base.TryGetValue<int>("WaitTimer", out value))
		    {
		      return value;
		    }
		    return default(Nullable<int>);
		   }

           set { this["WaitTimer"] = value; }
		}
	
		/// <summary>
		/// The countdown timer expiration, based on the fill port, at which the expose circuit retract signal is issued.
		/// </summary>
		public IParameterDefinition WaitTimer_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("WaitTimer");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// The timer expiration that triggers the peak door's valve retraction.
		/// </summary>
		public Nullable<int> Timer
		{
		  get
		  {
		    int value;
		    if (base.TryGetValue<int>("Timer", out value))
		    {
		      return value;
		    }
		    return default(Nullable<int>);
		   }

           set { this["Timer"] = value; }
		}
	
		/// <summary>
		/// The timer expiration that triggers the peak door's valve retraction.
		/// </summary>
		public IParameterDefinition Timer_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Timer");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// How deep inside the chromatagraph to push the sample probe.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationDepth
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("PenetrationDepth", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["PenetrationDepth"] = value; }
		}
	
		/// <summary>
		/// How deep inside the chromatagraph to push the sample probe.
		/// </summary>
		public IParameterDefinition PenetrationDepth_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("PenetrationDepth");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// Calculated volume of length travelled going in and out of the column.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("Volume", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["Volume"] = value; }
		}
	
		/// <summary>
		/// Calculated volume of length travelled going in and out of the column.
		/// </summary>
		public IParameterDefinition Volume_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Volume");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// Distance of movement before the probe switches to constant velocity.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity AccelerationDistance
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("AccelerationDistance", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["AccelerationDistance"] = value; }
		}
	
		/// <summary>
		/// Distance of movement before the probe switches to constant velocity.
		/// </summary>
		public IParameterDefinition AccelerationDistance_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("AccelerationDistance");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// How much overlap to you want at the full penetration end of travel (+).
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrateOverlapDistance
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("PenetrateOverlapDistance", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["PenetrateOverlapDistance"] = value; }
		}
	
		/// <summary>
		/// How much overlap to you want at the full penetration end of travel (+).
		/// </summary>
		public IParameterDefinition PenetrateOverlapDistance_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("PenetrateOverlapDistance");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// How much overlap (- overlap = gap) do you want at the Home position.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity DepenetrateOverlapDistance
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("DepenetrateOverlapDistance", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["DepenetrateOverlapDistance"] = value; }
		}
	
		/// <summary>
		/// How much overlap (- overlap = gap) do you want at the Home position.
		/// </summary>
		public IParameterDefinition DepenetrateOverlapDistance_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("DepenetrateOverlapDistance");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// Hold the probe in place at home position for a while before going all the way home.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity PlungerRetractDelay
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("PlungerRetractDelay", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["PlungerRetractDelay"] = value; }
		}
	
		/// <summary>
		/// Hold the probe in place at home position for a while before going all the way home.
		/// </summary>
		public IParameterDefinition PlungerRetractDelay_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("PlungerRetractDelay");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// How long to wait inside the GC after done injecting.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity DepenetrationDelay
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("DepenetrationDelay", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["DepenetrationDelay"] = value; }
		}
	
		/// <summary>
		/// How long to wait inside the GC after done injecting.
		/// </summary>
		public IParameterDefinition DepenetrationDelay_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("DepenetrationDelay");
			}
			
				
		}
		#endregion Public Properties

		#region Public Methods

		#endregion Public Methods
	}
	
		
	
}


namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// The only parameters are Target and Position. Position is an int code whose named choices are
	/// in PositionOptions.
	/// </summary>
	[Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(objectType:Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Activity
	, name:"SwitchGasValve"
	)]
	public class SwitchGasValve : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Static Members, Metadata

		#region Static Public Properties, Metadata
		/// <summary>
		///     Name of the Type that this class can represent.
		/// </summary>
		public static string TypeName { get { return "SwitchGasValve"; } }
		#endregion Static Public Properties, Metadata

		#region Static Private Properties, Metadata
		private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
		{
			
			get
			{
				// Same reflection rule as the other wrappers: the attribute above SwitchGasValve
				// must stay on this class, or the [0] index throws.
				return typeof(SwitchGasValve).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] 
						as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
			}
			
		}
		#endregion Static Private Properties, Metadata
		#endregion Static Members, Metadata

		#region Constructors

		#region Public
		/// <summary>
		/// Create new object instance that is bound to provided <see cref="Direct.IDirectExecutionSession"/>.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Instance of object that represents Directexecution environment.
		/// </param>
		public SwitchGasValve(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) :
		base(directExecutionSession)
		{
		
		}
		#endregion Public

		#region Internal
		internal SwitchGasValve(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
		: base( dataObject)
		{
		
		}

		/// <summary>
		/// Create new instance with default constructor.
		/// Used by XML-serialization and not expected to be used by user.
		/// </summary>
		public SwitchGasValve() { }

		#endregion Internal

		#endregion Constructors

		#region Public Properties




	
	
		/// <summary>
		/// The switching gas valve object that is in Position 5.
		/// </summary>
		public IModuleReference Target
		{
		  get
		  {
		    IModuleReference value;
		    if (base.TryGetValue<IModuleReference>("Target", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["Target"] = value; }
		}
	
		/// <summary>
		/// The switching gas valve object that is in Position 5.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Target");
			}
			
				
		}
		
    
		/// <summary>
		/// These numbers are what gets written to the "Position" parameter. Renumbering or
		/// reordering the members changes what values that are already stored mean.
		/// </summary>
		public enum PositionOptions
		{
			Closed = 0
			,
			Opened = 1
		}
	
		/// <summary>
		/// This is a view over Position. Both read and write the same "Position" entry, so setting
		/// one changes the other.
		/// </summary>
		public PositionOptions Position_Enum
		{
			get
			{
				// Position.ToString() gives the digits of the stored int, and Enum.Parse accepts a
				// numeric string, so a stored 1 reads back as Opened. A number with no member,
				// such as 9, does not throw; it comes back as (PositionOptions)9. Position must be
				// set before this is read: with no value there is no member name to parse, and
				// Enum.Parse throws ArgumentException.
				return (PositionOptions)System.Enum.Parse(typeof(PositionOptions), Position.ToString());
			}
			set
			{
				// This stores the enum's underlying number, not the valve port named in the
				// Position summary. Closed writes 0 and Opened writes 1, even though they select
				// ports 9 and 5.
				Position = ((int?)value);
			}
		}
	
	
		/// <summary>
		/// Requested position of the switching valve.\n\nClosed - Switch to Position 9, Opened - Switch to Position 5.
		/// </summary>
		public Nullable<int> Position
		{
		  get
		  {
		    int value;
		    if (base.TryGetValue<int>("Position", out value))
		    {
		      return value;
		    }
		    return default(Nullable<int>);
		   }

           set { this["Position"] = value; }
		}
	
		/// <summary>
		/// Requested position of the switching valve.\n\nClosed - Switch to Position 9, Opened - Switch to Position 5.
		/// </summary>
		public IParameterDefinition Position_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Position");
			}
			
				
		}
		#endregion Public Properties

		#region Public Methods

		#endregion Public Methods
	}
	
		
	
}


namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// The parameters are Target, PenetrationSpeed and FiberPenetrationDepth. StartSpmeInject uses
	/// the same three keys and adds the injected signal and its mode.
	/// </summary>
	[Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(objectType:Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Activity
	, name:"StartSpmeDesorb"
	)]
	public class StartSpmeDesorb : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Static Members, Metadata

		#region Static Public Properties, Metadata
		/// <summary>
		///     Name of the Type that this class can represent.
		/// </summary>
		public static string TypeName { get { return "StartSpmeDesorb"; } }
		#endregion Static Public Properties, Metadata

		#region Static Private Properties, Metadata
		private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
		{
			
			get
			{
				return typeof(StartSpmeDesorb).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] 
						as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
			}
			
		}
		#endregion Static Private Properties, Metadata
		#endregion Static Members, Metadata

		#region Constructors

		#region Public
		/// <summary>
		/// Create new object instance that is bound to provided <see cref="Direct.IDirectExecutionSession"/>.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Instance of object that represents Directexecution environment.
		/// </param>
		public StartSpmeDesorb(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) :
		base(directExecutionSession)
		{
		
		}
		#endregion Public

		#region Internal
		internal StartSpmeDesorb(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
		: base( dataObject)
		{
		
		}

		/// <summary>
		/// Create new instance with default constructor.
		/// Used by XML-serialization and not expected to be used by user.
		/// </summary>
		public StartSpmeDesorb() { }

		#endregion Internal

		#endregion Constructors

		#region Public Properties




	
	
		/// <summary>
		/// The injector module to activate.
		/// </summary>
		public IModuleReference Target
		{
		  get
		  {
		    IModuleReference value;
		    if (base.TryGetValue<IModuleReference>("Target", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["Target"] = value; }
		}
	
		/// <summary>
		/// The injector module to activate.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Target");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// The SPME probe velocity during constant velocity travel.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationSpeed
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("PenetrationSpeed", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["PenetrationSpeed"] = value; }
		}
	
		/// <summary>
		/// The SPME probe velocity during constant velocity travel.
		/// </summary>
		public IParameterDefinition PenetrationSpeed_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("PenetrationSpeed");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// How deep to push the probe inside the GC injector port.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity FiberPenetrationDepth
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("FiberPenetrationDepth", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["FiberPenetrationDepth"] = value; }
		}
	
		/// <summary>
		/// How deep to push the probe inside the GC injector port.
		/// </summary>
		public IParameterDefinition FiberPenetrationDepth_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("FiberPenetrationDepth");
			}
			
				
		}
		#endregion Public Properties

		#region Public Methods

		#endregion Public Methods
	}
	
		
	
}


namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// This has the same three parameters as StartSpmeDesorb under the same keys, plus
	/// InjectedSignal and InjectedSignalMode for timed injection.
	/// </summary>
	[Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(objectType:Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Activity
	, name:"StartSpmeInject"
	)]
	public class StartSpmeInject : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Static Members, Metadata

		#region Static Public Properties, Metadata
		/// <summary>
		///     Name of the Type that this class can represent.
		/// </summary>
		public static string TypeName { get { return "StartSpmeInject"; } }
		#endregion Static Public Properties, Metadata

		#region Static Private Properties, Metadata
		private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
		{
			
			get
			{
				return typeof(StartSpmeInject).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] 
						as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
			}
			
		}
		#endregion Static Private Properties, Metadata
		#endregion Static Members, Metadata

		#region Constructors

		#region Public
		/// <summary>
		/// Create new object instance that is bound to provided <see cref="Direct.IDirectExecutionSession"/>.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Instance of object that represents Directexecution environment.
		/// </param>
		public StartSpmeInject(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) :
		base(directExecutionSession)
		{
		
		}
		#endregion Public

		#region Internal
		internal StartSpmeInject(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
		: base( dataObject)
		{
		
		}

		/// <summary>
		/// Create new instance with default constructor.
		/// Used by XML-serialization and not expected to be used by user.
		/// </summary>
		public StartSpmeInject() { }

		#endregion Internal

		#endregion Constructors

		#region Public Properties




	
	
		/// <summary>
		/// The injector module to activate.
		/// </summary>
		public IModuleReference Target
		{
		  get
		  {
		    IModuleReference value;
		    if (base.TryGetValue<IModuleReference>("Target", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["Target"] = value; }
		}
	
		/// <summary>
		/// The injector module to activate.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Target");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// The SPME probe velocity during constant velocity travel.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationSpeed
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("PenetrationSpeed", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["PenetrationSpeed"] = value; }
		}
	
		/// <summary>
		/// The SPME probe velocity during constant velocity travel.
		/// </summary>
		public IParameterDefinition PenetrationSpeed_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("PenetrationSpeed");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// How deep to push the probe inside the GC injector port.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity FiberPenetrationDepth
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("FiberPenetrationDepth", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["FiberPenetrationDepth"] = value; }
		}
	
		/// <summary>
		/// How deep to push the probe inside the GC injector port.
		/// </summary>
		public IParameterDefinition FiberPenetrationDepth_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("FiberPenetrationDepth");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// The GC injected signal to monitor for timed injection mode.
		/// </summary>
		public IModuleReference InjectedSignal
		{
		  get
		  {
		    IModuleReference value;
		    // If no signal is given, this reads as null. Whether a null signal is acceptable
		    // depends on InjectedSignalMode, which is stored separately and not checked against it
		    // here.
		    if (base.TryGetValue<IModuleReference>("InjectedSignal", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["InjectedSignal"] = value; }
		}
	
		/// <summary>
		/// The GC injected signal to monitor for timed injection mode.
		/// </summary>
		public IParameterDefinition InjectedSignal_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("InjectedSignal");
			}
			
				
		}
		
    
		/// <summary>
		/// PreInject is 0, so a stored 0 is a real mode and not "no mode". The non-timed case is
		/// shown only by the parameter being unset, which this enum cannot express.
		/// </summary>
		public enum InjectedSignalModeOptions
		{
			PreInject = 0
			,
			BeforeExpose = 1
			,
			AfterExpose = 2
		}
	
		public InjectedSignalModeOptions InjectedSignalMode_Enum
		{
			get
			{
				// Check InjectedSignalMode for null before reading this. The unset case, which the
				// summary describes as a non-timed injection, makes Enum.Parse throw here instead
				// of mapping to a member.
				return (InjectedSignalModeOptions)System.Enum.Parse(typeof(InjectedSignalModeOptions), InjectedSignalMode.ToString());
			}
			set
			{
				// The cast from the enum never produces null, so this setter cannot put the mode
				// back to unset. Assign InjectedSignalMode directly for that.
				InjectedSignalMode = ((int?)value);
			}
		}
	
	
		/// <summary>
		/// Inject timing mode -> Selection\n\nSelection - If left empty this SPME is not a timed injection and no GC signal monitoring is required\n\nPreInject - Fast inject this SPME first!\n\nBeforeExpose - Fast inject this SPME before exposing, it requires continuous monitoring of the current exposure time\n\nAfterExpose - Exposetimer expiration was known and this injector is a timed SPME type that starts the timer on "Exposed" and injects on the InjectSignal
		/// </summary>
		public Nullable<int> InjectedSignalMode
		{
		  // Because the value is read as an int, a failed lookup gives null and never 0. That null
		  // is the "left empty" case in the summary, and it must stay distinct from PreInject (0).
		  get
		  {
		    int value;
		    if (base.TryGetValue<int>("InjectedSignalMode", out value))
		    {
		      return value;
		    }
		    return default(Nullable<int>);
		   }

           set { this["InjectedSignalMode"] = value; }
		}
	
		/// <summary>
		/// Inject timing mode -> Selection\n\nSelection - If left empty this SPME is not a timed injection and no GC signal monitoring is required\n\nPreInject - Fast inject this SPME first!\n\nBeforeExpose - Fast inject this SPME before exposing, it requires continuous monitoring of the current exposure time\n\nAfterExpose - Exposetimer expiration was known and this injector is a timed SPME type that starts the timer on "Exposed" and injects on the InjectSignal
		/// </summary>
		public IParameterDefinition InjectedSignalMode_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("InjectedSignalMode");
			}
			
				
		}
		#endregion Public Properties

		#region Public Methods

		#endregion Public Methods
	}
	
		
	
}


namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// The only parameter is the Stack reference, which reads as null when unset.
	/// </summary>
	[Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(objectType:Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Activity
	, name:"CloseOpenDrawers"
	)]
	public class CloseOpenDrawers : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Static Members, Metadata

		#region Static Public Properties, Metadata
		/// <summary>
		///     Name of the Type that this class can represent.
		/// </summary>
		public static string TypeName { get { return "CloseOpenDrawers"; } }
		#endregion Static Public Properties, Metadata

		#region Static Private Properties, Metadata
		private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
		{
			
			get
			{
				return typeof(CloseOpenDrawers).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] 
						as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
			}
			
		}
		#endregion Static Private Properties, Metadata
		#endregion Static Members, Metadata

		#region Constructors

		#region Public
		/// <summary>
		/// Create new object instance that is bound to provided <see cref="Direct.IDirectExecutionSession"/>.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Instance of object that represents Directexecution environment.
		/// </param>
		public CloseOpenDrawers(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) :
		base(directExecutionSession)
		{
		
		}
		#endregion Public

		#region Internal
		internal CloseOpenDrawers(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
		: base( dataObject)
		{
		
		}

		/// <summary>
		/// Create new instance with default constructor.
		/// Used by XML-serialization and not expected to be used by user.
		/// </summary>
		public CloseOpenDrawers() { }

		#endregion Internal

		#endregion Constructors

		#region Public Properties




	
	
		/// <summary>
		/// Normal full robot drawer positions container.
		/// </summary>
		public IModuleReference Stack
		{
		  get
		  {
		    IModuleReference value;
		    if (base.TryGetValue<IModuleReference>("Stack", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["Stack"] = value; }
		}
	
		/// <summary>
		/// Normal full robot drawer positions container.
		/// </summary>
		public IParameterDefinition Stack_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Stack");
			}
			
				
		}
		#endregion Public Properties

		#region Public Methods

		#endregion Public Methods
	}
	
		
	
}


namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// The only parameter is the ToolAdapter reference, which reads as null when unset.
	/// </summary>
	[Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(objectType:Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Activity
	, name:"PickToolAdapter"
	)]
	public class PickToolAdapter : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Static Members, Metadata

		#region Static Public Properties, Metadata
		/// <summary>
		///     Name of the Type that this class can represent.
		/// </summary>
		public static string TypeName { get { return "PickToolAdapter"; } }
		#endregion Static Public Properties, Metadata

		#region Static Private Properties, Metadata
		private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
		{
			
			get
			{
				return typeof(PickToolAdapter).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] 
						as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
			}
			
		}
		#endregion Static Private Properties, Metadata
		#endregion Static Members, Metadata

		#region Constructors

		#region Public
		/// <summary>
		/// Create new object instance that is bound to provided <see cref="Direct.IDirectExecutionSession"/>.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Instance of object that represents Directexecution environment.
		/// </param>
		public PickToolAdapter(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) :
		base(directExecutionSession)
		{
		
		}
		#endregion Public

		#region Internal
		internal PickToolAdapter(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
		: base( dataObject)
		{
		
		}

		/// <summary>
		/// Create new instance with default constructor.
		/// Used by XML-serialization and not expected to be used by user.
		/// </summary>
		public PickToolAdapter() { }

		#endregion Internal

		#endregion Constructors

		#region Public Properties




	
	
		/// <summary>
		/// Tool Adapter pick.
		/// </summary>
		public IModuleReference ToolAdapter
		{
		  get
		  {
		    IModuleReference value;
		    if (base.TryGetValue<IModuleReference>("ToolAdapter", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["ToolAdapter"] = value; }
		}
	
		/// <summary>
		/// Tool Adapter pick.
		/// </summary>
		public IParameterDefinition ToolAdapter_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("ToolAdapter");
			}
			
				
		}
		#endregion Public Properties

		#region Public Methods

		#endregion Public Methods
	}
	
		
	
}


namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// This has no parameters of its own. Everything it carries comes from the base Activity and
	/// the attribute name.
	/// </summary>
	[Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(objectType:Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Activity
	, name:"ParkToolAdapter"
	)]
	public class ParkToolAdapter : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Static Members, Metadata

		#region Static Public Properties, Metadata
		/// <summary>
		///     Name of the Type that this class can represent.
		/// </summary>
		public static string TypeName { get { return "ParkToolAdapter"; } }
		#endregion Static Public Properties, Metadata

		#region Static Private Properties, Metadata
		private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
		{
			
			get
			{
				return typeof(ParkToolAdapter).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] 
						as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
			}
			
		}
		#endregion Static Private Properties, Metadata
		#endregion Static Members, Metadata

		#region Constructors

		#region Public
		/// <summary>
		/// Create new object instance that is bound to provided <see cref="Direct.IDirectExecutionSession"/>.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Instance of object that represents Directexecution environment.
		/// </param>
		public ParkToolAdapter(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) :
		base(directExecutionSession)
		{
		
		}
		#endregion Public

		#region Internal
		internal ParkToolAdapter(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
		: base( dataObject)
		{
		
		}

		/// <summary>
		/// Create new instance with default constructor.
		/// Used by XML-serialization and not expected to be used by user.
		/// </summary>
		public ParkToolAdapter() { }

		#endregion Internal

		#endregion Constructors

		#region Public Properties

		#endregion Public Properties

		#region Public Methods

		#endregion Public Methods
	}
	
		
	
}


namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Target and ReleaseTime are independent entries. Either can be unset and then reads as null.
	/// </summary>
	[Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(objectType:Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Activity
	, name:"ReleasePressure"
	)]
	public class ReleasePressure : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Static Members, Metadata

		#region Static Public Properties, Metadata
		/// <summary>
		///     Name of the Type that this class can represent.
		/// </summary>
		public static string TypeName { get { return "ReleasePressure"; } }
		#endregion Static Public Properties, Metadata

		#region Static Private Properties, Metadata
		private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
		{
			
			get
			{
				return typeof(ReleasePressure).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] 
						as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
			}
			
		}
		#endregion Static Private Properties, Metadata
		#endregion Static Members, Metadata

		#region Constructors

		#region Public
		/// <summary>
		/// Create new object instance that is bound to provided <see cref="Direct.IDirectExecutionSession"/>.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Instance of object that represents Directexecution environment.
		/// </param>
		public ReleasePressure(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) :
		base(directExecutionSession)
		{
		
		}
		#endregion Public

		#region Internal
		internal ReleasePressure(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
		: base( dataObject)
		{
		
		}

		/// <summary>
		/// Create new instance with default constructor.
		/// Used by XML-serialization and not expected to be used by user.
		/// </summary>
		public ReleasePressure() { }

		#endregion Internal

		#endregion Constructors

		#region Public Properties




	
	
		/// <summary>
		/// Position Set ValveDrive for syringe tool offset.
		/// </summary>
		public IModuleReference Target
		{
		  get
		  {
		    IModuleReference value;
		    if (base.TryGetValue<IModuleReference>("Target", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["Target"] = value; }
		}
	
		/// <summary>
		/// Position Set ValveDrive for syringe tool offset.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Target");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// Time to keep valves opened after moving to defined position.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReleaseTime
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    // ReleaseTime is a Quantity, so its unit comes with the value and is not fixed by this
		    // wrapper.
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("ReleaseTime", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["ReleaseTime"] = value; }
		}
	
		/// <summary>
		/// Time to keep valves opened after moving to defined position.
		/// </summary>
		public IParameterDefinition ReleaseTime_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("ReleaseTime");
			}
			
				
		}
		#endregion Public Properties

		#region Public Methods

		#endregion Public Methods
	}
	
		
	
}


namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Position here is a Quantity with no option list, unlike MoveInjectorValve. There is no
	/// Position_Enum, and values are not limited to named codes.
	/// </summary>
	[Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(objectType:Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Activity
	, name:"MoveValveDrive"
	)]
	public class MoveValveDrive : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Static Members, Metadata

		#region Static Public Properties, Metadata
		/// <summary>
		///     Name of the Type that this class can represent.
		/// </summary>
		public static string TypeName { get { return "MoveValveDrive"; } }
		#endregion Static Public Properties, Metadata

		#region Static Private Properties, Metadata
		private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
		{
			
			get
			{
				return typeof(MoveValveDrive).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] 
						as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
			}
			
		}
		#endregion Static Private Properties, Metadata
		#endregion Static Members, Metadata

		#region Constructors

		#region Public
		/// <summary>
		/// Create new object instance that is bound to provided <see cref="Direct.IDirectExecutionSession"/>.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Instance of object that represents Directexecution environment.
		/// </param>
		public MoveValveDrive(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) :
		base(directExecutionSession)
		{
		
		}
		#endregion Public

		#region Internal
		internal MoveValveDrive(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
		: base( dataObject)
		{
		
		}

		/// <summary>
		/// Create new instance with default constructor.
		/// Used by XML-serialization and not expected to be used by user.
		/// </summary>
		public MoveValveDrive() { }

		#endregion Internal

		#endregion Constructors

		#region Public Properties




	
	
		/// <summary>
		/// Position Set ValveDrive for syringe tool offset.
		/// </summary>
		public IModuleReference Target
		{
		  get
		  {
		    IModuleReference value;
		    if (base.TryGetValue<IModuleReference>("Target", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["Target"] = value; }
		}
	
		/// <summary>
		/// Position Set ValveDrive for syringe tool offset.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Target");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// Requested target position.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Position
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    // The "Position" key holds a Quantity in this class but an int in MoveInjectorValve
		    // and SwitchGasValve. Each wrapper reads its own parameter set, so the type is set by
		    // the class and not by the key name.
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("Position", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["Position"] = value; }
		}
	
		/// <summary>
		/// Requested target position.
		/// </summary>
		public IParameterDefinition Position_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Position");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// Requested velocity.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Velocity
		{
		  get
		  {
		    Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
		    // If no Velocity is given, this reads as null, like Position. Neither value is checked
		    // here against the other.
		    if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity >("Velocity", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["Velocity"] = value; }
		}
	
		/// <summary>
		/// Requested velocity.
		/// </summary>
		public IParameterDefinition Velocity_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Velocity");
			}
			
				
		}
		#endregion Public Properties

		#region Public Methods

		#endregion Public Methods
	}
	
		
	
}


namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Target and Position select the move. The two injected signals are separate optional
	/// references that can be set or left unset independently.
	/// </summary>
	[Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(objectType:Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Activity
	, name:"MoveInjectorValve"
	)]
	public class MoveInjectorValve : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Static Members, Metadata

		#region Static Public Properties, Metadata
		/// <summary>
		///     Name of the Type that this class can represent.
		/// </summary>
		public static string TypeName { get { return "MoveInjectorValve"; } }
		#endregion Static Public Properties, Metadata

		#region Static Private Properties, Metadata
		private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
		{
			
			get
			{
				return typeof(MoveInjectorValve).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] 
						as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
			}
			
		}
		#endregion Static Private Properties, Metadata
		#endregion Static Members, Metadata

		#region Constructors

		#region Public
		/// <summary>
		/// Create new object instance that is bound to provided <see cref="Direct.IDirectExecutionSession"/>.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Instance of object that represents Directexecution environment.
		/// </param>
		public MoveInjectorValve(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) :
		base(directExecutionSession)
		{
		
		}
		#endregion Public

		#region Internal
		internal MoveInjectorValve(Telbezo.Palplus.PalPlusApi.ActivityData dataObject)
		: base( dataObject)
		{
		
		}

		/// <summary>
		/// Create new instance with default constructor.
		/// Used by XML-serialization and not expected to be used by user.
		/// </summary>
		public MoveInjectorValve() { }

		#endregion Internal

		#endregion Constructors

		#region Public Properties




	
	
		/// <summary>
		/// The injector module to activate.
		/// </summary>
		public IModuleReference Target
		{
		  get
		  {
		    IModuleReference value;
		    if (base.TryGetValue<IModuleReference>("Target", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["Target"] = value; }
		}
	
		/// <summary>
		/// The injector module to activate.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Target");
			}
			
				
		}
		
    
		/// <summary>
		/// These members start at 1, so default(PositionOptions), which is 0, is not a named
		/// option. A stored 0 reads back through Position_Enum as (PositionOptions)0 rather than
		/// throwing.
		/// </summary>
		public enum PositionOptions
		{
			ActiveLoad = 1
			,
			StandbyInject = 2
		}
	
		public PositionOptions Position_Enum
		{
			get
			{
				// The same parse rule applies here. A stored 2 reads as StandbyInject, a number
				// with no member comes back unnamed, and reading while Position is unset throws.
				return (PositionOptions)System.Enum.Parse(typeof(PositionOptions), Position.ToString());
			}
			set
			{
				// ActiveLoad writes 1 and StandbyInject writes 2; no value written through here is
				// 0.
				Position = ((int?)value);
			}
		}
	
	
		/// <summary>
		/// The injector valve position to move the injector to.
		/// </summary>
		public Nullable<int> Position
		{
		  get
		  {
		    int value;
		    if (base.TryGetValue<int>("Position", out value))
		    {
		      return value;
		    }
		    return default(Nullable<int>);
		   }

           set { this["Position"] = value; }
		}
	
		/// <summary>
		/// The injector valve position to move the injector to.
		/// </summary>
		public IParameterDefinition Position_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("Position");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// The GC injected signal, it is Off when active in Active Load position.\n\nRefers to the GC signal coming from the GC peak door, and Off means the injector is safe to handle and GC cover can be opened.
		/// </summary>
		public IModuleReference InjectedSignal1
		{
		  get
		  {
		    IModuleReference value;
		    // InjectedSignal1 and InjectedSignal2 use separate keys. Each reads as null when
		    // unset, so one may be given without the other.
		    if (base.TryGetValue<IModuleReference>("InjectedSignal1", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["InjectedSignal1"] = value; }
		}
	
		/// <summary>
		/// The GC injected signal, it is Off when active in Active Load position.\n\nRefers to the GC signal coming from the GC peak door, and Off means the injector is safe to handle and GC cover can be opened.
		/// </summary>
		public IParameterDefinition InjectedSignal1_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("InjectedSignal1");
			}
			
				
		}
		
    
	
	
		/// <summary>
		/// The GC injected signal, it is Off when active in Active Load position.\n\nRefers to the GC signal that is an extra signal wired in series with a relay controlled by the GC firmware. When an experiment is running it will be On and can be used to verify that the GC door is closed and signal is On.
		/// </summary>
		public IModuleReference InjectedSignal2
		{
		  get
		  {
		    IModuleReference value;
		    // This key differs from InjectedSignal1 only by its trailing digit. A typo in either
		    // literal silently reads the other signal's entry or reads null.
		    if (base.TryGetValue<IModuleReference>("InjectedSignal2", out value))
		    {
		      return value;
		    }
		    return null;
		   }

           set { this["InjectedSignal2"] = value; }
		}
	
		/// <summary>
		/// The GC injected signal, it is Off when active in Active Load position.\n\nRefers to the GC signal that is an extra signal wired in series with a relay controlled by the GC firmware. When an experiment is running it will be On and can be used to verify that the GC door is closed and signal is On.
		/// </summary>
		public IParameterDefinition InjectedSignal2_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer) Definition).GetParameterDefinition("InjectedSignal2");
			}
			
				
		}
		#endregion Public Properties

		#region Public Methods

		#endregion Public Methods
	}
	
		
	
}
