namespace CalbeLorAdmin.Util.Console
{
    /// <summary>
    /// One argument: "-name value" gives Name and Value, "-name" alone a null Value, and a value
    /// with no name before it an empty Name.
    /// </summary>
    public sealed class ConsoleParameter
    {
        public ConsoleParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }
}
