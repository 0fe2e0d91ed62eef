/*
 * Adds a serialized remote host address to the offline control configuration, and declares no
 * required parameters, no validation checks and no requested machine data objects.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.PalPlusApi.Remote;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.ClientServer
{
    [DataContract]
    internal sealed class ClientConfiguration : OfflineControlConfiguration
    {
        internal ClientConfiguration()
        { }

        public override void ValidateParameters()
        {
        }

        /// <summary>
        /// Marked as a data member so the host address is carried along when the configuration is
        /// serialized.
        /// </summary>
        [DataMember]
        internal PalRemoteAddress HostAddress { get; set; }

        public override IEnumerable<string> RequiredParameterNames
        {
            get
            {
                // yield break gives an empty sequence, so enumerating callers see no names rather
                // than null.
                yield break;
            }
        }

        public override IEnumerable<MachineObjectReference> RequestMachineDataObjects
        {
            get
            {
                yield break;
            }
        }
    }
}
