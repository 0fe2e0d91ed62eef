namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	/// <summary>
	/// Provides enumeration of type of resource used within a method run.
	/// </summary>
	public enum ResourceType
	{
		/// <summary>
		/// Informs about a robot resource.
		/// </summary>
		Robot,
		/// <summary>
		/// Informs about an incubator resource.
		/// </summary>
		Incubator,
		/// <summary>
		/// Informs about a GC resource.
		/// </summary>
		GC,
		/// <summary>
		/// Informs about an unknown resource.
		/// </summary>
		Unknown,
		/// <summary>
		/// Informs about an analysis module resource.
		/// </summary>
		AnalysisModule,
		// Names the scheduler's code uses that this enum lacked.
		Actor,
		LogicalResourceGroup,
		None,
		Platform,
		// A name the integration controls' overlapping chart uses that this enum lacked.
		Device,
		// The scheduler's name for the GC resource the timing calculation books.
		Chromatograph = GC
	}
}
