/*
 * Exception derived from PalException; both constructors pass the message, and optionally an inner
 * exception, straight to the base.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalSharedSpaceException : PalException
    {
        public PalSharedSpaceException(string message) : base(message)
        {
        }

        public PalSharedSpaceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
