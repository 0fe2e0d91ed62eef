#region


#endregion

namespace Telbezo.Palplus.SampleLibrary
    {
    /// <summary>
    /// Error reaction type
    /// </summary>
    public enum ErrorReaction
        {
        /// <summary>
        ///  Abort all measurement runs set
        /// </summary>
        OnErrorAbortAllSamples = 0,

        /// <summary>
        /// Continue with any sample left in the sample queue
        /// </summary>
        OnErrorContinue = 1,

        /// <summary>
        /// Perform a fake injection and continue
        /// </summary>
        OnErrorDoFakeInjectionAndContinue = 2,

        /// <summary>
        /// Missing vial, no output developed, cleaning sequence requested; close solvent valves and continue
        /// </summary>
        OnMissingVialContinue = 3,

        /// <summary>
        /// Missing vial, perform muted fake injection and continue
        /// </summary>        
        OnMissingVialDoFakeInjectionAndContinue = 4,

        /// <summary>
        /// Missing vial, no output developed, cleaning sequence requested; close solvent valves and continue, do not report barcode reader error
        /// </summary>
        OnMissingVialContinueAndSkipBarcodeError = 5,

        /// <summary>
        /// Continue despite barcerer reader error, do not report barcode reader error
        /// </summary>                
        SkipBarcodeError = 6,

        /// <summary>
        /// insufficient vial barcode, send cleaning cmd
        /// </summary>                        
        OnBarcodeErrorAbortSampleAndContinueSequence = 7,

        /// <summary>
        /// insufficient vial barcode and insufficient volume , send cleaning cmd
        /// </summary>                                
        OnBarcodeAndMissingVialErrorAbortSampleAndContinueSequence = 8,
        // Names the scheduler's code uses that this enum lacked.
        KeepSchedulerRunning,
        ShowMessageYesNo
        };
    }
