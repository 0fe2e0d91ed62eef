using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition
{
    /// <summary>
    /// A script definition.
    /// </summary>
    class ScriptDefinition : DefinitionBase, IScriptDefinition
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptDefinition" /> class.
        /// </summary>
        /// <param name="builder">The builder.</param>
        internal ScriptDefinition(ISampleBuilder builder)
            : base(builder)
        {
        }
        #endregion

        #region IScriptDefinition implementation
        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Gets the script version.
        /// </summary>
        public string ScriptVersion { get; set; }
        /// <summary>
        /// Gets the script source.
        /// </summary>
        public IScriptSource ScriptSource { get; set; }
        /// <summary>
        /// Gets the return value description.
        /// </summary>
        public IScriptParameterDescription ReturnValue { get; set; }
        /// <summary>
        /// Gets the default job processing.
        /// </summary>
        public JobProcessingInstruction ProcessingInstruction { get; set; }
        #endregion

        #region IDefinition implementation

        /// <summary>
        /// Gets the name of the definition.
        /// </summary>
        protected override string DefinitionName
        {
            // The name is DisplayName, so it is null until the importer or caller sets it.
            get { return DisplayName; }
        }
        #endregion
    }
}
