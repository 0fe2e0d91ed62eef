namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Objects containing script state information.
    /// </summary>
    public class ScriptState
    {
        /// <summary>
        /// The backing store for the unit family.
        /// </summary>
        private string unitFamily;

        /// <summary>
        /// The backing store for the qualified name.
        /// </summary>
        private string qualifiedName;

        /// <summary>
        /// The backing store for the base type.
        /// </summary>
        private string baseType;

        /// <summary>
        /// Gets or sets the unit family.
        /// </summary>
        public string UnitFamily
        {
            // Each property just returns its backing field; no validation or change notice happens
            // on get or set.
            get
            {
                return this.unitFamily;
            }

            // Any value, including null or empty, is stored as given.
            set
            {
                this.unitFamily = value;
            }
        }

        /// <summary>
        /// Gets or sets the qualified name.
        /// </summary>
        public string QualifiedName
        {
            get
            {
                return this.qualifiedName;
            }

            // The qualified name is stored unchanged, with no check of its format.
            set
            {
                this.qualifiedName = value;
            }
        }

        /// <summary>
        /// Gets or sets the base type.
        /// </summary>
        public string BaseType
        {
            get
            {
                return this.baseType;
            }

            // The base type is kept as a plain string and is not resolved to a type here.
            set
            {
                this.baseType = value;
            }
        }
    }
}
