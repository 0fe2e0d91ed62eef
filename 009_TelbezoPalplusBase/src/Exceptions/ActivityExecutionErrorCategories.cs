namespace Telbezo.Palplus.Base.Exceptions
{
    /// <summary>
    /// Reason categories why an Activity may throw an <see cref="ActivityExecutionException"/>
    /// </summary>
    public enum ActivityExecutionErrorCategories
    {
        /// <summary>None.</summary>
        None = 0,
        /// <summary>
        /// Each value equals the base code of the same-named group in ActivityExecutionError, so
        /// change both enums together.
        /// </summary>
        CollisionOccured = 100,
        ImpactNotFound = 200,
        BarcodeError = 300,
        VialNotFound = 400,
        FakeInjectionFailed = 500,
        CalibrationError = 600,
        PreconditionViolated = 1000,
        PostconditionViolated = 1500,
        /// <summary>
        /// General codes start at 9000, leaving the values between 1500 and 9000 free.
        /// </summary>
        General = 9000
    }
}
