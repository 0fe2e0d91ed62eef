/*
 * Contract for configuring a target object from a source object.
 */
using System.Net.NetworkInformation;

namespace Sysalin.Utils
{
    internal interface IPropertyConfigurator
    {
        void Configure(object source, object target);
    }
}
