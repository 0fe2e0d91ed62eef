/*
 * Narrows DriverObject's cached definition to T by hiding Definition; the cast throws
 * InvalidCastException if the container is of another type.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    abstract public class DriverObject<T> : DriverObject
        where T : IParameterDefinitionContainer
    {
        public new T Definition
        {
            get { return (T) base.Definition; }
        }
        
    }


}
