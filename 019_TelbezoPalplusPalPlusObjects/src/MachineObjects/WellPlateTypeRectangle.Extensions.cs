// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'WellPlateTypeRectangleDescription'.
	/// </summary>
	public partial class WellPlateTypeRectangle
	{
		/// <summary>
		/// Must equal the name in this class's ModelObject attribute.
		/// </summary>
		public const string TypeName = "WellPlateTypeRectangleDescription";


		/// <summary>
		/// Gets the parameter 'IsImmutable'.
		/// </summary>
		public ParameterAccessor<bool> IsImmutable
		{
			get
			{
				// IsImmutable and IsEmbeddedResource are plain bool parameters; this class does
				// not block writes when IsImmutable is set.
				return new ParameterAccessor<bool>(this, "IsImmutable");
			}
		}


		/// <summary>
		/// Gets the parameter 'IsEmbeddedResource'.
		/// </summary>
		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get
			{
				return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
			}
		}


		/// <summary>
		/// Gets the parameter 'CavityDepth'.
		/// </summary>
		public ParameterAccessor<double> CavityDepth
		{
			get
			{
				return new ParameterAccessor<double>(this, "CavityDepth");
			}
		}


		/// <summary>
		/// Gets the parameter 'CavityDiameter'.
		/// </summary>
		public ParameterAccessor<double> CavityDiameter
		{
			get
			{
				return new ParameterAccessor<double>(this, "CavityDiameter");
			}
		}


		/// <summary>
		/// Gets the parameter 'SlotOffset'.
		/// </summary>
		public ParameterAccessor<Vector> SlotOffset
		{
			get
			{
				// SlotOffset and FirstSampleOffset are Vector parameters; the rest of the geometry
				// is held as doubles.
				return new ParameterAccessor<Vector>(this, "SlotOffset");
			}
		}


		/// <summary>
		/// Gets the parameter 'ZTolerance'.
		/// </summary>
		public ParameterAccessor<double> ZTolerance
		{
			get
			{
				return new ParameterAccessor<double>(this, "ZTolerance");
			}
		}


		/// <summary>
		/// Gets the parameter 'TotalRowLengthY'.
		/// </summary>
		public ParameterAccessor<double> TotalRowLengthY
		{
			get
			{
				// The total row and column lengths are stored apart from Rows and Columns; this
				// class derives no spacing from them.
				return new ParameterAccessor<double>(this, "TotalRowLengthY");
			}
		}


		/// <summary>
		/// Gets the parameter 'TotalColumnLengthX'.
		/// </summary>
		public ParameterAccessor<double> TotalColumnLengthX
		{
			get
			{
				return new ParameterAccessor<double>(this, "TotalColumnLengthX");
			}
		}


		/// <summary>
		/// Gets the parameter 'Rows'.
		/// </summary>
		public ParameterAccessor<int> Rows
		{
			get
			{
				// Rows and Columns are ints with no lower bound checked here, so zero is not
				// rejected.
				return new ParameterAccessor<int>(this, "Rows");
			}
		}


		/// <summary>
		/// Gets the parameter 'Columns'.
		/// </summary>
		public ParameterAccessor<int> Columns
		{
			get
			{
				return new ParameterAccessor<int>(this, "Columns");
			}
		}


		/// <summary>
		/// Gets the parameter 'LengthX'.
		/// </summary>
		public ParameterAccessor<double> LengthX
		{
			get
			{
				return new ParameterAccessor<double>(this, "LengthX");
			}
		}


		/// <summary>
		/// Gets the parameter 'LengthY'.
		/// </summary>
		public ParameterAccessor<double> LengthY
		{
			get
			{
				return new ParameterAccessor<double>(this, "LengthY");
			}
		}


		/// <summary>
		/// Gets the parameter 'LengthZ'.
		/// </summary>
		public ParameterAccessor<double> LengthZ
		{
			get
			{
				return new ParameterAccessor<double>(this, "LengthZ");
			}
		}


		/// <summary>
		/// Gets the parameter 'FirstSampleOffset'.
		/// </summary>
		public ParameterAccessor<Vector> FirstSampleOffset
		{
			get
			{
				return new ParameterAccessor<Vector>(this, "FirstSampleOffset");
			}
		}


		/// <summary>
		/// Gets the parameter 'IndexingOrientation'.
		/// </summary>
		public ParameterAccessor<int> IndexingOrientation
		{
			get
			{
				// IndexingOrientation and SlotSpan are ints whose valid values are not defined in
				// this class.
				return new ParameterAccessor<int>(this, "IndexingOrientation");
			}
		}


		/// <summary>
		/// Gets the parameter 'SlotSpan'.
		/// </summary>
		public ParameterAccessor<int> SlotSpan
		{
			get
			{
				return new ParameterAccessor<int>(this, "SlotSpan");
			}
		}


		/// <summary>
		/// Gets the parameter 'MaxVolume'.
		/// </summary>
		public ParameterAccessor<double> MaxVolume
		{
			get
			{
				return new ParameterAccessor<double>(this, "MaxVolume");
			}
		}


		/// <summary>
		/// Gets the parameter 'PenetrationSpeed'.
		/// </summary>
		public ParameterAccessor<double> PenetrationSpeed
		{
			get
			{
				return new ParameterAccessor<double>(this, "PenetrationSpeed");
			}
		}


		/// <summary>
		/// Gets the parameter 'DepenetrationSpeed'.
		/// </summary>
		public ParameterAccessor<double> DepenetrationSpeed
		{
			get
			{
				// The penetration and depenetration speeds are separate parameters and can be set
				// independently.
				return new ParameterAccessor<double>(this, "DepenetrationSpeed");
			}
		}


		/// <summary>
		/// Gets the parameter 'DefNdlPenetrDepth'.
		/// </summary>
		public ParameterAccessor<double> DefNdlPenetrDepth
		{
			get
			{
				return new ParameterAccessor<double>(this, "DefNdlPenetrDepth");
			}
		}


		/// <summary>
		/// Gets the parameter 'SupportsBottomSense'.
		/// </summary>
		public ParameterAccessor<bool> SupportsBottomSense
		{
			get
			{
				return new ParameterAccessor<bool>(this, "SupportsBottomSense");
			}
		}


		/// <summary>
		/// Gets the parameter 'HasFoil'.
		/// </summary>
		public ParameterAccessor<bool> HasFoil
		{
			get
			{
				return new ParameterAccessor<bool>(this, "HasFoil");
			}
		}
	}
}
