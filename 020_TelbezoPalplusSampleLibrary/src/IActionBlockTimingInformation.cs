#region

using System;

#endregion

namespace Telbezo.Palplus.SampleLibrary
    {
    /// <summary>
    /// Interface for data supposed to be assigned to action blocks
    /// </summary>
    public interface IActionBlockTimingInformation
        {
        /// <summary>
        /// ID of the action block
        /// </summary>
        int Id
            { 
            // Id is read-only through this interface.
            get; 
            }

        /// <summary>
        /// Type of the action block
        /// </summary>
        TimingInformation.ActionBlockType Type
            { 
            get; 
            }

        /// <summary>
        /// Type of the assigned resource
        /// </summary>
        TimingInformation.ResourceType AssignedResourceType
            { 
            get; 
            }

        /// <summary>
        /// ID of the assigned resource
        /// </summary>
        string AssignedResourceId
            { 
            get; 
            // Of the resource fields, only the ID can be set. The type and the index are
            // read-only.
            set; 
            }

        /// <summary>
        /// Index of the assigned resource
        /// </summary>
        int AssignedResourceIndex
            { 
            get; 
            }

        /// <summary>
        /// Start time of the current block
        /// </summary>
        int StartTime
            { 
            get;
            // Start time and duration are both ints with no unit stated here. Implementations must
            // agree on one.
            set;
            }

        /// <summary>
        /// Duration of the current action block
        /// </summary>
        int Duration
            { 
            get;
            set;
            }
        }
    }
