namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Names of the built-in calls and the words the execution log uses for calls.
    /// </summary>
    internal static class KeyWords
    {
        public const string SetStatus = "SetStatus";
        public const string WaitForCdsReady = "WaitForCdsReady";
        public const string Function = "Function";
        public const string Procedure = "Procedure";
    }
}
