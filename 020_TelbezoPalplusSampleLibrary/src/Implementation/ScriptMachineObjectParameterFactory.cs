/*
 * Builds script parameter descriptions whose value is picked from a list of machine object
 * references. It wraps one ScriptParameterFactory<MachineObjectReference> and gives it an
 * enumeration when constructed. Accept adds options to that same enumeration, and Create and the
 * name, base type, access, visibility and attribute properties are forwarded to the wrapped
 * factory.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

/*
 * This parameter factory is used to create Machine Object parameters.
 * 
*/

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    public class ScriptMachineObjectParameterFactory
    {
        private readonly ScriptParameterFactory<MachineObjectReference> parameterFactory =
            new ScriptParameterFactory<MachineObjectReference>();

        public ScriptMachineObjectParameterFactory()
        {
            parameterFactory.Enumeration = new Enumeration<MachineObjectReference>();
            // The null reference labelled "none" is added first, so that option comes ahead of any
            // reference added later through Accept.
            parameterFactory.Enumeration.AddOption(null, "none");
        }

        public void Accept(params MachineObjectReference[] references)
        {
            foreach (var reference in references)
            {
                // A null entry gets the label "none", the same as the constructor's option; any
                // other reference is labelled with its DescriptionName. Calling Accept with no
                // arguments adds nothing.
                parameterFactory.Enumeration.AddOption(reference, reference==null? "none" : reference.DescriptionName);
            }
        }

        public ScriptParameterDescription<MachineObjectReference> Create(string name)
        {
            return parameterFactory.Create(name);
        }

        public ScriptParameterDescription<MachineObjectReference> Create()
        {
            return parameterFactory.Create();
        }

        public string Name
        {
            get { return parameterFactory.Name; }
            set { parameterFactory.Name = value; }
        }

        public string BaseType
        {
            get { return parameterFactory.BaseType; }
            set { parameterFactory.BaseType = value; }
        }

        public AccessLevels AccessLevel
        {
            get { return parameterFactory.AccessLevel; }
            set { parameterFactory.AccessLevel = value; }
        }

        public VisibilityLevels Visibility
        {
            get { return parameterFactory.Visibility; }
            set { parameterFactory.Visibility = value; }
        }

        public ParameterAttributes Attributes
        {
            get { return parameterFactory.Attributes; }
            set { parameterFactory.Attributes = value; }
        }

        public ParameterDirection Direction
        {
            // Read-only and fixed to In; unlike the other properties, it is not forwarded to the
            // wrapped factory.
            get { return ParameterDirection.In; }
        }
    }
}
