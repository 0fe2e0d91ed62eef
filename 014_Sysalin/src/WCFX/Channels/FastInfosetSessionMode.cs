/*
 * Two scopes for Fast Infoset sessions; PerEncoder is zero and so the default.
 */
namespace Sysalin.WCFX.Channels
{
	public enum FastInfosetSessionMode
	{
		PerEncoder,
		PerThread
	}
}
