using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Attachable object is the extension of the plates (tray) configured to the robot, which will be easily identified and configured to the driver. 
	/// Typically robot is will have more than one attachable locations and items can be moved between them. 
	/// </summary>
	[DriverModelObject(DriverModelObjectType.ModuleDescription, "AttachableDescription")]
	public class Attachable :DynamicModule, IAttachable
	{
		/// <summary>
		/// Default internal constructor.
		/// </summary>
		internal Attachable() { }

		/// <summary>
		/// Gets the value (string) representing the driver type for Attachable instance.
        /// </summary>
		public static new string TypeName { get { return "AttachableDescription"; } }

		/// <summary>
		/// Indexing at zero relies on the attribute declared on this class. Passing false excludes
		/// inherited attributes. The remaining getters ignore the result of TryGetValue, so a
		/// missing value returns the out parameter's default, while MaxIndex returns null instead.
		/// </summary>
		static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(Attachable).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }
		
		/// <summary>
		/// Gets the maximum index value associated with the plate (Attachable) instance.
		/// </summary>
		public int? MaxIndex { get { int value; if (TryGetValue("MaxIndex", out value)) { return value; } return null; } }
		
		/// <summary>
		/// Gets the height associated with the plate (Attachable) instance.
		/// </summary>
		public Quantity Height { get { Quantity value; TryGetValue("Height", out value); return value; } }
		
		/// <summary>
		/// Gets the strip distance associated with the plate (Attachable) instance.
		/// </summary>
		public Quantity StripDistance { get { Quantity value; TryGetValue("StripDistance", out value); return value; } }

		/// <summary>
		/// Gets the diameter associated with the plate (Attachable) instance.
		/// </summary>
		public Quantity Diameter { get { Quantity value; TryGetValue("Diameter", out value); return value; } }
	}
}
