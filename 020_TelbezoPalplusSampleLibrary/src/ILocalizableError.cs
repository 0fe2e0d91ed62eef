using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Informs the user about errors which occurred in the script. Each error contains category and several parameters determining the location of
	///    the script containing the error's cause. The category is one of error or warning. The parameters are used to form an understandable text
	///    containing the error category and the position in the script to the user. Additionally, erros may be raised from script to indicate a failed
	///    check.
	/// </summary>
	public interface ILocalizableError
	{
		/// <summary>
		///    Gets the error code of this error.
		/// </summary>
		int Code { get; }

		/// <summary>
		///    Gets the message to localize to display to the user.
		/// </summary>
		string LocalizationKey { get; }

		/// <summary>
		///    Gets the arguments used for localization.
		/// </summary>
		IEnumerable<object> LocalizationArguments { get; }

		/// <summary>
		///    Gets the detailed message hinting on the cause of the error.
		/// </summary>
		string Message { get; }

		/// <summary>
		///    Returns a value indicating whether this error can be localized.
		/// </summary>
		/// <returns>The localization is possible if the localization argument enumeration is not empty.</returns>
		bool IsLocalizable();

		/// <summary>
		///    Goes one step up in the chain by replacing the error's localization key.
		/// </summary>
		/// <remarks>
		///    The first error after a parser error occurred always is a runtime check error with the localization key '$RuntimeCheck_RCSC'. Only the second
		///    error explains the problem in detail. Therefore, the first error provides the least information possible.
		/// </remarks>
		void ReplaceLocalizationKey(string newLocalizationKey);
	}
}
