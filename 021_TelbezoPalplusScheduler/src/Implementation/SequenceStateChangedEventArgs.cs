using System;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Provides event data about a scheduler sequence state changed event.
    /// </summary>
    public class SequenceStateChangedEventArgs : EventArgs {
        /// <summary>
        /// Gets or sets a value indicating whether the current sample was not delivered.
        /// </summary>
        /// <value>
        /// <c>true</c> if the current sample was not delivered; otherwise, <c>false</c>.
        /// </value>
        public bool SkippedSample { get; set; }

        /// <summary>
        /// Gets or sets the ID of the job for the skipped sample.
        /// </summary>
        /// <value>
        /// The ID of the job for the skipped sample.
        /// </value>
        public string JobIdOfSkippedSample { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the sequence has been aborted.
        /// </summary>
        /// <value>
        /// <c>true</c> if sequence has been aborted; otherwise, <c>false</c>.
        /// </value>
        public bool SequenceAborted { get; set; }

        /// <summary>
        /// Gets or sets the error object, if an error caused the skip and abort.
        /// </summary>
        /// <value>
        /// The error object that caused the sequence abort.
        /// </value>
        public ILocalizableError Error { get; set; }
    }
}
