/*
 * An operation behavior that also tests messages; Match takes the message by ref, so an
 * implementation can replace it as well as accept or reject it.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Sysalin.WCFX.Behaviors
{
	public interface IOperationMessageFilter: IOperationBehavior
	{
		bool Match(ref Message message);
	}
}
