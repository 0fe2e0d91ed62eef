namespace CalbeLorAdmin.Util.Console
{
    /// <summary>
    /// A command the console program runs by its Name: Validate is asked first, and Execute runs
    /// only when it returns true.
    /// </summary>
    public interface IConsoleCommand
    {
        string Name { get; }
        /// <summary>Usage text with the command's options.</summary>
        string Info { get; }
        /// <summary>One-line title of the command.</summary>
        string Description { get; }
        bool Validate(ConsoleParametersList parameters);
        void Execute(ConsoleParametersList parameters);
    }
}
