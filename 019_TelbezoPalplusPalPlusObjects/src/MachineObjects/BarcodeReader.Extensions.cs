// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'BarcodeReaderDescription'.
	/// </summary>
	public partial class BarcodeReader
	{
		/// <summary>
		/// Must equal the name in this class's ModelObject attribute.
		/// </summary>
		public const string TypeName = "BarcodeReaderDescription";


		/// <summary>
		/// Gets the parameter 'Mode'.
		/// </summary>
		public ParameterAccessor<int> Mode
		{
			get
			{
				// Mode and Retries are ints and Speed is a double; this class gives no range or
				// meaning for the Mode values.
				return new ParameterAccessor<int>(this, "Mode");
			}
		}


		/// <summary>
		/// Gets the parameter 'Retries'.
		/// </summary>
		public ParameterAccessor<int> Retries
		{
			get
			{
				return new ParameterAccessor<int>(this, "Retries");
			}
		}


		/// <summary>
		/// Gets the parameter 'Speed'.
		/// </summary>
		public ParameterAccessor<double> Speed
		{
			get
			{
				return new ParameterAccessor<double>(this, "Speed");
			}
		}
	}
}
