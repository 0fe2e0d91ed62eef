/*
 * Pairs an incubator machine object with an integer position, both fixed at construction and
 * readable only within this assembly.
 */
namespace Telbezo.Palplus.SampleLibrary.Execution
{
    /// <summary>不同对象的抽象</summary>
    internal class IncubatorResource
    {
        /// <summary>
        /// Stores both arguments as given, so a null incubator or any position value is accepted.
        /// </summary>
        internal IncubatorResource(PalPlusApi.IMachineObjectData incubator, int position)
        {
            Incubator = incubator;
            Position = position;
        }

        internal int Position { get; private set; }
        internal PalPlusApi.IMachineObjectData Incubator { get; private set; }

    }
}
