namespace CalbeLorAdmin.Util.Console
{
    /// <summary>
    /// Kind of a line a console command logs. Info and Information are the same kind under the two
    /// names the commands use.
    /// </summary>
    public enum LogMessageType
    {
        Error,
        Warning,
        Info,
        Information = Info,
        Success
    }
}
