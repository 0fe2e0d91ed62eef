using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/// <summary>
/// Auton-type description of the IValveDrive.
/// </summary>
[DriverModelObject(DriverModelObjectType.ModuleDescription, "ValveDriveDescription")]
public class ValveDrive : DirectModule, IValveDrive
{
	/// <summary>
	/// The constructor is internal so instances are created only inside this assembly, not by
	/// clients.
	/// </summary>
	internal ValveDrive() { }
	
	/// <summary>
	/// Auton type name
	/// </summary>
	public static string TypeName { get { return Metadata.Name; } }

	/// <summary>
	/// Reads the DriverModelObject attribute on each access; indexing [0] relies on the attribute
	/// being present on this class, and removing it would make TypeName throw.
	/// </summary>
	static DriverModelObjectAttribute Metadata
	{ get { return typeof( ValveDrive ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; } }
	
	#region ValveDriveProperties
	/// <summary>
	/// Enable indication of valve switch position (used only in Photometers)
	/// </summary>
	public bool? ShowLocation
	{
		get
		{
			bool value;
			// A missing key yields null rather than false, so callers can tell "not configured"
			// apart from a stored false.
			if ( TryGetValue<bool>( "ShowLocation", out value ) )
				return value;
			return null;
		}
	}
	#endregion // ValveDriveProperties
	#region ValveDriveStateCapability
	/// <summary>
	/// The actual value of VariationFactor property at the start of
	/// the previous valve movement
	/// </summary>
	public Quantity DynRedFactor
	{
		get
		{
			Quantity value;
			// Null here means the value was not available, not a factor of zero.
			if ( TryGetValue<Quantity>( "DynRedFactor", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Returns true if controller is performing valve alignment after power-up
	/// </summary>
	public bool? IsCalibrated
	{
		get
		{
			bool value;
			// Tri-state: null when the drive has not reported the key.
			if ( TryGetValue<bool>( "IsCalibrated", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Returns true if controller performs reference move
	/// </summary>
	public bool? IsHomed
	{
		get
		{
			bool value;
			if ( TryGetValue<bool>( "IsHomed", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Returns actual position (deg)
	/// </summary>
	public Quantity ActualPosition
	{
		get
		{
			Quantity value;
			// Read on every access, so consecutive reads may differ while the valve moves.
			if ( TryGetValue<Quantity>( "ActualPosition", out value ) )
				return value;
			return null;
		}
	}
	#endregion // ValveDriveStateCapability

	#region ValveDriveModuleCapability
	/// <summary>
	/// Returns an Auton-object of type "Valve-type"
	/// </summary>
	public IModuleReference ValveType
	{
		get
		{
			IModuleReference value;
			// Null when no valve type reference is stored for this drive.
			if ( TryGetValue<IModuleReference>( "ValveType", out value ) )
				return value;
			return null;
		}
	}
	#endregion // ValveDriveModuleCapability

	#region ValveDriveParameters
	/// <summary>
	/// Returns home position (deg)
	/// </summary>
	public Quantity ReferencePosition
	{
		get
		{
			Quantity value;
			if ( TryGetValue<Quantity>( "ReferencePosition", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Returns home speed (deg/s)
	/// </summary>
	public Quantity HomeSpd
	{
		get
		{
			Quantity value;
			if ( TryGetValue<Quantity>( "HomeSpd", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Gets the gear transmission ratio (deg to steps)
	/// </summary>
	public double? GearTransmissionRatio
	{
		get
		{
			double value;
			// The double? wrapper lets an absent ratio read as null instead of 0, which would
			// otherwise zero any conversion that uses it.
			if ( TryGetValue<double>( "GearTransmissionRatio", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Gets the length conversion factor (steps to meters)
	/// </summary>
	public double? LengthConversionFactor
	{
		get
		{
			double value;
			if ( TryGetValue<double>( "LengthConversionFactor", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Gets  the velocity conversion factor (steps/sec to m/s)
	/// </summary>
	public double? VelocityConversionFactor
	{
		get
		{
			double value;
			if ( TryGetValue<double>( "VelocityConversionFactor", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Gets the acceleration conversion factor (dgr/s^2 to steps/s^2)
	/// </summary>
	public double? AccelerationConversionFactor
	{
		get
		{
			double value;
			if ( TryGetValue<double>( "AccelerationConversionFactor", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Returns the position error for which the positioning task is considered completed.
	/// </summary>
	public Quantity PositionError
	{
		get
		{
			Quantity value;
			// Null when unset; callers must not treat that as a zero tolerance.
			if ( TryGetValue<Quantity>( "PositionError", out value ) )
				return value;
			return null;
		}
	}
	#endregion // ValveDriveParameters
	#region ValveDriveSensorCapability
	/// <summary>
	/// Returns encoder position value (deg)
	/// </summary>
	public Quantity RawPosition
	{
		get
		{
			Quantity value;
			// Kept separate from ActualPosition so the raw encoder value can be compared with the
			// reported position.
			if ( TryGetValue<Quantity>( "RawPosition", out value ) )
				return value;
			return null;
		}
	}
	#endregion // ValveDriveSensorCapability

	#region ValveDriveCalibrationCapability
	/// <summary>
	/// Returns home position offset (deg)
	/// </summary>
	public Quantity ReferencePositionOffset
	{
		get
		{
			Quantity value;
			// Null when no calibration offset has been stored.
			if ( TryGetValue<Quantity>( "ReferencePositionOffset", out value ) )
				return value;
			return null;
		}
	}
	#endregion // ValveDriveCalibrationCapability
}
}
