/*
 * Turns library exceptions into driver exceptions and builds their message text. GetMessage
 * prefers a localized message for PalException input and falls back to the plain exception
 * message. ToDriverException picks a subclass of DriverException by the exception's exact runtime
 * type and wraps the original as its inner exception.
 */
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using System;
using System.Linq;
namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
	/// <summary>
	/// Base class for all exceptions thrown from the PalPlusDriver object.
	/// </summary>
	public class DriverException : Exception
	{        
		public DriverException(String message) : base(message) { }

		public DriverException(String message, Exception innerException) : base(message, innerException) { }



		#region Internal methods and utilities

		internal static String GetMessage(Exception exception)
		{
			// Define return value
			if (exception == null)
			{
				// A null exception gives a null message, not an empty string.
				return null;
			} 

			// Get palexception
			var palexception = exception as PalException;
			if (palexception != null)
			{
				var message = palexception.GetLocalizedMessage();
				if (message != null)
				{
					return message;
				}
				else if (palexception.LocalizationArguments != null && palexception.LocalizationArguments.Any())
				{
					// With no localized text, the arguments are appended to the raw message, e.g.
					// "Failed (args=3,x)".
					return String.Format("{0} (args={1})", palexception.Message, String.Join(",", palexception.LocalizationArguments.Select(a=>a.ToString()).ToArray()));
				}
				else
				{
					return palexception.Message;
				}
			}
			else
			{
				// Simply bypass exception content
				return exception.Message;
			}
		}

		internal static String GetMessage(String preFixMessage, Exception exception)
		{
			// A null or empty prefix yields the bare message; otherwise the two parts are joined
			// by one space.
			if (String.IsNullOrEmpty(preFixMessage))
			{
				return GetMessage(exception);
			}

			// Define return value
			return String.Format("{0} {1}", preFixMessage, GetMessage(exception));
		}

		internal static DriverException ToDriverException(PalException palException)
		{
			return ToDriverException(null, palException);
		}

		internal static DriverException ToDriverException(string message, PalException palException)
		{
			var resultmessage = message;
			// A caller-supplied message wins; a null or empty one falls back to the exception's
			// own message.
			if(string.IsNullOrEmpty(resultmessage))
			{
				resultmessage = GetMessage(palException);
			}

			if (palException != null)
			{
				// The checks compare exact types, so a subclass of any listed type matches none of
				// them and becomes a plain DriverException.
				var type = palException.GetType();
				if(typeof(PalAccessDeniedException) == type)
				{
					return new DriverAccessDeniedException(resultmessage, palException);
				}

				if(typeof(PalOperationFailedException) == type
					 ||typeof(PalInvalidOperationException) == type)
				{
					return new DriverOperationFailedException(resultmessage, palException);
				}

				if(typeof(PalResourceException) == type || typeof(PalInvalidResourceException) == type)
				{
					return new DriverResourceException(resultmessage, palException);
				}

				if(typeof(PalResourceNotAvailableException) == type)
				{
					return new DriverResourceNotAvaiableException(resultmessage, palException);
				}

				if (typeof(PalAbortActivityException) == type)
				{
					return new DriverAbortActivityException(resultmessage, palException);
				}

				if (typeof(PalActivityRuntimeError) == type)
				{
					return new DriverActivityRuntimeError(resultmessage, (PalActivityRuntimeError)palException);
				}
			}

			// Also reached for a null palException; with no message given, the result's message is
			// then null.
			return new DriverException(resultmessage, palException);
		}

		#endregion
	}
}
