/*
 * An action block that, on Execute, starts a PassiveAction timer unless WaitForReady is set. The
 * timer calls OnActionBlockFinished once the block's scheduled end is reached. Finish disables any
 * such timer before the base finish.
 */
using System;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	public class SetBusyActionBlock : ActionBlock
  {
    private Implementation.PassiveAction passiveActionTimer;

    public override void Execute(int tick)
	  {
      base.Execute(tick);
      if (!WaitForReady)
      {
        // Ticks left until the absolute end, less one. Example: job start 100, end offset 30 and
        // tick 120 give 9; any tick past the end gives 0.
        int hangingTime = Math.Max(0,
          (AssociatedJob.StartTime + EndTime) - tick - 1);

        this.passiveActionTimer = new Implementation.PassiveAction(OnActionBlockFinished, hangingTime);
        logger.Debug($"Timer started (duration = {hangingTime}s.) {ToLogString()}");
      }

	  }

    public bool WaitForReady { get; set; }

    public override void Finish()
    {
      if (passiveActionTimer != null)
      {
        passiveActionTimer.DisableTimer();
      }
      base.Finish();
    }
  }
}
