#region

using System;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.Base.Exceptions;

#endregion

namespace Telbezo.Palplus.SampleLibrary
    {
    /// <summary>
    /// Represents an issue in the IssueLogger
    /// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    public class IssueLoggerEntry: IXmlSerializable
        {
        #region Constants section
        public const string InvalidReasonKeyword = "INVALIDREASON: ";
        public const int UndefinedScriptLine = -1;
        #endregion

        #region Private data members
        private int selectionStartScriptLine;
        private int selectionStartScriptColumn;
        private int selectionEndScriptLine;
        private int selectionEndScriptColumn;
        #endregion

        #region Public properties
        /// <summary>
        /// ClientId of the sample
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// SampleId of the sample
        /// </summary>
        public string SampleId { get; set; }

        /// <summary>
        /// Name of the method in which the issue was reported
        /// </summary>
        public string MethodName { get; set; }

        /// <summary>
        /// Name of the cycle in which the issue was reported
        /// </summary>
        public string CycleName { get; set; }

        /// <summary>
        /// Describes the type of the issue
        /// </summary>
        public IssueType EntryType { get; set; }


        /// <summary>
        /// Line in the measurement script where the selection starts
        /// </summary>
        /// <remarks>
        /// Setting this to UndefinedScriptLine also sets all other selections to their respective undefined values
        /// </remarks>
        public int SelectionStartScriptLine 
            { 
            get 
                { 
                return this.selectionStartScriptLine; 
                } 
            
            set
                {
                // Set the selection start line value to the given value
                this.selectionStartScriptLine = value;

                // If the start line has been set to undefined, set the other selection values to their
                // respective undefined values too
                if (this.SelectionStartScriptLine == UndefinedScriptLine)
                    {
                    // Only the end line and the two columns are reset, to 0 rather than -1. The
                    // start line alone carries the undefined marker, and the other setters accept
                    // only 0 while it is set.
                    this.selectionEndScriptLine = 0;
                    this.selectionStartScriptColumn = 0;
                    this.selectionEndScriptColumn = 0;
                    }
                } 
            }

        /// <summary>
        /// Column in the measurement script where the selection starts
        /// </summary>
        public int SelectionStartScriptColumn
            {
            get
                {
                return this.selectionStartScriptColumn;
                }

            set
                {
                // Check if the selection start line has been set to undefined, but not the column
                if ((this.SelectionStartScriptLine == UndefinedScriptLine) && (value != 0))
                    {
                    // If so, raise an exception. The line and the column value are dependend from each other
                    // Setting one of them to undefined sets the ohter ones to undefined too.
                    throw new ArgumentException("Start script line is set to undefined. Do not define other selections with value != 0", "value");
                    }

                // Otherwise just set the value
                this.selectionStartScriptColumn = value;
                } 
            }

        /// <summary>
        /// Line in the measurement script where the selection ends
        /// </summary>
        public int SelectionEndScriptLine
            {
            get
                {
                return this.selectionEndScriptLine;
                }

            set
                {
                // Check if the selection start line has been set to undefined
                if ((this.SelectionStartScriptLine == UndefinedScriptLine) && (value != 0))
                    {
                    // If so, raise an exception. The line and the column value are dependend from each other
                    // Setting one of them to undefined sets the ohter ones to undefined too.
                    throw new ArgumentException("Start script line is set to undefined. Do not define other selections with value != 0", "value");
                    }

                // Otherwise just set the value
                this.selectionEndScriptLine = value;
                }
            }

        /// <summary>
        /// Column in the measurement script where the selection ends
        /// </summary>
        public int SelectionEndScriptColumn
            {
            get
                {
                return this.selectionEndScriptColumn;
                }

            set
                {
                // Check if the selection start line has been set to undefined
                if ((this.SelectionStartScriptLine == UndefinedScriptLine) && (value != 0))
                    {
                    // If so, raise an exception. The line and the column value are dependend from each other
                    // Setting one of them to undefined sets the ohter ones to undefined too.
                    throw new ArgumentException("Start script line is set to undefined. Do not define other selections with value != 0", "value");
                    }

                // Otherwise just set the value
                this.selectionEndScriptColumn = value;
                }
            }

        /// <summary>
        /// The issue's text
        /// </summary>
        public string ErrorText { get; set; }
        #endregion

        #region Public methods

        /// <summary>
        /// Validates the script selection values
        /// </summary>
        [System.Diagnostics.Conditional("Debug")]
        private void ValidateScriptSelection()
            {

            // Check if the start line is undefined
            if (this.SelectionStartScriptLine == IssueLoggerEntry.UndefinedScriptLine)
                {
                // If so, all the other selection values should have valid undefined values, too

                // Check the selection end line
                if (this.SelectionEndScriptLine != 0)
                    {
                    throw new ArgumentException("Selection end line is not rooted when selection is invalid");
                    }

                // Check the selection start line
                if(this.SelectionStartScriptColumn != 0)
                    {
                    throw new ArgumentException("Selection start column is not rooted when selection is invalid");
                    }

                // Check the selection end column
                if(this.SelectionEndScriptColumn != 0)
                    {
                    throw new ArgumentException("Selection end column is not rooted when selection is invalid");
                    }
                }
            else
                {
                // Otherwise the values should be valid

                // If one of the line or the column has zero value, only the ohter has to be != 0
                if(this.SelectionStartScriptLine == 0)
                    {
                    return;
                    }

                if(this.SelectionEndScriptLine == 0)
                    {
                    return;
                    }

                if(this.SelectionStartScriptColumn == 0)
                    {
                    return;
                    }

                if(this.SelectionEndScriptColumn == 0)
                    {
                    return;
                    }

                // Check that the start is really before the end
                if (this.SelectionStartScriptLine > this.SelectionEndScriptLine) 
                    {
                    throw new ArgumentException("Selection start script line > end line");
                    }

                if (this.SelectionStartScriptLine == this.SelectionEndScriptLine) 
                    {
                    // Additional check if both lines are equal, but the column start is after the column
                    // end. This is never correct. The columns have to be also valid in the case, that
                    // the script selection is one-lined.
                    if (this.SelectionStartScriptColumn > this.SelectionEndScriptColumn) 
                        {
                        throw new ArgumentException("Selection start script column > end column, despite start and end line are equal");
                        }
                    }
                }
            }

        /// <summary>
        /// Constructor
        /// </summary>
        public IssueLoggerEntry()
            {
            this.ClientId = string.Empty;
            this.SampleId = string.Empty;
            this.MethodName = string.Empty;
            this.CycleName = string.Empty;
            // The start line must be set first. Setting it to UndefinedScriptLine also zeroes the
            // other selection values, so the next two assignments only restate 0.
            this.SelectionStartScriptLine = UndefinedScriptLine;
            this.SelectionStartScriptColumn = 0;
            this.SelectionEndScriptLine = 0;
            // ErrorText starts as null. ToString skips it and WriteXml writes no text, while
            // ReadXml rejects an empty text.
            this.ErrorText = null;
            this.EntryType = IssueType.Error;
            }

        /// <summary>
        /// Returns a string with all relevant properties
        /// </summary>
        /// <returns>string</returns>
        public override string  ToString()
            {
            StringBuilder sb = new StringBuilder();
            sb.Append(EntryType.ToString());
            sb.Append(": ");

            AppendProperty(sb, "ClientId", ClientId);
            AppendProperty(sb, "SampleId", SampleId);
            AppendProperty(sb, "MethodName", MethodName);
            AppendProperty(sb, "CycleName", CycleName);

            // The column is shown only when it is non-zero. For example, line 7 and column 3 print
            // as "Line(Column): 7(3)", and line 7 with column 0 prints as "ScriptLine: 7".
            if(SelectionStartScriptColumn != 0) 
                {
                AppendProperty(sb, "Line(Column)", String.Concat(SelectionStartScriptLine, "(", SelectionStartScriptColumn,")"));
                } 
            else 
                {
                AppendProperty(sb, "ScriptLine", SelectionStartScriptLine.ToString());
                }

            AppendProperty(sb, "Text", ErrorText);

            return sb.ToString();
            }
        #endregion

        #region Public static methods
        /// <summary>
        /// Appends an XML attribute to a string builder used for ToString()
        /// </summary>
        /// <param name="builder">string builder</param>
        /// <param name="propertyName">name of the property</param>
        /// <param name="propertyValue">value of the property</param>
        private static void AppendProperty(StringBuilder builder, string propertyName, string propertyValue)
            {
            // Null or empty values are left out entirely, including their label. The separator is
            // added only after the builder already holds text.
            if (false == string.IsNullOrEmpty(propertyValue))
                {
                // The builder always holds the entry type by this point, so every property that is
                // printed gets a ", " before it.
                if (0 != builder.Length)
                    {
                    builder.Append(", ");
                    }
                builder.Append(propertyName);
                builder.Append(": ");
                builder.Append(propertyValue);
                }
            }

        /// <summary>
        /// Method used by the designer
        /// </summary>
        /// <param name="schemaSet">current schema set</param>
        /// <returns>Qualified script type</returns>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
            {
            // The type name and namespace returned below must match a type defined in the schema
            // that is added here.
            schemaSet.Add(Telbezo.Palplus.Base.XmlSerialization.PalPlusApiSchema);
            return new XmlQualifiedName("ErrorEntryType", "http://schemas.example/pal3/api/v1/");
            }
        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
            {
            throw new NotImplementedException();
            }

        public void ReadXml(XmlReader reader)
            {
            if (false == reader.MoveToAttribute("entryType"))
                {
                throw new XmlException("missing entryType attribute");
                }
            string typeString = reader.ReadContentAsString();
            // The match is exact and case-sensitive against the enum names, so only "Error" and
            // "Warning" are accepted.
            if (typeString == IssueType.Error.ToString())
                {
                EntryType = IssueType.Error;
                }
            else if (typeString == IssueType.Warning.ToString())
                {
                EntryType = IssueType.Warning;
                }
            else
                {
                throw new XmlException("unknown IssueType " + typeString);
                }

            if (false == reader.MoveToAttribute("clientId"))
                {
                throw new XmlException("missing clientId attribute");
                }
            ClientId = reader.ReadContentAsString();

            if (false == reader.MoveToAttribute("sampleId"))
                {
                throw new XmlException("missing sampleId attribute");
                }
            SampleId = reader.ReadContentAsString();

            if (false == reader.MoveToAttribute("methodName"))
                {
                throw new XmlException("missing methodName attribute");
                }
            MethodName = reader.ReadContentAsString();

            if (false == reader.MoveToAttribute("cycleName"))
                {
                throw new XmlException("missing cycleName attribute");
                }
            CycleName = reader.ReadContentAsString();

            // The start line is read first on purpose. If it is UndefinedScriptLine, the next
            // three attributes must be 0, or their setters throw ArgumentException.
            SelectionStartScriptLine = ReadIntAttribute(reader, "startScriptLine");
            SelectionStartScriptColumn = ReadIntAttribute(reader, "startScriptColumn");
            SelectionEndScriptLine = ReadIntAttribute(reader, "endScriptLine");
            SelectionEndScriptColumn = ReadIntAttribute(reader, "endScriptColumn");


            // This leaves the attributes and moves to the element, so the text content can be read
            // and the reader advanced past the end tag.
            reader.MoveToContent();
            ErrorText = reader.ReadElementContentAsString();
            if (string.IsNullOrEmpty(ErrorText))
                {
                throw new XmlException("errorText is null or empty");
                }
            }

        public void WriteXml(XmlWriter writer)
            {
            // The attribute names and order mirror ReadXml. A renamed attribute on either side
            // breaks reading back what was written.
            writer.WriteAttributeString("entryType", EntryType.ToString());
            writer.WriteAttributeString("clientId", ClientId);
            writer.WriteAttributeString("sampleId", SampleId);
            writer.WriteAttributeString("methodName", MethodName);
            writer.WriteAttributeString("cycleName", CycleName);
            writer.WriteAttributeString("startScriptLine", SelectionStartScriptLine.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("startScriptColumn", SelectionStartScriptColumn.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("endScriptLine", SelectionEndScriptLine.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("endScriptColumn", SelectionEndScriptColumn.ToString(CultureInfo.InvariantCulture));

            // A null or empty ErrorText is written as empty content, and ReadXml then rejects that
            // entry.
            writer.WriteValue(ErrorText);
            }
        #endregion

        #region Private/Protected methods
        private static int ReadIntAttribute(XmlReader reader, string attributeName)
            {
            if (false == reader.MoveToAttribute(attributeName))
                {
                throw new XmlException(string.Format(CultureInfo.InvariantCulture, "missing {0} attribute", attributeName));
                }

            try
                {
                // Invariant culture keeps the parse independent of the machine's locale, matching
                // the culture-free digits WriteXml produces for ints.
                return int.Parse(reader.ReadContentAsString(), CultureInfo.InvariantCulture);
                }
            catch (FormatException)
                {
                // Format and overflow failures surface as PalOperationFailedException and not
                // XmlException. A missing attribute still raises XmlException.
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, @"'{0}' contains not a number", attributeName));
                }
            catch (OverflowException)
                {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, @"Value of '{0}' is too large", attributeName));
                }
            }
        #endregion
        }
    }
