/*
 * Reply side of a lightweight HTTP channel: the response for a request context is sent either
 * synchronously or through Begin/End calls, each with or without a timeout.
 */
using System;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
	internal interface ILiteHttpReplyChannel
	{
		IAsyncResult BeginSendResponse(HttpRequestContext context, Message message, TimeSpan timeout, AsyncCallback callback, object state);
		IAsyncResult BeginSendResponse(HttpRequestContext context, Message message, AsyncCallback callback, object state);
		/// <summary>
		/// Completes one BeginSendResponse call by taking its IAsyncResult, as the standard async
		/// pattern requires.
		/// </summary>
		void EndSendResponse(IAsyncResult result);
		void SendResponse(HttpRequestContext context, Message message, TimeSpan timeout);
		void SendResponse(HttpRequestContext context, Message message);
		void Abort();
		void ReturnRequestContext(HttpRequestContext requestContext);
	}
}
