using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// MelodyUtility
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "PlayMelody" )]
	public class PlayMelody : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record.
		/// </summary>
		internal PlayMelody( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="PlayMelody"/> class.
		/// </summary>
		public PlayMelody()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute name, "PlayMelody", not the MelodyUtility named in the
			// summary.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection each call. Index 0 fails without the attribute.
			get { return typeof( PlayMelody ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "MelodyName".
		/// </summary>
		public ParameterAccessor<string> MelodyName
		{
			// A plain string key with no check here that the named melody exists.
			get { return new ParameterAccessor<string>( this, "MelodyName" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "BeatFactor".<br/>
		/// Multiplication factor for beat
		/// </summary>
		public ParameterAccessor<double> BeatFactor
		{
			// A multiplier, so 2.0 doubles the beat value and 0.5 halves it. No range is enforced
			// here.
			get { return new ParameterAccessor<double>( this, "BeatFactor" ); }
		}
		#endregion
	}
}
