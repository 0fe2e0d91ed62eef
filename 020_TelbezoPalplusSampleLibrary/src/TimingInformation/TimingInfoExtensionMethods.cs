/*
 * Numbers a timing entity's action blocks from 0 in order, skipping buffer-time blocks, which keep
 * their Id. Example: a buffer block between two others leaves those two numbered 0 and 1.
 */
using System;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
  public static class TimingInfoExtensionMethods
  {
    public static void EnumerateActionBlocks(this SampleTimingInfoEntity timingInformation)
    {
      int actionBlockId = 0;
      foreach (ActionBlockTimingInfoEntity ab in timingInformation.ActionBlocks)
      {
        // skip buffertime
        if (ab.Type != ActionBlockType.BufferTime)
        {
          ab.Id = actionBlockId;
          actionBlockId++;
        }
      }
    }
  }
}
