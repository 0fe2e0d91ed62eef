/*
 * Orders tree nodes by the length of their tag text, longest first, which puts larger non-negative
 * integers first. Tags of equal length compare equal, e.g. "12" and "98", while "100" comes before
 * "99".
 */
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// sort by numeric tag value
    /// </summary>
    public class NodeComparer : IComparer
    {
        int IComparer.Compare(object x, object y)
        {
            TreeNode tx = x as TreeNode;
            TreeNode ty = y as TreeNode;
            try
            {
                if (tx.Tag.ToString().Length > ty.Tag.ToString().Length)
                {
                    return -1;
                }
                if (tx.Tag.ToString().Length < ty.Tag.ToString().Length)
                {
                    return 1;
                }
                return 0;
            }
            catch
            {
                // A non-TreeNode argument or a null Tag throws above and is treated as greater.
                return 1;
            }
        }
    }

}
