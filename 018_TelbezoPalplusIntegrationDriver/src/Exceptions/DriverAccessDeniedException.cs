/*
 * Exception type derived from DriverException that adds no members. Both constructors only pass
 * the message, and optionally an inner exception, to the base.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
	public class DriverAccessDeniedException : DriverException 
	{

        public DriverAccessDeniedException(string message)
            : base(message)
        {
        }

        public DriverAccessDeniedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
	}
}
