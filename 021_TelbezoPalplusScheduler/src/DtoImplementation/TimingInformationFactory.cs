using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Converts a method's stored timing information (entity), its transfer form (DTO) and the job
    /// a sample runs as into one another.
    /// </summary>
    internal static class TimingInformationFactory
    {
        /// <summary>
        /// The job of a sample: the stored action blocks, each on the available resource it names,
        /// with its start time and duration extended by the sample parameters it names.
        /// </summary>
        public static Job CreateJobFromEntity(ISampleTimingInformation timingInformation, ISample sample,
            IEnumerable<IScriptParameter> sampleListParameters, IEnumerable<Resource> availableResources)
        {
            var entity = timingInformation as SampleTimingInfoEntity ?? CreateEntityFromDto(timingInformation);
            var parameters = (sampleListParameters ?? Enumerable.Empty<IScriptParameter>()).ToList();
            var resources = (availableResources ?? Enumerable.Empty<Resource>()).ToList();

            Job job = entity.ToJob();
            job.Id = sample.SampleId;
            job.AssociatedSample = sample;
            for (int i = 0; i < job.ActionBlocks.Count; i++)
            {
                var actionBlock = job.ActionBlocks[i];
                var stored = (ActionBlockTimingInfoEntity)entity.ActionBlocks[i];
                actionBlock.AssociatedJob = job;
                actionBlock.AssignedResource = resources.FirstOrDefault(r => r.Identifier == stored.AssignedResourceId)
                                               ?? resources.FirstOrDefault(r => r.ResourceType == stored.AssignedResourceType);
                actionBlock.AssignedResourceIndex = stored.AssignedResourceIndex;
                actionBlock.StartTimeExtension = stored.StartTimeOffsetVariableNames.Sum(name => SecondsOf(parameters, name));
                actionBlock.DurationExtension = SecondsOf(parameters, stored.DurationExtensionVariableName);
            }
            return job;
        }

        /// <summary>
        /// The entity to store for a job that has run: its action blocks as they were timed.
        /// </summary>
        public static SampleTimingInfoEntity CreateEntityFromJob(Job job)
        {
            var entity = new SampleTimingInfoEntity { StartTime = 0 };
            foreach (var actionBlock in job.ActionBlocks)
            {
                var resource = actionBlock.AssignedResource;
                entity.ActionBlocks.Add(new ActionBlockTimingInfoEntity(actionBlock.TypeId, actionBlock.Type,
                    resource == null ? ResourceType.None : resource.ResourceType, resource == null ? null : resource.Identifier,
                    actionBlock.StartTime - job.StartTime, new List<string>(), actionBlock.Duration, null)
                {
                    AssignedResourceIndex = actionBlock.AssignedResourceIndex
                });
            }
            return entity;
        }

        /// <summary>
        /// The transfer form of stored timing information, for the given sample and start time.
        /// </summary>
        public static MethodTimingInformation CreateDtoFromEntity(ISampleTimingInformation entity, string sampleId, int startTime)
        {
            return new MethodTimingInformation(sampleId, startTime,
                entity.ActionBlocks.Select(ab => (IActionBlockTimingInformation)new ActionBlockTimingInformation(ab.Id, ab.Type,
                    ab.AssignedResourceType, ab.AssignedResourceId, ab.AssignedResourceIndex, ab.StartTime, ab.Duration)));
        }

        /// <summary>
        /// The entity to store for timing information received in transfer form.
        /// </summary>
        public static SampleTimingInfoEntity CreateEntityFromDto(ISampleTimingInformation dto)
        {
            var entity = new SampleTimingInfoEntity { StartTime = dto.StartTime };
            foreach (var ab in dto.ActionBlocks)
            {
                entity.ActionBlocks.Add(new ActionBlockTimingInfoEntity(ab.Id, ab.Type, ab.AssignedResourceType,
                    ab.AssignedResourceId, ab.StartTime, new List<string>(), ab.Duration, null)
                {
                    AssignedResourceIndex = ab.AssignedResourceIndex
                });
            }
            return entity;
        }

        /// <summary>
        /// The named parameter's value in seconds (a time quantity or a number); 0 where the
        /// sample has no such parameter.
        /// </summary>
        private static int SecondsOf(IEnumerable<IScriptParameter> parameters, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return 0;
            }
            var parameter = parameters.FirstOrDefault(p => p.Name == name);
            if (parameter == null || parameter.Value == null)
            {
                return 0;
            }
            if (parameter.Value is Quantity)
            {
                return (int)((Quantity)parameter.Value).ValueSI;
            }
            return Convert.ToInt32(parameter.Value, CultureInfo.InvariantCulture);
        }
    }
}
