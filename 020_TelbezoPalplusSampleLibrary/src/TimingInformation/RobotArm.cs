/*
 * Defines a Resource of type Robot with one position, because the two-argument base constructor
 * passes a count of one.
 */
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// Robot <see cref="Resource"/>.
    /// </summary>
    public class RobotArm : Resource
    {
        public RobotArm(string name)
          :
          base(name, ResourceType.Robot)
        {
        }
    }
}
