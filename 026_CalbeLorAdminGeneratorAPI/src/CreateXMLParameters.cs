/*
 * Holds the input and output paths and the two removal flags for building an XML file. Each
 * property only reads or writes its backing field, with no checks.
 */
using System;

namespace CalbeLorAdmin.GeneratorAPI
{
    public sealed class CreateXMLParameters
    {
        /// <summary>
        /// Both paths start empty rather than null, and the flags start false. A setter can still
        /// store null.
        /// </summary>
        private string _strOutFile = "";
        private string _strSourceFile = string.Empty;
        private Boolean _bRemoveInvalidItems;
        private Boolean _bRemoveInvalidTargets;

        public string OutFile
        {
            get { return _strOutFile; }
            set { _strOutFile = value; }
        }

        public string SourceFile
        {
            get { return this._strSourceFile; }
            set { this._strSourceFile = value; }
        }

        public Boolean RemoveInvalidItems
        {
            get { return this._bRemoveInvalidItems; }
            set { this._bRemoveInvalidItems = value; }
        }

        public Boolean RemoveInvalidTargets
        {
            get { return this._bRemoveInvalidTargets; }
            set { this._bRemoveInvalidTargets = value; }
        }
    }
}
