// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'PositionDescription'.
	/// </summary>
	public partial class Position
	{
		/// <summary>
		/// Position defines no typed parameters of its own, only this type name, which must match
		/// its attribute.
		/// </summary>
		public const string TypeName = "PositionDescription";
	}
}
