/*
 * DriverException subtype with no members of its own. Each constructor only hands the message and
 * an optional inner exception to the base class.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
	public class DriverOfflineException : DriverException 
	{

        public DriverOfflineException(string message)
            : base(message)
        {
        }

        public DriverOfflineException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
	}
}
