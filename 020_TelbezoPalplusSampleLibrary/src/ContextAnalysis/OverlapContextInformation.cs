/*
 * Holds counters for wait-overlap calls, set-busy calls and allocation depth, plus a list of
 * incubator names. The constructor creates the list, and nothing outside this class can replace
 * it.
 */
using System.Collections.Generic;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;

namespace Telbezo.Palplus.SampleLibrary.ContextAnalysis
{
	internal class OverlapContextInformation
	{
		public int WaitOverlapCount { get; set; }
		public int SetbusyCount { get; set; }
		public int AllocationDepth { get; set; }
		public IList<string> InvolvedIncubators { get; private set; }

		internal OverlapContextInformation()
		{
			InvolvedIncubators = new List<string>();
		}
	}
}
