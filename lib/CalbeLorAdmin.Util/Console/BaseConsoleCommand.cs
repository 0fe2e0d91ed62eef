using System;

namespace CalbeLorAdmin.Util.Console
{
    /// <summary>
    /// Gives a command its log: information and success lines go to standard output as they are,
    /// so what a command prints can be saved straight to a file; warnings and errors go to standard
    /// error with their kind in front, and an error's exception message follows it.
    /// </summary>
    public abstract class BaseConsoleCommand
    {
        protected void Log(LogMessageType type, string message)
        {
            Log(type, message, null);
        }

        protected void Log(LogMessageType type, string message, Exception ex)
        {
            switch (type)
            {
                case LogMessageType.Error:
                case LogMessageType.Warning:
                    System.Console.Error.WriteLine(type + ": " + message);
                    if (ex != null)
                        System.Console.Error.WriteLine("  " + ex.GetType().Name + ": " + ex.Message);
                    break;
                default:
                    System.Console.Out.WriteLine(message);
                    break;
            }
        }
    }
}
