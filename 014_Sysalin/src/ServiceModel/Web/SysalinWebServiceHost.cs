/*
 * Hosts web services and, as the host opens, rewrites every endpoint's binding as a CustomBinding
 * chosen by its transport. Endpoints on a service-bus HTTP or HTTPS relay transport get a
 * relay-specific web behavior and raw body handling. All other endpoints get a content-negotiation
 * element with Fast Infoset encoding plugged into their binding.
 */
namespace Sysalin.ServiceModel.Web
{
  using System;
  using System.ServiceModel;
  using System.ServiceModel.Channels;
  using System.ServiceModel.Description;
  using System.ServiceModel.Web;
  using Sysalin.WCFX.Channels;

  public class SysalinWebServiceHost : WebServiceHost
  {
    private class ForceRawMapping : WebContentTypeMapper
    {
      public override WebContentFormat GetMessageFormatForContentType(string contentType)
      {
        return WebContentFormat.Raw;
      }
    }

    public SysalinWebServiceHost(object singletonInstance, params Uri[] baseAddresses) : base(singletonInstance, baseAddresses)
    {
    }

    public SysalinWebServiceHost(Type instanceType, params Uri[] baseAddresses) : base(instanceType, baseAddresses)
    {
    }

    protected override void OnOpening()
    {
      // The base call runs first so the endpoints it sets up are present in Description.Endpoints
      // before they are rewritten.
      base.OnOpening();

      foreach (ServiceEndpoint endpoint in this.Description.Endpoints)
      {
        CustomBinding cb = new CustomBinding(endpoint.Binding);
        TransportBindingElement te = cb.Elements.Find<TransportBindingElement>();
        // Relay transports are recognized by full type name, so no type from that assembly is
        // referenced here.
        if (te.GetType().FullName == "Microsoft.ServiceBus.HttpRelayTransportBindingElement" ||
          te.GetType().FullName == "Microsoft.ServiceBus.HttpsRelayTransportBindingElement")
        {
          if (endpoint.Behaviors.Find<WebHttpBehavior>() != null)
          {
            // The relay behavior takes over the removed behavior's body style and request and
            // response formats, so formatting settings carry over.
            WebHttpBehavior webBehavior = endpoint.Behaviors.Remove<WebHttpBehavior>();
            SysalinWebRelayHttpBehavior relayBehavior = new SysalinWebRelayHttpBehavior();
            relayBehavior.DefaultBodyStyle = webBehavior.DefaultBodyStyle;
            relayBehavior.DefaultOutgoingRequestFormat = webBehavior.DefaultOutgoingRequestFormat;
            relayBehavior.DefaultOutgoingResponseFormat = webBehavior.DefaultOutgoingResponseFormat;
            endpoint.Behaviors.Add(relayBehavior);
          }

          WebMessageEncodingBindingElement wbe = cb.Elements.Find<WebMessageEncodingBindingElement>();
          if (wbe != null)
            wbe.ContentTypeMapper = new ForceRawMapping();
        }
        else
        {
          ContentNegotiationBindingElement cne = new ContentNegotiationBindingElement();

          FiMessageEncodingBindingElement bee = new FiMessageEncodingBindingElement();
          // MessageVersion.None keeps messages free of a SOAP envelope, matching plain web
          // requests.
          bee.MessageVersion = MessageVersion.None;
          cne.MessageEncodings.Add(bee);
          cne.CompressionMode = SmartCompressionMode.Pessimistic;

          cb = cne.PlugIn(cb);
        }
        // The rewritten binding replaces the original for both kinds of endpoint.
        endpoint.Binding = cb;
      }
    }
  }
}
