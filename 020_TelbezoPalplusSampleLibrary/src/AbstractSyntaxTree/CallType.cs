/*
 * Classifies a call as distinct bit flags, so kinds combine: Procedure | BuiltIn gives 0x05.
 */
using System;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	[Flags]
	internal enum CallType
	{
		Procedure = 0x01,
		Activity = 0x02,
		BuiltIn = 0x04,
		Function = 0x08,
		Error = 0x10
	}
}
