namespace CScripting
{
    /// <summary>
    /// Allows a basic error prioritization for what could have caused an error in a script: Either
    /// 1. The Script itself
    /// 2. The Activity (called by script)
    /// 3. One or more of the properties (sent to Activity)
    /// </summary>
    public enum ScripErrorCategory
    {
        /// <summary>
        /// Listed in order of priority, so Script comes first and is the default value.
        /// </summary>
        Script,
        Activity,
        Properties
    }
}
