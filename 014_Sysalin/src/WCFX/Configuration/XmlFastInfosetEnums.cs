/*
 * Fast Infoset settings: a format enum whose zero value is NotSet, and a writer profile enum whose
 * zero default is Basic.
 */
namespace Sysalin.WCFX.Configuration
{
	public enum XmlFastInfosetFormatSetting
	{
		NotSet,
		Literal,
		LiteralNoIndex,
		RestrictedAlphabet,
		RestrictedAlphabetNoIndex,
		Binary,
		DotNet
	}

	public enum XmlFastInfosetWriterProfile
	{
		Basic,
		DotNet,
		Literal,
		Compact
	}
}
