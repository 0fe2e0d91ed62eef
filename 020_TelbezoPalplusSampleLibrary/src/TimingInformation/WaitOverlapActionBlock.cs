/*
 * Adds no members and behaves exactly as NonRobotActionBlock; only its type sets it apart.
 */
namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
  public class WaitOverlapActionBlock : NonRobotActionBlock
	{
  }
}
