/*
 * Keeps an ordered list of jobs and a flat collection of all their action blocks, both guarded by
 * one static lock. AddOverlapped sets each job's start time from the previous job. It then runs
 * the OverlappingMethods checks and resource allocation before appending the job. Add, Remove and
 * Clear keep the block collection in step through UpdateActionBlocks. That method marks the
 * collection unsorted, and the ActionBlocks getter then sorts it lazily by absolute start time.
 * JobListChanged is raised after the lock is released. The static helpers classify how the robot
 * action blocks of two jobs sit in time.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System;
using NLog;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{

  public class JobList
  {

    /// <summary>
    /// Static, so every instance and the static helpers share one lock. C# locks are reentrant on
    /// the same thread, which lets UpdateActionBlocks, SortScheduledActionBlocks and ToList lock
    /// again while their caller already holds it.
    /// </summary>
    private static readonly object syncObject = new object();
    protected static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.TimingInformation");


    public void AddOverlapped(Job job)
    {
      lock (syncObject)
      {

        int startTime = 0;
        if (jobs.Count > 0)
        {
          Job lastExistingJob = jobs[jobs.Count - 1];

          ActionBlock lastActionBlockOfLastExistingJob =
            lastExistingJob.GetLastActionBlock();

          // Places the new job so its last block starts when the previous job's last block ends.
          // Example: previous job at 100 with its last block at offset 40 lasting 20 ends at 160.
          // A new last block at offset 50 gives a start of 110. A negative result is clamped to 0
          // below.
          startTime = (lastExistingJob.StartTime + lastActionBlockOfLastExistingJob.StartTime +
                       lastActionBlockOfLastExistingJob.Duration) - job.GetLastActionBlock().StartTime;
        }

        job.StartTime = startTime < 0 ? 0 : startTime;
        OverlappingMethods.CheckOverlapping(job);
        OverlappingMethods.AllocateResources(job);
        jobs.Add(job);
        UpdateActionBlocks(job, CollectionChangeAction.Add);

      }

      // Raised after the lock is released, so handlers run without holding syncObject.
      NotifyJobListChanged();
    }

    public void AddOverlapped(IEnumerable<Job> jobs)
    {
      int addedJobs = 0;
      lock (syncObject)
      {

        int startTime = 0;
        if (this.jobs.Count > 0)
        {
          Job lastExisitingJob = this.jobs[this.jobs.Count - 1];
          // The batch overload chains differently from the single-job one. It adds only the
          // previous job's last block duration to that job's start, not the block's offset: a
          // previous job at 100 whose last block lasts 20 gives 120.
          startTime = lastExisitingJob.StartTime + lastExisitingJob.GetLastActionBlock().Duration;
        }

        foreach (Job job in jobs)
        {

          job.StartTime = startTime;

          ActionBlock lastActionBlock = job.GetLastActionBlock();

          // Each following job starts at the previous start plus that job's last block duration.
          // Example: from 0, jobs whose last blocks last 20 and 30 start at 0 and 20.
          startTime = job.StartTime + lastActionBlock.Duration;

          OverlappingMethods.CheckOverlapping(job);
          OverlappingMethods.AllocateResources(job);
          this.jobs.Add(job);
          UpdateActionBlocks(job, CollectionChangeAction.Add);
          addedJobs++;
        }
      }

      // Fires one JobListChanged per added job, after the lock is released; an empty sequence
      // fires none.
      for (int i = 0; i < addedJobs; i++)
      {
        NotifyJobListChanged();
      }
    }

    public void AddRange(IEnumerable<Job> jobs)
    {
      lock (syncObject)
      {
        this.jobs.AddRange(jobs);
      }
    }


    /// <summary>
    /// Recomputes every start time from 0, chaining jobs the same way as the batch AddOverlapped.
    /// It then repeats the overlap check and resource allocation for each job.
    /// </summary>
    public void Overlap()
    {
      lock (syncObject)
      {

        int startTime = 0;

        foreach (Job job in jobs)
        {

          job.StartTime = startTime;

          ActionBlock lastActionBlock = job.GetLastActionBlock();

          startTime = job.StartTime + lastActionBlock.Duration;

          OverlappingMethods.CheckOverlapping(job);
          OverlappingMethods.AllocateResources(job);
        }
      }
    }

    /// <summary>
    /// Hands the live job list to the caller's algorithm while the lock is held. The bool result is
    /// ignored, and a null algorithm does nothing.
    /// </summary>
    public void Overlap(Func<List<Job>, bool> algorithm)
    {
      lock (syncObject)
      {

        if (algorithm != null)
        {
          algorithm(jobs);
        }

      }
    }

    /// <summary>
    /// Get all action blocks scheduled from jobs.  
    /// These ActionBlocks are automatically resorted when calling 
    /// ActionBlocks.CurrentPickup and ActionBlocks.CurrentDrop.
    /// </summary>
    public ActionBlockCollection ActionBlocks
    {
      // Always refresh ActionBlocks at the granularity of a Job
      // because we don't care that something has made it into
      // the future before it's executed.  
      get
      {
        // Sorts only if UpdateActionBlocks has cleared the sorted flag since the last sort.
        SortScheduledActionBlocks(CompareByStartTime);
        return scheduledActionBlocks;
      }
    }

    /// <summary>
    /// Appends the job as it is. Unlike AddOverlapped, it sets no start time and does no overlap
    /// check or allocation.
    /// </summary>
    public void Add(Job job)
    {
      lock (syncObject)
      {
        jobs.Add(job);
        UpdateActionBlocks(job, CollectionChangeAction.Add);
      }

      NotifyJobListChanged();
    }

    public void Remove(Job job)
    {
      bool jobListChanged = false;

      lock (syncObject)
      {
        // Only a job that was actually in the list causes block removal and a notification.
        if (jobs.Remove(job))
        {
          UpdateActionBlocks(job, CollectionChangeAction.Remove);
          jobListChanged = true;
        }
      }

      if (jobListChanged)
      {
        NotifyJobListChanged();
      }
    }


    public void Clear()
    {
      bool jobListChanged = false;
      lock (syncObject)
      {
        int jobCount = jobs.Count;
        jobs.Clear();

        // Refresh rebuilds from the now empty list, so the block collection ends up empty. A
        // notification fires only if jobs were present.
        UpdateActionBlocks(null, CollectionChangeAction.Refresh);
        if (jobCount != jobs.Count)
        {
          jobListChanged = true;
        }
      }

      if (jobListChanged)
      {
        NotifyJobListChanged();
      }
    }

    public int IndexOf(Job job)
    {
      int index = -1;

      lock (syncObject)
      {
        index = jobs.IndexOf(job);
      }
      return index;
    }

    public List<Job> FindAll(Predicate<Job> match)
    {
      List<Job> jobs;

      lock (syncObject)
      {
        jobs = this.jobs.FindAll(match);
      }

      return jobs;
    }

    public List<Job> GetRange(int startIndex, int count)
    {
      List<Job> jobs;

      lock (syncObject)
      {
        jobs = this.jobs.GetRange(startIndex, count);
      }

      return jobs;
    }

    public void RemoveRange(int startIndex, int count)
    {
      lock (syncObject)
      {
        jobs.RemoveRange(startIndex, count);
      }
    }


    public Job Find(Predicate<Job> match)
    {
      Job job;

      lock (syncObject)
      {
        job = jobs.Find(match);
      }

      return job;

    }

    /// <summary>
    /// An absent job gives IndexOf -1, so the first job is returned. For the last job, or an empty
    /// list, the result is null.
    /// </summary>
    public Job FindAfter(Job job)
    {
      Job jobFound = null;

      lock (syncObject)
      {
        int index = jobs.IndexOf(job);
        if ((index + 1) < jobs.Count)
        {
          jobFound = jobs.ElementAt(index + 1);
        }
      }

      return jobFound;
    }

    public Job FirstOrDefault(Func<Job, bool> predicate)
    {
      Job Job;

      lock (syncObject)
      {
        Job = jobs.FirstOrDefault(predicate);
      }
      return Job;
    }

    public Job LastOrDefault(Func<Job, bool> predicate)
    {
      Job Job;

      lock (syncObject)
      {
        Job = jobs.LastOrDefault(predicate);
      }
      return Job;
    }

    /// <summary>
    /// Out-of-range indexes return null instead of throwing.
    /// </summary>
    public Job GetJob(int index)
    {
      Job job;

      lock (syncObject)
      {
        job = null;
        if (index >= 0 && index < jobs.Count)
        {
          job = jobs[index];
        }
      }

      return job;
    }

    /// <summary>
    /// Returns Job.Empty, not null, when the list is empty.
    /// </summary>
    public Job GetLast()
    {
      Job job;

      lock (syncObject)
      {
        if (jobs.Count == 0)
        {
          job = Job.Empty;
        }
        else
        {
          job = jobs[jobs.Count - 1];
        }
      }

      return job;
    }

    /// <summary>
    /// Unlike GetJob, an invalid index throws ArgumentOutOfRangeException.
    /// </summary>
    public Job ElementAt(int index)
    {
      Job job;

      lock (syncObject)
      {
        job = jobs.ElementAt(index);
      }

      return job;
    }

    public bool Exists(Predicate<Job> match)
    {
      bool result = false;

      lock (syncObject)
      {
        result = jobs.Exists(match);
      }

      return result;
    }

    public int Count
    {
      get
      {
        int jobCount;

        lock (syncObject)
        {
          jobCount = jobs.Count;
        }

        return jobCount;

      }
    }

    public int Match(Func<Job, bool> predicate)
    {
      int matchingJobs;

      lock (syncObject)
      {
        matchingJobs = jobs.Count(predicate);
      }

      return matchingJobs;
    }

    public IEnumerable<Job> Where(Func<Job, bool> predicate)
    {
      IEnumerable<Job> jobs;

      lock (syncObject)
      {
        jobs = this.jobs.Where(predicate);
      }

      return jobs;
    }

    /// <summary>
    /// Shallow copy: the new list holds the same Job instances.
    /// </summary>
    public List<Job> ToList()
    {
      List<Job> jobs;

      lock (syncObject)
      {
        jobs = new List<Job>(this.jobs);
      }

      return jobs;
    }

    /// <summary>
    /// Each job is copied with its own GetDeepCopy, while the lock is held.
    /// </summary>
    public List<Job> GetDeepCopy()
    {
      List<Job> jobsCopy;

      lock (syncObject)
      {
        List<Job> jobsList = ToList();

        jobsCopy = jobsList.Select(job => job.GetDeepCopy()).ToList();
      }

      return jobsCopy;

    }



    public IEnumerator<Job> GetEnumerator()
    {
      IEnumerator<Job> jobs;

      lock (syncObject)
      {
        jobs = this.jobs.GetEnumerator();
      }

      return jobs;
    }

    /// <summary>
    /// Touching jobs count as sequential: second starting exactly at first's EndTime gives true.
    /// </summary>
    public static bool AreSequential(Job first, Job second)
    {
      bool result;

      lock (syncObject)
      {
        result = (second.StartTime >= first.EndTime);
      }

      return result;
    }

    /// <summary>
    /// Uses absolute times, job start plus block offset. True when second's first robot block
    /// starts no earlier than the end of first's last robot block but before first ends. Example:
    /// first's last robot block ends at 60 and first ends at 100. A block at 70 gives true; one at
    /// 100 gives false. A job with no robot block gives false.
    /// </summary>
    public static bool AreOverlapped(Job first, Job second)
    {

      ActionBlock lastActionBlockOfFirstJob = first.ActionBlocks.FindLast(ab => (ab.AssignedResource.ResourceType == ResourceType.Robot));

      if (lastActionBlockOfFirstJob == null)
      {
        return false;
      }

      ActionBlock firstActionBlockOfSecondJob = second.ActionBlocks.FirstOrDefault(ab => (ab.AssignedResource.ResourceType == ResourceType.Robot));

      if (firstActionBlockOfSecondJob == null)
      {
        return false;
      }

      int firstActionBlockOfSecondJobStartTime =
        firstActionBlockOfSecondJob.AssociatedJob.StartTime +
        firstActionBlockOfSecondJob.StartTime;

      int lastActionBlockOfFirstJobEndTime = lastActionBlockOfFirstJob.AssociatedJob.StartTime +
        lastActionBlockOfFirstJob.EndTime;

      bool result =
        // second's first activity is after first's last activity
        firstActionBlockOfSecondJobStartTime >= lastActionBlockOfFirstJobEndTime &&
        // second's first activity is before the first one is completed
        firstActionBlockOfSecondJobStartTime < first.EndTime;


      return result;
    }

    /// <summary>
    /// Takes first's first two robot blocks, ElementAt(0) and ElementAt(1), not its first and last.
    /// True when second's first robot block starts at or after the end of the first one and ends at
    /// or before the start of the second one. Fewer than two robot blocks in first, or none in
    /// second, gives false.
    /// </summary>
    public static bool AreNested(Job first, Job second)
    {

      IEnumerable<ActionBlock> actionBlocksOfRobot = first.ActionBlocks.FindAll
        (ab => (ab.AssignedResource.ResourceType == ResourceType.Robot));

      if (actionBlocksOfRobot == null || actionBlocksOfRobot.Count() < 2)
      {
        return false;
      }

      ActionBlock firstActionBlockOfFirstJob = actionBlocksOfRobot.ElementAt(0);

      if (firstActionBlockOfFirstJob == null)
      {
        return false;
      }

      ActionBlock lastActionBlockOfFirstJob = actionBlocksOfRobot.ElementAt(1);

      ActionBlock firstActionBlockOfSecondJob = second.ActionBlocks.FirstOrDefault(ab => (ab.AssignedResource.ResourceType == ResourceType.Robot));

      if (firstActionBlockOfSecondJob == null)
      {
        return false;
      }

      int firstActionBlockOfSecondJobStartTime =
        firstActionBlockOfSecondJob.AssociatedJob.StartTime +
        firstActionBlockOfSecondJob.StartTime;

      int firstActionBlockOfSecondJobEndTime =
        firstActionBlockOfSecondJob.AssociatedJob.StartTime +
        firstActionBlockOfSecondJob.EndTime;

      int firstActionBlockOfFirstJobEndTime =
        firstActionBlockOfFirstJob.AssociatedJob.StartTime +
          firstActionBlockOfFirstJob.EndTime;

      int lastActionBlockOfFirstJobStartTime =
        lastActionBlockOfFirstJob.AssociatedJob.StartTime +
        lastActionBlockOfFirstJob.StartTime;



      bool result =
        firstActionBlockOfSecondJobStartTime >= firstActionBlockOfFirstJobEndTime &&
        // second's first activity ends before first's second robot activity starts
        firstActionBlockOfSecondJobEndTime <= lastActionBlockOfFirstJobStartTime;


      return result;
    }

    /// <summary>
    /// Orders by absolute start, job start plus block offset, so blocks of different jobs
    /// interleave by real time.
    /// </summary>
    private static int CompareByStartTime(ActionBlock actionblock1, ActionBlock actionblock2)
    {
      return (actionblock1.AssociatedJob.StartTime + actionblock1.StartTime).CompareTo(
        actionblock2.AssociatedJob.StartTime + actionblock2.StartTime);
    }

    /// <summary>
    /// Add needs a non-null job; Refresh ignores the job argument and rebuilds from all jobs. Every
    /// call clears the sorted flag.
    /// </summary>
    private void UpdateActionBlocks(Job job, CollectionChangeAction action)
    {
      lock (syncObject)
      {
        switch (action)
        {
          case CollectionChangeAction.Add:
            scheduledActionBlocks.AddRange(job.ActionBlocks);
            break;

          case CollectionChangeAction.Remove:
            // Matches blocks by their associated job's Id, not by reference.
            scheduledActionBlocks.RemoveAll(ab => ab.AssociatedJob.Id == job.Id);
            break;

          case CollectionChangeAction.Refresh:
            scheduledActionBlocks.Clear();
            foreach (Job tmpJob in jobs)
            {
              scheduledActionBlocks.AddRange(tmpJob.ActionBlocks);
            }
            break;
        }
        scheduledActionBlocksSorted = false;
      }
    }

    private void SortScheduledActionBlocks(Comparison<ActionBlock> comparison)
    {
      lock (syncObject)
      {
        // No need to sort twice
        if (scheduledActionBlocksSorted)
        {
          return;
        }

        scheduledActionBlocks.Sort(comparison);
        scheduledActionBlocksSorted = true;
      }
    }

    #region Notify methods

    /// <summary>
    /// Raised with EventArgs.Empty, so handlers get no job details.
    /// </summary>
    public event EventHandler JobListChanged;

    private void NotifyJobListChanged()
    {
      if (JobListChanged != null)
      {
        JobListChanged(this, EventArgs.Empty);
      }
    }
    #endregion

    private readonly List<Job> jobs = new List<Job>();
    private readonly ActionBlockCollection scheduledActionBlocks = new ActionBlockCollection();
    /// <summary>
    /// Set true only by SortScheduledActionBlocks and cleared by every UpdateActionBlocks call.
    /// </summary>
    private bool scheduledActionBlocksSorted;

  }
}
