/*
 * Derives timing figures for one executed sample from two sources: the ordered action blocks in
 * its timing information, and the activity and signal events recorded while it ran.
 * LogIncubationTime handles each WaitOverlap activity event in turn. It measures an incubation
 * span from the neighbouring put-incubator and inject blocks, then pairs vial put events with
 * later SPME adsorb events, or with penetrate and aspirate events, to get per-vial exposure times.
 * The injected-to-ready methods find the sample's "GCDescription" machine object, read its
 * Injected and Ready signal references, and measure the gap between matching signal events after
 * sorting them by time. Results are written to the logger, and two of the methods also return
 * them.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Base;
    using Base.ParameterFramework;
    using NLog;
    using PalPlusApi;
    using TimingInformation;

    /// <summary>
    /// The sample execution analyzer is used to do some calculations based on the information of
    /// execution and what was learned about the times of speciel actions
    /// </summary>
    public class SampleExecutionAnalyzer
    {
        /// <summary>
        /// One named logger is shared by all instances; both the static helpers and the instance
        /// methods check its debug level to avoid building debug output that would be dropped.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary");
        /// <summary>
        /// Looks up machine objects by name and by reference; used to find the role's
        /// "GCDescription" object and to resolve names for logged signal events.
        /// </summary>
        private IMachineDataService machineDataService;
        private IMachineExecutionService machineExecutionService;
        /// <summary>
        /// Supplies the signal events recorded between the sample's execution start and end; both
        /// injected-to-ready methods read it.
        /// </summary>
        private ISignalEventCollection signalEventCollector;


        /// <summary>
        /// Stores the three services without null checks, so a null service only fails later, when
        /// a method that uses it runs.
        /// </summary>
        public SampleExecutionAnalyzer(IMachineExecutionService machineExecutionService, IMachineDataService machineDataService, ISignalEventCollection signalEventCollector)
        {
            this.machineDataService = machineDataService;
            this.machineExecutionService = machineExecutionService;
            this.signalEventCollector = signalEventCollector;
        }

        /// <summary>
        /// Returns every positive or computed span found for the sample. For each WaitOverlap event
        /// it can add one action-block incubation span, up to one exposure span for a second vial,
        /// and one for the main vial, in that order. Returns an empty list when there are no events
        /// or no WaitOverlap events.
        /// </summary>
        public IEnumerable<TimeSpan> LogIncubationTime(ISample sample, IList<ActivityEventData> activityEvents)
        {
            var incTimes = new List<TimeSpan>();
            if (activityEvents == null)
            {
                logger.Trace(String.Format("Sample.{0} does not contain activity events", sample.SampleId));
                return incTimes;
            }
            if (logger.IsDebugEnabled)
            {
                LogAllActivityEvents(activityEvents);
            }

            // The filter is turned into a list once so that Any and the foreach below do not each
            // run the Where again. Where does not yield an IList, so the ToList branch is the one
            // taken.
            IEnumerable<ActivityEventData> waitActivityEvents = activityEvents.Where(evnt => evnt.EventName == "WaitOverlap");
            IList<ActivityEventData> waitOverlapActivityEvents = waitActivityEvents as IList<ActivityEventData> ??
                                                                     waitActivityEvents.ToList();

            if (!waitOverlapActivityEvents.Any())
            {
                logger.Trace(String.Format("Sample.{0} does not contain WaitOverlap events", sample.SampleId));
                return incTimes;
            }

            foreach (var waitOverlapActivityEvent in waitOverlapActivityEvents)
            {
                // This position splits the event list into the part before and the part after this
                // WaitOverlap. IndexOf returns the first equal entry.
                var indexOfWaitOverlapEvent = activityEvents.IndexOf(waitOverlapActivityEvent);

                // None of these lookups depend on the current WaitOverlap event, so every pass of
                // the loop finds the same WaitOverlapped block and the same neighbouring blocks.
                ActionBlock waitOverlappedActionBlock = sample.TimingInformation.ActionBlocks.FirstOrDefault(actionblock => actionblock.Type == ActionBlockType.WaitOverlapped);
                ActionBlock prePutActionBlock = FindPreviousActionBlock(sample.TimingInformation, ActionBlockType.PutIncubator, waitOverlappedActionBlock);
                ActionBlock postPutActionBlock = FindNextActionBlock(sample.TimingInformation, ActionBlockType.PutIncubator, waitOverlappedActionBlock);
                ActionBlock injectActionBlock = FindNextActionBlock(sample.TimingInformation, ActionBlockType.InjectSample, waitOverlappedActionBlock);

                // Without a put-incubator block before the wait there is no start point, so no
                // incubation span is added, but the exposure lookup below still runs.
                if (waitOverlappedActionBlock != null && prePutActionBlock != null)
                {
                    // Stays zero when neither a later put nor an inject block exists, and that
                    // zero span is still logged and added.
                    TimeSpan incTime = new TimeSpan(0);

                    if (postPutActionBlock != null && injectActionBlock != null)
                    {
                        int indexOfPostPutActionBlock = sample.TimingInformation.ActionBlocks.IndexOf(postPutActionBlock);
                        int indexOfInjectActionBlock = sample.TimingInformation.ActionBlocks.IndexOf(injectActionBlock);

                        // Whichever of the later put and the inject comes first in block order
                        // ends the incubation. For example, if the earlier put stops at 10:00:00
                        // and the later put starts at 10:05:30 ahead of the inject, the span is 5
                        // min 30 s.
                        if (indexOfPostPutActionBlock < indexOfInjectActionBlock)
                        {
                            incTime = postPutActionBlock.ExecutionStartTime - prePutActionBlock.ExecutionStopTime;
                        }
                        else
                        {
                            incTime = injectActionBlock.ExecutionStartTime - prePutActionBlock.ExecutionStopTime;
                        }
                    }
                    else if (injectActionBlock != null)
                    {
                        incTime = injectActionBlock.ExecutionStartTime - prePutActionBlock.ExecutionStopTime;
                    }

                    string formatedTimeSpanString = string.Format(CultureInfo.InvariantCulture,
                                                                   "Sample incubation time: {0}",
                                                                   FormatTimeSpan(incTime));
                    logger.Info(formatedTimeSpanString);
                    incTimes.Add(incTime);

                }

                // this event refers to the first put which starts the first incubation time
                // but it is only interesting, if the overlapped time is for for example a spme
                IEnumerable<ActivityEventData> transPutEvents = activityEvents.Where(evnt => evnt.EventName == "TransportVialPutTargetBegin");
                // Keeps only the vial put events that come before this WaitOverlap in the event
                // list. The list is kept because the second-vial search below indexes into it.
                var transPutEventsBeforeWait = transPutEvents.Where(evnt => activityEvents.IndexOf(evnt) < indexOfWaitOverlapEvent).ToList();
                // The last put before the wait is the one closest to it, and its timestamp becomes
                // the exposure start.
                ActivityEventData oneIncTimeStartEvent = transPutEventsBeforeWait.LastOrDefault(evnt => evnt.EventName == "TransportVialPutTargetBegin");


                if (oneIncTimeStartEvent != null)
                {
                    // A missing ObjectId or TargetName argument skips only the exposure span for
                    // this event. Any incubation span from the action blocks has already been
                    // added by then.
                    ActivityEventArgumentData putVialObjectData = oneIncTimeStartEvent.EventArguments.FirstOrDefault(arg => arg.Name == "ObjectId");
                    if (putVialObjectData != null)
                    {
                        string vialObjectId = putVialObjectData.Value;

                        ActivityEventArgumentData putTargetTypeData = oneIncTimeStartEvent.EventArguments.FirstOrDefault(arg => arg.Name == "TargetName");
                        if (putTargetTypeData != null)
                        {
                            string sourceTargetName = putTargetTypeData.Value;

                            DateTime incStartTime = oneIncTimeStartEvent.TimeStamp;
                            DateTime incEndTime;

                            bool incEndFound = false;
                            // for a 8-Nozzle-Head
                            IEnumerable<ActivityEventData> spmeAdsorbs = activityEvents.Where(evnt => evnt.EventName == "SpmeAdsorbBegin");
                            // The branch depends on whether any SpmeAdsorbBegin exists anywhere in
                            // the event list, not only after this wait.
                            incEndFound = spmeAdsorbs.Count() > 0;

                            if (incEndFound)
                            {
                                // there should be exactly one spme adsorb event
                                // reading the spme adsorb event is only interesting, if this spme is required for the sample
                                ActivityEventData incEndOnOneVialEvent = spmeAdsorbs.Where(evnt => activityEvents.IndexOf(evnt) > indexOfWaitOverlapEvent)
                                    .FirstOrDefault(evnt => evnt.EventArguments.Any(arg => arg.Value == vialObjectId));

                                if (incEndOnOneVialEvent == null)
                                {
                                    // With no matching adsorb there is no end time, so the loop
                                    // moves on to the next WaitOverlap event without an exposure
                                    // span for this one.
                                    continue;
                                }

                                incEndTime = incEndOnOneVialEvent.TimeStamp;
                            }
                            else
                            {
                                // for a 96-ChannelArm at the incubator

                                // this is either a second inc. time, if one time started with "TransportVialPutTargetBegin" and there was more than one event
                                // or this is a single inc. start time, if the previous vial was the same and so there is no "TransportVialPutTargetBegin"

                                IEnumerable<ActivityEventData> penetrateEvents = activityEvents.Where(evnt => evnt.EventName == "PenetrateObject");
                                // The end of exposure is taken from the first penetrate of this
                                // vial after the wait, again matched on any argument value.
                                ActivityEventData incEndByPenetrateEvent = penetrateEvents.Where(evnt => activityEvents.IndexOf(evnt) > indexOfWaitOverlapEvent)
                                    .FirstOrDefault(evnt => evnt.EventName == "PenetrateObject" && evnt.EventArguments.Any(arg => arg.Value == vialObjectId));

                                if (incEndByPenetrateEvent == null)
                                {
                                    continue;
                                }

                                int indexOfPenetrate = activityEvents.IndexOf(incEndByPenetrateEvent);

                                IEnumerable<ActivityEventData> aspirateBeginEvents = activityEvents.Where(evnt => evnt.EventName == "AspirateBegin");
                                // Any AspirateBegin after the penetrate counts, whatever its
                                // arguments. The first one found sets the end time.
                                IEnumerable<ActivityEventData> aspirateBeginAfterPenetrate = aspirateBeginEvents.Where(evnt => activityEvents.IndexOf(evnt) > indexOfPenetrate);

                                ActivityEventData aspirateBeginOnVial = aspirateBeginAfterPenetrate.FirstOrDefault(evnt => evnt.EventName == "AspirateBegin");

                                if (aspirateBeginOnVial == null)
                                {
                                    continue;
                                }

                                // If the target, for example, received the vial at 10:00:00 and
                                // the aspirate began at 10:12:15, the span is 12 min 15 s and is
                                // logged as "12 min. 15 s." in the target name.
                                incEndTime = aspirateBeginOnVial.TimeStamp;
                                
                                // The body runs at most once, because every path through it ends
                                // in break. It only runs when at least two put events came before
                                // the wait.
                                while (transPutEventsBeforeWait.Count() > 1)
                                {
                                    // oneIncTimeStartEvent is the last element of this list, so
                                    // stepping one index back gives the put event just before it.
                                    // That index is at least 1 whenever the count is above one.
                                    int secondPutEventIndex = transPutEventsBeforeWait.IndexOf(oneIncTimeStartEvent);
                                    ActivityEventData secondIncStartEvent = transPutEventsBeforeWait.ElementAtOrDefault(secondPutEventIndex - 1);
                                    if (secondIncStartEvent == null)
                                    {
                                        // Any missing piece of the second vial's data skips only
                                        // the second vial's exposure time.
                                        break;
                                    }
                                    ActivityEventArgumentData putVialObjectData2 = secondIncStartEvent.EventArguments.FirstOrDefault(arg => arg.Name == "ObjectId");
                                    if (putVialObjectData2 == null)
                                    {
                                        break;
                                    }
                                    string vialObjectId2 = putVialObjectData2.Value;

                                    ActivityEventArgumentData putTargetTypeData2 = secondIncStartEvent.EventArguments.FirstOrDefault(arg => arg.Name == "TargetName");
                                    if (putTargetTypeData2 == null)
                                    {
                                        break;
                                    }
                                    string sourceTargetName2 = putTargetTypeData2.Value;

                                    DateTime incStartTime2 = secondIncStartEvent.TimeStamp;

                                    // The second vial's end is found the same way as the first:
                                    // its first penetrate after the wait, then the first
                                    // AspirateBegin after that penetrate.
                                    ActivityEventData incEndByPenetrateEvent2 = penetrateEvents.Where(evnt => activityEvents.IndexOf(evnt) > indexOfWaitOverlapEvent).FirstOrDefault(evnt => evnt.EventName == "PenetrateObject" && evnt.EventArguments.Any(arg => arg.Value == vialObjectId2));
                                    if (incEndByPenetrateEvent2 == null)
                                    {
                                        break;
                                    }

                                    int indexOfPenetrate2 = activityEvents.IndexOf(incEndByPenetrateEvent2);

                                    ActivityEventData aspirateBeginOnVial2 = aspirateBeginEvents.Where(evnt => activityEvents.IndexOf(evnt) > indexOfPenetrate2).FirstOrDefault(evnt => evnt.EventName == "AspirateBegin");
                                    if (aspirateBeginOnVial2 == null)
                                    {
                                        break;
                                    }

                                    DateTime incEndTime2 = aspirateBeginOnVial2.TimeStamp;

                                    TimeSpan incTime2 = incEndTime2 - incStartTime2;

                                    // Zero or negative spans are dropped, so an end event logged
                                    // before its put event adds nothing.
                                    if (incTime2.TotalSeconds > 0)
                                    {
                                        incTimes.Add(incTime2);
                                        // Argument {1} is the formatted span and {0} is the target
                                        // name, so the message reads time first, then target.
                                        string formatedTimeSpanString = string.Format(CultureInfo.InvariantCulture, "Sample exposure time of 2nd vial: {1} in {0}", sourceTargetName2, FormatTimeSpan(incTime2));
                                        logger.Info(formatedTimeSpanString);
                                    }

                                    break;
                                }
                            }

                            // incEndTime is assigned on every path that reaches this line, because
                            // each branch either sets it or skips ahead with continue.
                            var incTimeSpan = incEndTime - incStartTime;

                            // As for the second vial, only a span of more than zero seconds is
                            // added and logged.
                            if (incTimeSpan.TotalSeconds > 0)
                            {
                                incTimes.Add(incTimeSpan);
                                string formatedTimeSpanString = string.Format(CultureInfo.InvariantCulture,
                                                                               "Sample exposure time: {1} in {0}",
                                                                               sourceTargetName,
                                                                               FormatTimeSpan(incTimeSpan));
                                logger.Info(formatedTimeSpanString);
                            }
                        }
                    }
                }
            }
            return incTimes;
        }

        /// <summary>
        /// Writes each event's ToString at debug level. The caller already checks the level, and
        /// the check here repeats it for other callers.
        /// </summary>
        private static void LogAllActivityEvents(IEnumerable<ActivityEventData> activityEvents)
        {
            if (!logger.IsDebugEnabled)
            {
                return;
            }
            foreach (var e in activityEvents)
            {
                logger.Debug(string.Format("ActivityEvent {0}", e));
            }
        }

        /// <summary>
        /// will try to fetch signale from the GC and will analyse
        /// how long it took from inserting the SC
        /// to agitation end
        /// </summary>
        /// <param name="sample"></param>
        public void LogInjectedToReadyTime(ISample sample)
        {
            DateTime executionStartTime = sample.ParserEnvironment.ExecutionStartTime;
            DateTime executionEndTime = sample.ParserEnvironment.ExecutionEndTime;
            // try to fetch signals
            ActionBlock injectBlock = sample.TimingInformation.ActionBlocks.FirstOrDefault(actionblock => actionblock.Type == ActionBlockType.InjectSample);
            if (injectBlock == null)
            {
                return;
            }
            DateTime injectStart = injectBlock.ExecutionStartTime;
            DateTime injectEnd = injectBlock.ExecutionStopTime;
            // The collector is asked only for events between the parser environment's execution
            // start and end, so signals outside that window are never seen.
            List<SignalEvent> signalEvents = signalEventCollector.GetEvents(executionStartTime, executionEndTime).ToList();

            // List.Sort is not stable, so events with equal timestamps may come out in any order
            // relative to each other.
            signalEvents.Sort(CompareSignalEventByTimeStamp);
            // Duplicates, as judged by SignalEventObjectIdComparer, are removed before the lookup,
            // so the machine-data service is called once per distinct event instead of once per
            // event.
            IEnumerable<SignalEvent> distinctEvents = signalEvents.Distinct(new SignalEventObjectIdComparer());
            List<IMachineObjectData> machineObjects = distinctEvents.Select(signalEvent => machineDataService.GetMachineObject(MachineObjectReference.FromObject("unknown", "unknown", signalEvent.ObjectId))).ToList();
            foreach (SignalEvent signalEvent in signalEvents)
            {
                List<IMachineObjectData> mo = machineObjects;
                // The null check skips lookups that returned no object.
                IMachineObjectData data = mo.FirstOrDefault(mo1 => mo1 != null && mo1.ObjectId.Equals(signalEvent.ObjectId));
                // data comes from FirstOrDefault. If no looked-up object has the event's id,
                // the name is left empty.
                string infoString = string.Format("Signal event {0} | {1} | {2}", signalEvent.ObjectId, signalEvent.Timestamp, data != null ? data.Name : null);
                logger.Info(infoString);
            }
            // How to find the GC signals that belongs to an orginal? is there a corresponding SC...? easiest way is to fetch them
            MachineObjectReference injectedSignalReference = GetAssociatedInjectedSignal(sample);
            if (injectedSignalReference == null)
            {
                return;
            }
            MachineObjectReference readySignalReference = GetAssociatedReadySignal(sample);
            if (readySignalReference == null)
            {
                return;
            }
            IEnumerable<SignalEvent> injectedEvents = signalEvents.Where(signal => signal.ObjectId == injectedSignalReference.ObjectId);
            if (injectedEvents.Count() == 0)
            { // noting to do
                return;
            }
            // Only an Injected signal stamped within the inject block's start and stop times
            // counts. Earlier or later injections in the window are ignored.
            SignalEvent injectedEvent = injectedEvents.FirstOrDefault(signalEvent => injectStart <= signalEvent.Timestamp && signalEvent.Timestamp <= injectEnd);
            if (injectedEvent != null)
            {
                int injectedIndex = signalEvents.IndexOf(injectedEvent);
                // The search starts at the injected event itself, so if the Ready and Injected
                // references share an object id, the injected event is found and the time is zero.
                // FindIndex returns -1 when nothing matches, and the range check below rejects
                // that.
                int readyIndex = signalEvents.FindIndex(injectedIndex, signalEvent => signalEvent.ObjectId == readySignalReference.ObjectId);
                if (0 <= readyIndex && readyIndex < signalEvents.Count)
                {
                    SignalEvent readyEvent = signalEvents[readyIndex];
                    TimeSpan timeSpan = readyEvent.Timestamp - injectedEvent.Timestamp;
                    string infoString = string.Format(CultureInfo.InvariantCulture, "GC Injected-to-Ready time: {0}", FormatTimeSpan(timeSpan));
                    logger.Info(infoString);
                }
            }
        }

        /// <summary>
        /// will try to fetch signale from the GC and will analyse
        /// how long it took from inserting the SC
        /// to agitation end
        /// </summary>
        /// <param name="sample"></param>
        public TimeSpan GetInjectedToReadyTime(ISample sample)
        {
            TimeSpan result = TimeSpan.Zero;

            DateTime executionStartTime = sample.Context.ParserEnvironment.ExecutionStartTime;
            DateTime executionEndTime = sample.Context.ParserEnvironment.ExecutionEndTime;
            // try to fetch signals
            ActionBlock injectBlock = sample.TimingInformation.ActionBlocks.FirstOrDefault(actionblock => actionblock.Type == ActionBlockType.InjectSample);
            if (injectBlock == null)
            {
                // The PrepAhead block's start and stop times then bound the Injected signal search
                // in the same way as the inject block's.
                injectBlock = sample.TimingInformation.ActionBlocks.FirstOrDefault(actionBlock => actionBlock.Type == ActionBlockType.PrepAhead);
                if(injectBlock==null){
                    return result;
                }
            }
            DateTime injectStart = injectBlock.ExecutionStartTime;
            DateTime injectEnd = injectBlock.ExecutionStopTime;
            List<SignalEvent> signalEvents = signalEventCollector.GetEvents(executionStartTime, executionEndTime).ToList();

            signalEvents.Sort(CompareSignalEventByTimeStamp);

            // How to find the GC signals that belongs to an orginal? is there a corresponding SC...? easiest way is to fetch them
            MachineObjectReference injectedSignalReference = GetAssociatedInjectedSignal(sample);
            if (injectedSignalReference == null)
            {
                return result;
            }
            MachineObjectReference readySignalReference = GetAssociatedReadySignal(sample);
            if (readySignalReference == null)
            {
                return result;
            }
            IEnumerable<SignalEvent> injectedEvents = signalEvents.Where(signal => signal.ObjectId == injectedSignalReference.ObjectId);
            if (injectedEvents.Count() == 0)
            { // noting to do
                return result;
            }
            // If no Injected event lies inside the block's time range, the result stays zero.
            SignalEvent injectedEvent = injectedEvents.FirstOrDefault(signalEvent => injectStart <= signalEvent.Timestamp && signalEvent.Timestamp <= injectEnd);
            if (injectedEvent != null)
            {
                int injectedIndex = signalEvents.IndexOf(injectedEvent);
                int readyIndex = signalEvents.FindIndex(injectedIndex, signalEvent => signalEvent.ObjectId == readySignalReference.ObjectId);
                if (0 <= readyIndex && readyIndex < signalEvents.Count)
                {
                    SignalEvent readyEvent = signalEvents[readyIndex];
                    // For example, an Injected signal at 10:00:02 followed by a Ready signal at
                    // 10:03:47 gives 3 min 45 s.
                    result = readyEvent.Timestamp - injectedEvent.Timestamp;                    
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the Injected parameter of the sample's "GCDescription" machine object. Returns
        /// null when there is no such object, no such parameter, or the parameter's value is not a
        /// MachineObjectReference.
        /// </summary>
        internal MachineObjectReference GetAssociatedInjectedSignal(ISample sample)
        {
            MachineObjectReference result = null;
            IMachineObjectData gcData = GetCsFromSample(sample);
            if (gcData == null)
            {
                return null;
            }
            IParameter injectedPar = MachineObjectHelper.GetParameter("Injected", gcData);
            if (injectedPar != null)
            {
                result = injectedPar.Value as MachineObjectReference;
            }
            return result;
        }

        /// <summary>
        /// Same lookup as GetAssociatedInjectedSignal, but for the Ready parameter. Both calls run
        /// a separate GetCsFromSample query.
        /// </summary>
        internal MachineObjectReference GetAssociatedReadySignal(ISample sample)
        {
            MachineObjectReference result = null;
            IMachineObjectData gcData = GetCsFromSample(sample);
            if (gcData == null)
            {
                return null;
            }
            IParameter readyPar = MachineObjectHelper.GetParameter("Ready", gcData);
            if (readyPar != null)
            {
                result = readyPar.Value as MachineObjectReference;
            }
            return result;
        }

        private IMachineObjectData GetCsFromSample(ISample sample)
        {
            // An empty or null client role name means there is no object to look up, so both
            // signal lookups return null.
            if (string.IsNullOrEmpty(sample.Context.ClientRoleName))
            {
                return null;
            }
            IMachineObjectData csReference = null;

            IEnumerable<IMachineObjectData> gcs = machineDataService.GetMachineObjectByName(sample.Context.ClientRoleName);
            // The loop does not break, so if several objects with this name have the
            // "GCDescription" description, the last one wins.
            foreach (IMachineObjectData gc in gcs)
            {
                if (gc.MachineObjectDescription.Name == "GCDescription")//there may be various CS objects but only one has an injected signal
                {
                    csReference = gc;
                }
            }
            return csReference;
        }

        /// <summary>
        /// Dumps the sample's activity session as a timestamped table at debug level. It fetches
        /// the events itself instead of taking them as a parameter, and does nothing when debug
        /// logging is off.
        /// </summary>
        internal void LogActivityEventTable(ISample sample)
        {
            if (!logger.IsDebugEnabled)
            {
                return;
            }
            IEnumerable<ActivityEventData> activityEvents = sample.Context.ActivitySession.GetActivityEvents();
            logger.Debug("Activity Event Table for sample scope " + sample.Context.ActivitySession.ScopeId);
            foreach (ActivityEventData activityEvent in activityEvents)
            {
                // Timestamps are shown to the millisecond, without the date.
                logger.Debug(activityEvent.TimeStamp.ToString("HH:mm:ss.fff") + ": " + activityEvent.EventName);
                if (activityEvent.EventArguments != null)
                {
                    foreach (var act in activityEvent.EventArguments)
                    {
                        logger.Debug(" - " + act.Name + ": " + act.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Scans backwards from the given block for the nearest block of the given type. Returns
        /// null when the block is first in the list, not in it at all (index -1), or has no earlier
        /// block of that type.
        /// </summary>
        private static ActionBlock FindPreviousActionBlock(Job job, ActionBlockType actionBlockType, ActionBlock actionBlock)
        {
            int indexOfActionBlock = job.ActionBlocks.IndexOf(actionBlock);

            if (indexOfActionBlock <= 0)
            {
                return null;
            }

            ActionBlock previousActionBlock = null;

            for (int indexOfPreviousActionBlock = indexOfActionBlock - 1; indexOfPreviousActionBlock >= 0; indexOfPreviousActionBlock--)
            {
                if (job.ActionBlocks[indexOfPreviousActionBlock].Type == actionBlockType)
                {
                    previousActionBlock = job.ActionBlocks[indexOfPreviousActionBlock];
                    break;
                }
            }

            return previousActionBlock;
        }

        /// <summary>
        /// Scans forwards for the nearest later block of the given type, returning null for the
        /// last block. A block not in the list gives index -1, so the scan then starts at index 0
        /// and covers the whole list.
        /// </summary>
        public static ActionBlock FindNextActionBlock(Job job, ActionBlockType actionBlockType, ActionBlock actionBlock)
        {
            int indexOfActionBlock = job.ActionBlocks.IndexOf(actionBlock);

            if (indexOfActionBlock >= job.ActionBlocks.Count - 1)
            {
                return null;
            }

            ActionBlock nextActionBlock = null;

            for (int indexOfNextActionBlock = indexOfActionBlock + 1; indexOfNextActionBlock < job.ActionBlocks.Count; indexOfNextActionBlock++)
            {
                if (job.ActionBlocks[indexOfNextActionBlock].Type == actionBlockType)
                {
                    nextActionBlock = job.ActionBlocks[indexOfNextActionBlock];
                    break;
                }
            }

            return nextActionBlock;
        }

        /// <summary>
        /// Orders signal events by timestamp only; it is used as the Comparison for List.Sort.
        /// </summary>
        private static int CompareSignalEventByTimeStamp(SignalEvent event1, SignalEvent event2)
        {
            return event1.Timestamp.CompareTo(event2.Timestamp);
        }

        /// <summary>
        /// Drops milliseconds and folds days into hours. For example, 1 day 2 h 3 min 4 s gives "26
        /// hour(s) 03 min. 04 s.", 4 min 9 s gives "04 min. 09 s.", and 59.9 s gives "59s.".
        /// </summary>
        private static string FormatTimeSpan(TimeSpan timespan)
        {
            if (timespan.Hours + timespan.Days * 24 > 0)
            {
                return string.Format("{0:D2} hour(s) {1:D2} min. {2:D2} s.", timespan.Hours + (timespan.Days * 24), timespan.Minutes, timespan.Seconds);
            }
            if (timespan.Minutes > 0)
            {
                return string.Format("{0:D2} min. {1:D2} s.", timespan.Minutes, timespan.Seconds);
            }
            return string.Format("{0}s.", timespan.Seconds);
        }
    }
}
