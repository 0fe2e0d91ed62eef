/*
 * Adds nothing to DriverException. Its constructors forward a message and an optional inner
 * exception, so callers can catch this kind separately.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
	public class DriverCommunicationException : DriverException
	{
        public DriverCommunicationException(string message) : base(message)
        {
        }

        public DriverCommunicationException(string message, Exception innerException) : base(message, innerException)
        {
        }
	}
}
