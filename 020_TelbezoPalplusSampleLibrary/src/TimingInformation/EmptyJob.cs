/*
 * Provides a Job whose action-block list starts empty instead of null, so scans over its blocks
 * find no entries.
 */
using System.Collections.Generic;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    public class EmptyJob : Job
    {
        #region Constructor
        public EmptyJob()
        {
            ActionBlocks = new List<ActionBlock>();
        }
        #endregion
    }
}
