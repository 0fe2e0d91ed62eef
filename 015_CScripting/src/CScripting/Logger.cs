/*
 * Writes timestamped trace output. The shorter overloads feed the four-argument TraceWrite, which
 * formats the text, prefixes the time and topic, and sends the result to Trace as either an error
 * or a plain line.
 */
using System;

namespace CScripting
{
    public static class Logger
    {
        public static void TraceWrite(string formatString, params object[] parameters)
        {
            TraceWrite(string.Empty, formatString, false, parameters);
        }

        public static void TraceWriteExceptionInfo(string message, Exception ex)
        {
            // Passing null parameters leaves both texts unformatted, so braces in an exception
            // message are written as they are.
            TraceWrite("", message, true, null );
            TraceWrite("Error", ex.Message, true, null );
        }

        public static void TraceWrite( string topic, string formatString, bool error = false, params object[] parameters )
        {
            string resultString = formatString;

            if (parameters != null)
            {
                    resultString = String.Format(formatString, parameters);
            }

            // For example, topic "Error" and text "Bad" give "14:05:09.123: Error : Bad".
            string result = String.Format("{0}: {1} : {2}", DateTime.Now.ToString("HH:mm:ss.fff"), topic, resultString);
            if (error)
                System.Diagnostics.Trace.TraceError( result );
            else
                System.Diagnostics.Trace.WriteLine( result );            
        }

    }
}
