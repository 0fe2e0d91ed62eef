/*
 * Numeric error codes for activity failures; they sort by value, not declaration order, so
 * VialNotFound is 400 though declared after 500.
 */
namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    public enum ActivityRuntimeErrorCodes
    {
        None = 0,
        CollisionOccured = 100,
        ImpactNotFound = 200,
        BarcodeError = 300,
        FakeInjectionFailed = 500,
        VialNotFound = 400,
        CalibrationError = 600,
        PreconditionViolated = 1000,
        PostconditionViolated = 1500,
        General = 9000,
    }
}
