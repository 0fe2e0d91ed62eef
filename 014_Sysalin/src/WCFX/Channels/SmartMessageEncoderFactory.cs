/*
 * Builds one encoder factory for each binding element in the given collection, keeps them in
 * collection order, and remembers the encoder of the element that is the collection's Default. A
 * single SmartMessageEncoder is created once in the constructor over this factory, and Encoder
 * returns that same instance on every call.
 */
using System.Collections.Generic;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// A MessageEncoder factory that returns a single encoder built over multiple contained encoder factories.
    /// </summary>
    internal class SmartMessageEncoderFactory : MessageEncoderFactory
    {
        MessageEncoder _messageEncoder;

        internal MessageEncoder _defaultEncoder;
        internal MessageVersion _messageVersion;
        internal List<MessageEncoderFactory> _containedFactories = new List<MessageEncoderFactory>();

        public SmartMessageEncoderFactory(MessageEncodingBindingElementCollection bindingElements, MessageVersion messageVersion)
        {
            for (int i = 0; i < bindingElements.Count; i++)
            {
                MessageEncodingBindingElement binding = bindingElements[i];
                MessageEncoderFactory messageEncoderFactory = binding.CreateMessageEncoderFactory();
                _containedFactories.Add(messageEncoderFactory);

                // Compares references with the collection's Default; if no element matches,
                // _defaultEncoder stays null, and if the same element appears twice the later
                // one's encoder wins.
                if (bindingElements[i] == bindingElements.Default)
                    _defaultEncoder = messageEncoderFactory.Encoder;
            }

            _messageVersion = messageVersion;
            // Created after the list and message version are filled, so anything it reads from
            // this while being constructed is already set.
            _messageEncoder = new SmartMessageEncoder(this);
        }

        public override MessageEncoder Encoder
        {
            get
            {
                return _messageEncoder;
            }
        }
        public override MessageVersion MessageVersion
        {
            get
            {
                return _messageVersion;
            }
        }
    }
}
