/*
 * Represents a resource whose type is always ResourceType.Robot.
 */
namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    public class Robot : Resource
    {
        /// <summary>
        /// Only the name varies; the base receives the Robot type.
        /// </summary>
        public Robot(string name) : base(name, ResourceType.Robot)
        {
        }
    }
}
