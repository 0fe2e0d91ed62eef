using System.Globalization;

namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// Common class for operation tree nodes or values nodes elements
	/// in the expression tree
	/// </summary>
	internal class UnitParserNode
	{
        #region Properties

		/// <summary>
		/// Used for parsing engineering unit	
		/// </summary>
		readonly CultureInfo culture = new CultureInfo("en-us");
		public virtual Unit NodeUnit
		{
			get
			{
				return this.Node;
			}
		}

		/// <summary>
		/// Node unit
		/// </summary>
		protected Unit Node { get; set; }
		#endregion
	}
}
