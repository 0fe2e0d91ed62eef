namespace Telbezo.Palplus.Base.Exceptions
{
    /// <summary>
    /// In some cases, a static state is not sufficient and a method may even require access to optional parameters
    /// If this occurs, the PalSchedulerMissedCacheHitException for an optimization is thrown at build time
    /// </summary>    
    public class PalSchedulerMissedCacheHitException : PalException
    {
        /// <summary>
        /// Initializes a new instance of the PalSchedulerMissedCacheHitException class.
        /// </summary>
        /// <param name="missingMethodHash">Hash of the method call arguments that are missing in the cache</param>
        public PalSchedulerMissedCacheHitException(string missingMethodHash)
        {
        }
    }
}
