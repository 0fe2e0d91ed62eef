namespace Telbezo.Palplus.Base.Exceptions
{
    /// <summary>
    /// Enumeration holding <see cref="PalException"/> categories.
    /// </summary>
    public enum PalErrorCategories
    {
        /// <summary>
        /// No error
        /// </summary>
        None = 0,
        /// <summary>
        /// The collision occured category.
        /// </summary>
        CollisionOccured = 100,
        /// <summary>
        /// Impact not found
        /// </summary>
        ImpactNotFound = 200,
        /// <summary>
        /// Barcode error category
        /// </summary>
        BarcodeError = 300,
        /// <summary>
        /// Error type for object not found
        /// </summary>
        ObjectNotFound = 400,
        /// <summary>
        /// Error type for fake injection failed
        /// </summary>
        FakeInjectionFailed = 500,
        /// <summary>
        /// Error type for calibration error
        /// </summary>
        CalibrationError = 600,
        /// <summary>
        /// Preconditions violated
        /// </summary>
        PreconditionViolated = 1000,
        /// <summary>
        /// Postconditions violated
        /// </summary>
        PostconditionViolated = 1500,
        /// <summary>
        /// Invalid state
        /// </summary>
        InvalidState = 2000,
        /// <summary>
        /// Error type for general PAL error
        /// </summary>
        General = 9000
    }
}
