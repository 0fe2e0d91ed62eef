namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Implementing class guarantees initialization of referenced objects
    /// </summary>
    public interface IPartialSerialized
    {
        /// <summary>
        /// Completes the deserialization.
        /// </summary>
        void CompleteDeserialization(params object[] initializingObjects);
    }
}
