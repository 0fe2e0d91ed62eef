/*
 * HTTP credential check; Validate returns nothing, so rejection can only be signalled by throwing.
 */
namespace Sysalin.WCFX.Channels
{
	internal interface IHttpUsernamePasswordValidator
	{
		void Validate(string userName, string password);
	}
}
