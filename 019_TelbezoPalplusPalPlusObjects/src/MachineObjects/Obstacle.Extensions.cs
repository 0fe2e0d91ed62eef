// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'ObstacleDescription'.
	/// </summary>
	public partial class Obstacle
	{
		/// <summary>
		/// Must stay equal to the name in Obstacle's ModelObject attribute.
		/// </summary>
		public const string TypeName = "ObstacleDescription";


		/// <summary>
		/// Gets the parameter 'ExtensionX'.
		/// </summary>
		public ParameterAccessor<double> ExtensionX
		{
			get
			{
				// The three extensions are separate doubles, one per axis. Nothing here rejects
				// zero or negative values.
				return new ParameterAccessor<double>(this, "ExtensionX");
			}
		}


		/// <summary>
		/// Gets the parameter 'ExtensionY'.
		/// </summary>
		public ParameterAccessor<double> ExtensionY
		{
			get
			{
				return new ParameterAccessor<double>(this, "ExtensionY");
			}
		}


		/// <summary>
		/// Gets the parameter 'ExtensionZ'.
		/// </summary>
		public ParameterAccessor<double> ExtensionZ
		{
			get
			{
				return new ParameterAccessor<double>(this, "ExtensionZ");
			}
		}
	}
}
