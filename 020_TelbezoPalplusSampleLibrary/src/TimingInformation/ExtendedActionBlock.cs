/*
 * Wraps an existing ActionBlock, which it keeps in a private field, and adds two settable
 * integers: an extension for the start time and an extension for the duration.
 */
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    public class ExtendedActionBlock : ActionBlock
    {
        #region Fields

        private ActionBlock innerActionBlock;

        #endregion

        #region Constructor

        /// <param name="actionBlock">ActionBlock which should be extended.</param>
        public ExtendedActionBlock(ActionBlock actionBlock)
        {
            innerActionBlock = actionBlock;
        }

        #endregion

        public int StartTimeExtension { get; set; }

        public int DurationExtension { get; set; }
    }
}
