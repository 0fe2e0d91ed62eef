using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Description of NeedleGuideTypeGSTGripper6mm
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, @"NeedleGuideTypeGSTGripper6mmDescription")]
	public class NeedleGuideTypeGSTGripper6mm : DynamicModule
	{
		/// <summary>
		/// Internal, so instances come only from code inside this assembly.
		/// </summary>
		internal NeedleGuideTypeGSTGripper6mm()
		{
		}

		/// <summary>
		/// Must stay equal to the description key in the DriverModelObject attribute on this class.
		/// </summary>
		public static new string TypeName
		{ get { return @"NeedleGuideTypeGSTGripper6mmDescription"; } }

		/// <summary>
		/// Relies on the class carrying its own DriverModelObject attribute; [0] fails without one.
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{ get { return typeof(NeedleGuideTypeGSTGripper6mm).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// Needle guide Type
		/// Default:1
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;id&lt;/b&gt; of &lt;see cref="GSTGripper.Command.OpenGripper"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public int? Id
		{ get { int Value; if (TryGetValue<int>(@"Id", out Value)) return Value; return null; } }

		/// <summary>
		/// &lt;deprecated /&gt;
		/// &lt;remarks&gt;
		/// Mapped to parameter &lt;b&gt;offset&lt;/b&gt; of &lt;see cref="GSTGripper.Command.OpenGripper"/&gt;.
		/// &lt;/remarks&gt;
		/// </summary>
		public EuclideanVector Offset
		{ get { EuclideanVector Value; if (TryGetValue<EuclideanVector>(@"Offset", out Value)) return Value; return null; } }
	}
}
