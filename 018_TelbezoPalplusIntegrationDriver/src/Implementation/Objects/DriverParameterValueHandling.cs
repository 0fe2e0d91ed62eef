using System.Linq;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
	/// <summary>
	/// The driver stores values of in and out parameters in two different ways: computed fresh by the driver for each driver instance, OR
	/// stored and cached in the palplus.
	/// This enum controls how the driver pushes the value back to the palplus, depending on its expectation of where it is getting set.
	/// </summary>
	internal enum DriverParameterValueHandling
	{
		/// <summary>
		/// The value was calculated by the driver. Such values are normally reviewed first with the ValueStore
		/// to see if they came from or were copied from the palplus, and if so, they are not sent to the palplus,
		/// because that is an unnecessary bounce back to the palplus and will tend to overwrite fresh data, IF you don't have caching on.
		/// </summary>
		DriverCalculatedValue,
		/// <summary>
		/// The value is set through the driver's own palplus object, so the previous check is overridden and
		/// a newly calculated value is always sent to the palplus, again, only if caching is off.
		/// </summary>
		PalPlusValue
	}
}
