/*
 * Picks a MessageEncoder from the value of an Accept header.
 */
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
	internal interface IMessageEncoderSelector
	{
		MessageEncoder SelectEncoder(string accept);
	}
}
