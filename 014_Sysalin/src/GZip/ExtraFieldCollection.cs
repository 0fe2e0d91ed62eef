namespace Sysalin.GZip
{
	using System.Collections.ObjectModel;

	/// <summary>
	/// The extra fields (FEXTRA, RFC 1952 section 2.3.1.1) a GZipOutputStream writes in its header.
	/// </summary>
	public class ExtraFieldCollection : Collection<GZipHeaderField>
	{
	}
}
