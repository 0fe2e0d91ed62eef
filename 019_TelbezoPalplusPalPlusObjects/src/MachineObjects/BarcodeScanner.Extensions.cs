// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'BarcodeScannerDescription'.
	/// </summary>
	public partial class BarcodeScanner
	{
		/// <summary>
		/// Must stay equal to the name used in the ModelObject attribute on BarcodeScanner.
		/// </summary>
		public const string TypeName = "BarcodeScannerDescription";


		/// <summary>
		/// Gets the parameter 'DeviceWriteMapId'.
		/// </summary>
		public ParameterAccessor<int> DeviceWriteMapId
		{
			get
			{
				// Each get creates a new accessor keyed by the name string. The device id, error
				// and state parameters are ints, as on the drives.
				return new ParameterAccessor<int>(this, "DeviceWriteMapId");
			}
		}


		/// <summary>
		/// Gets the parameter 'DeviceError'.
		/// </summary>
		public ParameterAccessor<int> DeviceError
		{
			get
			{
				return new ParameterAccessor<int>(this, "DeviceError");
			}
		}


		/// <summary>
		/// Gets the parameter 'DeviceState'.
		/// </summary>
		public ParameterAccessor<int> DeviceState
		{
			get
			{
				return new ParameterAccessor<int>(this, "DeviceState");
			}
		}


		/// <summary>
		/// Gets the parameter 'BeepAfterDecode'.
		/// </summary>
		public ParameterAccessor<bool> BeepAfterDecode
		{
			get
			{
				// The three scanner options are bool parameters read by name; changing a string
				// detaches the accessor from its stored value.
				return new ParameterAccessor<bool>(this, "BeepAfterDecode");
			}
		}


		/// <summary>
		/// Gets the parameter 'BidirectionalRedundancy'.
		/// </summary>
		public ParameterAccessor<bool> BidirectionalRedundancy
		{
			get
			{
				return new ParameterAccessor<bool>(this, "BidirectionalRedundancy");
			}
		}


		/// <summary>
		/// Gets the parameter 'IsWideAngle'.
		/// </summary>
		public ParameterAccessor<bool> IsWideAngle
		{
			get
			{
				return new ParameterAccessor<bool>(this, "IsWideAngle");
			}
		}
	}
}
