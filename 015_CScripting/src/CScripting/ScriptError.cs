using System;
using System.CodeDom.Compiler;

namespace CScripting
{
    /// <summary>
    /// Class that encapsulates a single compiler error. Used to 
    /// capture errors that return from Script Host operations.
    /// </summary>
    [Serializable]
    public class ScriptError
    {
        /// <summary>
        /// Translates a current project script line and file into the original
        /// file and line number the script code is displayed as
        /// </summary>
        /// <param name="line"></param>
        /// <param name="codePartClass"></param>
        /// <returns></returns>
        public static int TranslateLineToPartLine(int line, out CodePartClass codePartClass)
        {
            // The out value must be assigned on every path, so it starts as Original for the
            // pass-through case.
            codePartClass = CodePartClass.Original;

            // Each section starts at its lower bound, so 10000 maps to Script line 1 and
            // 50000 to ClassCode line 1. Line 1000 becomes
            // Declaration line 1, 10001 becomes Script line 2, 50001 becomes ClassCode line 2.
            if (line >= (int)CodePartClass.Declaration && line < (int)CodePartClass.Script)
            {
                codePartClass = CodePartClass.Declaration;
                return line - 999;
            }
            if (line >= (int)CodePartClass.Script && line < (int)CodePartClass.ClassCode)
            {
                codePartClass = CodePartClass.Script;
                return line - 9999;
            }
            if (line >= (int)CodePartClass.ClassCode && line <= 100000)
            {
                codePartClass = CodePartClass.ClassCode;
                return line - 49999;
            }
            // Lines below 1000 or above 100000, including zero and negatives, pass through
            // unchanged and stay tagged Original.
            return line;
        }

        /// <summary>
        /// Backing field for Line; the default constructor leaves it at zero, which leaves CodePart
        /// at its default value and CodePartLine at zero until Line is set.
        /// </summary>
        private Int32 line = 0;

        /// <summary>
        /// Constructor 
        /// </summary>
        public ScriptError()
        {
        }

        /// <summary>
        /// Constructor that takes a CompilerError instance.
        /// </summary>
        /// <param name="error"></param>
        public ScriptError(CompilerError error)
        {
            FileName = error.FileName;
            // Assigned through the property so the section and section line are derived from the
            // compiler's line.
            Line = error.Line;
            Column = error.Column;
            ErrorNumber = error.ErrorNumber;
            Message = error.ErrorText;
        }

        /// <summary>
        /// Constructor that takes key properties
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="line"></param>
        /// <param name="column"></param>
        /// <param name="errorNumber"></param>
        /// <param name="errorText"></param>
        public ScriptError(string fileName, int line, int column, string errorNumber, string errorText)
        {
            FileName = fileName;
            Line = line;
            Column = column;
            ErrorNumber = errorNumber;
            Message = errorText;
        }

        /// <summary>
        /// Specifies whether the project script line was in the Declaration section,
        /// Script Section or Other code outside of the script itself.
        /// </summary>
        public CodePartClass CodePart { get; private set; }

        /// <summary>
        /// easy access to error information in display
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows the raw generated line, not CodePartLine.
            return string.Format("{0} [{1}:{2}] {3}", FileName, Line, Column, Message);
        }

        /// <summary>
        /// Line in the source code partition. Used to identify the actual line of code errors
        /// when the user has the project item open in an editor.
        /// </summary>
        public int CodePartLine { get; private set; }

        public int Line
        {
            get { return line; }
            set
            {
                // Setting Line always recomputes CodePart and CodePartLine, so the constructors
                // route through this setter rather than the field to keep all three in step.
                line = value;
                CodePartClass codePart = CodePartClass.Original;
                CodePartLine = TranslateLineToPartLine(value, out codePart);
                CodePart = codePart;
            }
        }

        /// <summary>
        /// Categories for new errors found in CLI. Use to set a message
        /// in CategoryMessage below
        /// </summary>
        public ScripErrorCategory Category { get; set; }

        /// <summary>
        /// Use to expand an error beyond the default ones provided by the compiler engine
        /// 
        /// The message set here gets prefixed to the front of a compile error.
        /// </summary>
        public string CategoryMessage { get; set; }

        /// <summary>
        /// Error message as displayed in the error output window.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// This value always returns 3
        /// </summary>
        public int Length
        {
            // Constant regardless of the error's content.
            get { return 3; }
        }

        /// <summary>
        /// Error column 
        /// </summary>
        public int Column { get; set; }

        /// <summary>
        /// Error Code
        /// </summary>
        public string ErrorNumber { get; set; }

        /// <summary>
        /// Compilation file name
        /// </summary>
        public string FileName { get; set; }


        /// <summary>
        /// True if the error is a warning
        /// </summary>
        public bool IsWarning { get; set; }

    }
}
