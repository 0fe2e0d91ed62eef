/*
 * Endpoint behavior that spreads one set of compression settings over every operation of an
 * endpoint's contract by attaching an EnvelopeBehavior to each. On the client side and the
 * dispatch side alike, an operation that already has an EnvelopeBehavior keeps it, and the others
 * get a new one. Each new one is built with the side's dispatcher flag and a copy of the current
 * property values. The settings are copied when WCF applies the behavior, so changing them
 * afterwards does not reach behaviors already attached.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Dispatcher;
using Sysalin.WCFX.Channels;

namespace Sysalin.WCFX.Behaviors
{
    public class EnvelopeEndpointBehavior : IEndpointBehavior
    {

        private EncodingCompressionMethod method;
        private int threshold;
        private int level;
        private bool incomming;
        private bool outgoing;

        /// <summary>
        /// Defaults: GZip at level 3, both directions processed, threshold 0.
        /// </summary>
        public EnvelopeEndpointBehavior()
        {
            this.CompressionLevel = 3;
            this.CompressionMethod = EncodingCompressionMethod.GZip;
            this.ProcessIncomming = true;
            this.ProcessOutgoing = true;
            this.CompressionThreshold = 0;
        }

        void IEndpointBehavior.AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        void IEndpointBehavior.ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            foreach (OperationDescription desc in endpoint.Contract.Operations)
            {
                // Find returns null when the operation has no EnvelopeBehavior; an existing one is
                // left untouched.
                if (desc.Behaviors.Find<EnvelopeBehavior>() == null)
                {
                    // false marks the client side; the dispatch path passes true.
                    desc.Behaviors.Add(this.CreateEnvelopeBehavior(desc, false));
                }
            }
        }

        void IEndpointBehavior.ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            foreach (OperationDescription desc in endpoint.Contract.Operations)
            {
                if (desc.Behaviors.Find<EnvelopeBehavior>() == null)
                {
                    desc.Behaviors.Add(this.CreateEnvelopeBehavior(desc, true));
                }
            }
        }

        void IEndpointBehavior.Validate(ServiceEndpoint endpoint)
        {
        }

        /// <summary>
        /// Copies all five settings onto the new behavior; a setting added to this class must also
        /// be copied here or operations will not see it.
        /// </summary>
        private EnvelopeBehavior CreateEnvelopeBehavior(OperationDescription desc, bool dispatcher)
        {
            EnvelopeBehavior result = EnvelopeBehavior.Create(desc, dispatcher);
            result.CompressionLevel = this.CompressionLevel;
            result.CompressionMethod = this.CompressionMethod;
            result.ProcessIncomming = this.ProcessIncomming;
            result.ProcessOutgoing = this.ProcessOutgoing;
            result.CompressionThreshold = this.CompressionThreshold;
            return result;
        }

        public EncodingCompressionMethod CompressionMethod
        {
            get
            {
                return this.method;
            }
            set
            {
                this.method = value;
            }
        }
        /// <summary>
        /// Passed through unchanged; nothing in this class checks the range of the threshold or the
        /// level.
        /// </summary>
        public int CompressionThreshold
        {
            get
            {
                return this.threshold;
            }
            set
            {
                this.threshold = value;
            }
        }
        public int CompressionLevel
        {
            get
            {
                return this.level;
            }
            set
            {
                this.level = value;
            }
        }
        public bool ProcessIncomming
        {
            get
            {
                return this.incomming;
            }
            set
            {
                this.incomming = value;
            }
        }
        public bool ProcessOutgoing
        {
            get
            {
                return this.outgoing;
            }
            set
            {
                this.outgoing = value;
            }
        }
    }
}
