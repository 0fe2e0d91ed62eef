/*
 * Mutable holder of boolean flags and variable-name strings, carried by a Call node through its
 * OverlappingInformation property.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	internal class OverlappingInformation
	{
		public bool IsWaitoverlap { get; set; }

		public string IncubationTimeVariableName { get; set; }

		public bool IsSetbusy { get; set; }

		public string AnalyzeTimeVariableName { get; set; }

		public bool IsAllocate { get; set; }

		public bool IsRelease { get; set; }
	}
}
