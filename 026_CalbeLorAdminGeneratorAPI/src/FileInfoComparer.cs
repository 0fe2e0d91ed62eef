/*
 * Orders FileInfo objects by their full path names, ignoring case, using string.Compare.
 */
using System.Collections.Generic;

namespace CalbeLorAdmin.GeneratorAPI
{
    class FileInfoComparer : IComparer<System.IO.FileInfo>
    {
        #region IComparer<FileInfo> Members

        public int Compare(System.IO.FileInfo x, System.IO.FileInfo y)
        {
            return string.Compare(x.FullName, y.FullName, true);
        }

        #endregion
    }
}
