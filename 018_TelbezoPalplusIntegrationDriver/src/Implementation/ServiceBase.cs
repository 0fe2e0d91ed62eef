/*
 * Common base for driver services. It holds the driver and the machine remote service, both of
 * which must be non-null, and offers a connection check plus helpers that log an error and throw a
 * driver exception wrapping the cause. Every Raise helper throws instead of returning, so callers
 * can write throw Raise...(e) and the compiler sees that the path ends there.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.PalPlusApi.Remote;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal abstract class ServiceBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ServiceBase).FullName);
        internal PalPlusDriver Driver { get; private set; }
        protected readonly IMachineRemoteService machineRemoteService;
        internal ServiceBase(PalPlusDriver driver, IMachineRemoteService machineRemoteService)
        {
            if (driver == null)
            {
                throw new ArgumentNullException("driver");
            }
            if (machineRemoteService == null)
            {
                throw new ArgumentNullException("machineRemoteService");
            }
            Driver = driver;
            this.machineRemoteService = machineRemoteService;
        }

        protected internal virtual void CheckConnected()
        {
            // Throws DriverException when the remote service reports no connection. The method is
            // virtual so a derived service can replace the check.
            if (!machineRemoteService.IsConnected)
            {
                throw new DriverException("The Driver is currently not connected.");
            }
        }

        internal static DriverCommunicationException RaiseDriverCommunicationError(Exception e)
        {
            // Builds the message from a fixed text and the cause, and logs it with the wrapping
            // exception before throwing.
            string message = DriverException.GetMessage("A communication error occured!", e);
            var ex = new DriverCommunicationException(message, e);
            logger.ErrorException(message, ex);
            throw ex;
        }

        internal static DriverException RaiseInternalDriverError(Exception e)
        {
            string message = DriverException.GetMessage("Internal Error!", e);
            var ex = new DriverException(message, e);
            logger.ErrorException(message, ex);
            throw ex;
        }

        protected static DriverException RaiseDriverException(Base.Exceptions.PalException palException)
        {
            // Passes a null message to the overload below. That overload throws, so the outer
            // throw is never reached.
            throw RaiseDriverException(null, palException);
        }

        protected static DriverException RaiseDriverException(string message, Base.Exceptions.PalException palException)
        {
            string message2 = DriverException.GetMessage(message, palException);
            var ex = new DriverException(message2, palException);
            logger.ErrorException(message2, ex);
            throw ex;
        }

        protected static DriverException RaiseDriverOperationFailed(string message, Exception exception)
        {
            // The message passed in is used only for the log entry. The exception's own message
            // comes from the cause alone.
            string palMessage = DriverException.GetMessage(exception);
            var ex = new DriverOperationFailedException(palMessage, exception);
            logger.ErrorException(message, ex);
            throw exception;
        }

    }
}
