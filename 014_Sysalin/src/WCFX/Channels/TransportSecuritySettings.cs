/*
 * Holds a channel's transport security choices (security type, client authentication flag and
 * protection level) and turns them into a transport security object when one is needed.
 * GetTransportSecurity returns null for type None and otherwise a TlsTransportSecurity built from
 * these settings; GetSecurityCapabilities forwards to it or returns null. The copy constructor and
 * Clone both copy values through CopyFrom.
 */
using System.ServiceModel.Channels;
using System.Net.Security;

namespace Sysalin.WCFX.Channels
{
    public class TransportSecuritySettings
    {
        private TransportSecurityType _type;

        bool requireClientAuthentication;
        ProtectionLevel protectionLevel;
        
        public TransportSecuritySettings()
        {
            Type = TransportSecurityType.None;
            RequireClientAuthentication = false;
            ProtectionLevel = ProtectionLevel.EncryptAndSign;
        }

        public TransportSecuritySettings(TransportSecuritySettings source)
        {
            // A null source makes CopyFrom return at once, so the copy keeps the fields' default
            // values, not those set by the parameterless constructor.
            CopyFrom(source);
        }

        public void CopyFrom(TransportSecuritySettings source)
        {
            if(source == null)
                return;

            ProtectionLevel = source.ProtectionLevel;
            RequireClientAuthentication = source.RequireClientAuthentication;
            Type = source.Type;
        }

        public TransportSecurityType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        public bool RequireClientAuthentication
        {
            get { return requireClientAuthentication; }
            set { requireClientAuthentication = value; }
        }
        public ProtectionLevel ProtectionLevel
        {
            get { return protectionLevel; }
            set { protectionLevel = value; }
        }       
        
        internal ISecurityCapabilities GetSecurityCapabilities(
            BindingContext context)
        {
            TransportSecurity ts = GetTransportSecurity();
            if (ts != null)
                return ts.GetSecurityCapabilities(context);

            return null;
        }

        internal TransportSecurity GetTransportSecurity()
        {
            if (Type == TransportSecurityType.None)
                return null;

            // Every type other than None maps to the same TLS-based security, built from these
            // settings.
            return new TlsTransportSecurity(this);
        }
        public TransportSecuritySettings Clone()
        {
            return new TransportSecuritySettings(this);
        }
    }
}
