using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Helper class to create reference parameters easily.
    /// </summary>
    public class MachineObjectParameterFactory
    {
        /// <summary>
        /// The enumeration makes reference parameters selectable only from registered options.
        /// </summary>
        private readonly ParameterFactory<MachineObjectReference> parameterFactory = new ParameterFactory<MachineObjectReference>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineObjectParameterFactory"/> class.
        /// </summary>
        public MachineObjectParameterFactory()
        {
            this.parameterFactory.Enumeration = new Enumeration<MachineObjectReference>();
            // A null option labelled "none" is always present, so an empty reference can be
            // chosen.
            this.parameterFactory.Enumeration.AddOption(null, "none");
        }

        /// <summary>
        /// Add references as allowd values.
        /// </summary>
        /// <param name="references">The references.</param>
        public void Accept(params MachineObjectReference[] references)
        {
            // Null entries are skipped. The same reference passed again is handed to AddOption
            // again.
            foreach (var r in references)
            {
                if (r != null)
                {
                    this.parameterFactory.Enumeration.AddOption(r, r.DescriptionName);
                }
            }
        }

        /// <summary>
        /// Creates the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public IParameterDescription<MachineObjectReference> Create(string name)
        {
            // Uses the name as the display name as well.
            return this.parameterFactory.Create(name, name);
        }

        /// <summary>
        /// Creates the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="displayName">The display name.</param>
        /// <returns></returns>
        public IParameterDescription<MachineObjectReference> Create(string name, string displayName)
        {
            return this.parameterFactory.Create(name, displayName);
        }

        /// <summary>
        /// Creates this instance.
        /// </summary>
        /// <returns></returns>
        public IParameterDescription<MachineObjectReference> Create()
        {
            // Relies on the Name and other settings made beforehand on this helper.
            return this.parameterFactory.Create();
        }

        /// <summary>
        /// Currently set name
        /// </summary>
        public string Name
        {
            get
            {
                return this.parameterFactory.Name;
            }
            set
            {
                this.parameterFactory.Name = value;
            }
        }

        /// <summary>
        /// Access level to new parameters
        /// </summary>
        public AccessLevels AccessLevel
        {
            get
            {
                return this.parameterFactory.AccessLevel;
            }
            set
            {
                this.parameterFactory.AccessLevel = value;
            }
        }
        
        /// <summary>
        /// Visibility level to new parameters
        /// </summary>
        public VisibilityLevels Visibility
        {
            get
            {
                return this.parameterFactory.Visibility;
            }
            set
            {
                this.parameterFactory.Visibility = value;
            }
        }
        
        /// <summary>
        /// Attributes of the new parameters.
        /// </summary>
        public ParameterAttributes Attributes
        {
            get
            {
                return this.parameterFactory.Attributes;
            }
            set
            {
                this.parameterFactory.Attributes = value;
            }
        }
        
        /// <summary>
        /// Diretion of new parameters
        /// </summary>
        public ParameterDirection Direction
        {
            get
            {
                return this.parameterFactory.Direction;
            }
            set
            {
                this.parameterFactory.Direction = value;
            }
        }

        /// <summary>
        /// Default value of new parameters
        /// </summary>
        public MachineObjectReference DefaultValue
        {
            get
            {
                return this.parameterFactory.DefaultValue;
            }
            set
            {
                this.parameterFactory.DefaultValue = value;
            }
        }
    }
}
