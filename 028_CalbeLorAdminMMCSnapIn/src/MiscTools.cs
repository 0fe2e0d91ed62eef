/*
 * Static helpers used across the snap-in: escaping user text for pattern searches, finding and
 * selecting scope nodes by exact type under the snap-in's root, loading images embedded under
 * Images, reading assembly attributes, a development-only text log, and closing open property
 * windows. Node lookups read the shared SAASnapIn.Current instance, so they find nothing before it
 * exists. Closing property pages walks every thread of the current process with EnumThreadWindows
 * and sends the chosen message to each window whose title ends in Properties.
 */
using Microsoft.ManagementConsole;
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Text;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.MMCSnapIn.App_Code;

using CalbeLorAdmin.MMCSnapIn;

using System.Drawing;
using System.Diagnostics;

namespace CalbeLorAdmin.MMCSnapIn
{
    internal class MiscTools
    {
        /// <summary>
        /// The enum value is the window message itself, so PropertyPages can pass it through lParam
        /// and the callback can send it unchanged.
        /// </summary>
        public enum WindowAction { Close = NativeWin32.WM_CLOSE };

        public const string FEATURE_GROUP_TAG = "G";
        public const string FEATURE_CORE_TAG = "FC";
        public const string FEATURE_MANUAL_TAG = "FM";
        public const string FEATURE_ADDON_TAG = "FA";
        public const string FEATURE_SYSTEM_TAG = "FS";


        public const string FEATURE_ROOT_TAG = "ROOT";
        public const string ROOT_NODE_ID = "0";

        /// <summary>
        /// Parses an int or returns the default value.
        /// </summary>
        public static int ParseInt(string s, int DefaultValue)
        {

            // Example: " 42 " gives 42 and "4x" gives DefaultValue. s must not be null, because
            // Trim runs outside the try.
            int iReturn = DefaultValue;
            s = s.Trim();
            try
            {
                iReturn = Int32.Parse(s);
            }
            catch { }

            return iReturn;
        }

        /// <summary>
        /// Surrounds any wild characters with square braces
        /// </summary>
        public static string RemoveWildChars(string s)
        {
            // Brackets are escaped first: the later replacements add brackets of their own, and
            // those must not be escaped again.
            int sqrOpen = s.IndexOf("[");
            int sqrClose = s.IndexOf("]");

            // With both kinds of bracket present, two Replace calls would not work, because the
            // second would escape the brackets added by the first. "[" would become "[[]" and then
            // "[[[]]". A single pass over the characters handles both: "a[b]" becomes "a[[]b[]]".
            if ((sqrOpen != -1) && (sqrClose != -1))
            {
                StringBuilder b = new StringBuilder();
                for (int i = 0; i < s.Length; i++)
                {
                    char ch = s[i];
                    if (ch == '[')
                    {
                        b.Append("[[]");
                    }
                    else if (ch == ']')
                    {
                        b.Append("[]]");
                    }
                    else
                    {
                        b.Append(ch);
                    }
                }
                s = b.ToString();
            }
            else if (sqrOpen != -1)
            {
                s = s.Replace("[", "[[]");
            }
            else if (sqrClose != -1)
            {
                s = s.Replace("]", "[]]");
            }

            // Each wildcard is wrapped so it matches literally, e.g. "50%_off" becomes
            // "50[%][_]off".
            s = s.Replace("*", "[*]");
            s = s.Replace("%", "[%]");
            s = s.Replace("?", "[?]");
            s = s.Replace("_", "[_]");
            s = s.Replace("#", "[#]");
            // Single quotes are doubled for use inside a quoted SQL literal.
            s = s.Replace(@"'", @"''");
            return s;
        }

        /// <summary>
        /// Checks if a node exsists
        /// </summary>
        /// <param name="t">Node Type</param>
        /// <returns>Bool</returns>
        public static bool CheckIfNodeExists(Type t)
        {
            bool found = false;

            if (NodeFind(t) != null)
            {
                found = true;
            }
            return found;
        }


        #region Node manipulation functions

        /// <summary>
        /// Finds a node of a certain type
        /// </summary>
        /// <param name="nodeType">Node type</param>
        /// <returns>Node</returns>
        public static ScopeNode NodeFind(Type nodeType)
        {
            // Returns null when the snap-in has no current instance, so callers such as ChangeNode
            // then do nothing.
            var root = SAASnapIn.Current;
            if (root == null)
            {
                return null;
            }

            return NodeFind(root.RootNode, nodeType, true);
        }

        /// <summary>
        /// Returns a node of a certain type (recursive if specified)
        /// </summary>
        /// <param name="startingNode">Node to search under</param>
        /// <param name="typeToFind">Node type to find</param>
        /// <param name="includeChildren">True, recursive search; False, only direct child nodes</param>
        /// <returns>Node, if found; else undefined</returns>
        public static ScopeNode NodeFind(ScopeNode startingNode, Type typeToFind, bool includeChildren)
        {
            // If no children, exit.
            if (startingNode == null || startingNode.Children == null || startingNode.Children.Count == 0)
            {
                return null;
            }
            foreach (ScopeNode childNode in startingNode.Children)
            {
                // If the child node is a node of specified type, return it.
                if (childNode.GetType() == typeToFind)
                {
                    return childNode;
                }
                else
                {
                    // If child node isn't of specified type but has children,
                    // call recursively when a recursive search was asked for.
                    if (includeChildren && (childNode.Children != null) && (childNode.Children.Count > 0))
                    {
                        ScopeNode retChildNode = NodeFind(childNode, typeToFind, true);

                        // If a node was found in this branch, return it.
                        if (retChildNode != null)
                        {
                            return retChildNode;
                        }
                    }
                }
            }
            return null;
        }


        #endregion

        public static System.Drawing.Bitmap ResBmp(string Id)
        {
            Type thisExe = typeof(MiscTools);
            System.Reflection.Assembly thisAssembly = thisExe.Assembly;
            // The resource name is the namespace plus ".Images." plus Id. For example, "x.png"
            // looks up "CalbeLorAdmin.MMCSnapIn.Images.x.png". A missing resource yields a null
            // stream.
            System.IO.Stream s = thisAssembly.GetManifestResourceStream(thisExe.Namespace + ".Images." + Id);
            // The stream is not disposed here; GDI+ needs it open for as long as the bitmap is
            // used.
            return new Bitmap(s);
        }

        public static System.Drawing.Image ResImg(string Id)
        {
            Type thisExe = typeof(MiscTools);
            System.Reflection.Assembly thisAssembly = thisExe.Assembly;
            System.IO.Stream s = thisAssembly.GetManifestResourceStream(thisExe.Namespace + ".Images." + Id);
            return Image.FromStream(s);
        }

        public static System.IO.Stream ResImgStream(string Id)
        {
            Type thisExe = typeof(MiscTools);
            System.Reflection.Assembly thisAssembly = thisExe.Assembly;
            // The caller owns the returned stream and must dispose it.
            return thisAssembly.GetManifestResourceStream(thisExe.Namespace + ".Images." + Id);
        }


        /// <summary>
        /// Return the name of the company as defined in the AssemblyCompanyAttribute.
        /// </summary>
        public static string GetAssemblyCompany()
        {
            Type thisExe = typeof(MiscTools);
            System.Reflection.Assembly thisAssembly = thisExe.Assembly;
            object[] attributes = thisAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), true);

            // Returns the first attribute's value, or an empty string when the assembly has none.
            if (attributes.Length == 0)
            {
                return string.Empty;
            }

            AssemblyCompanyAttribute attribute = (AssemblyCompanyAttribute)attributes[0];

            return attribute.Company;
        }
        /// <summary>
        /// Return the name of the product as defined in the AssemblyProductAttribute.
        /// </summary>
        public static string GetAssemblyProduct()
        {
            Type thisExe = typeof(MiscTools);
            System.Reflection.Assembly thisAssembly = thisExe.Assembly;
            object[] attributes = thisAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), true);

            if (attributes.Length == 0)
            {
                return string.Empty;
            }

            AssemblyProductAttribute attribute = (AssemblyProductAttribute)attributes[0];

            return attribute.Product;
        }

        /// <summary>
        /// Check the registry for site status flagged as registered = 1
        /// </summary>
        public static Things.RegisterStatus RegisteringCheck(IWin32Window owner)
        {
            SiteState siteStatus;
            System.Version mainversion;
            System.Version appversion;

            // A true result from SiteStatus is reported as DbOutofdate without checking the flags.
            // Otherwise the Registered flag decides between Registered and NotRegistered.
            if (SrvcAcc.SiteStatus(owner, out siteStatus, out mainversion, out appversion))
            {
                return Things.RegisterStatus.DbOutofdate;
            }

            return siteStatus.FlagNotSet(SiteState.Registered) ? Things.RegisterStatus.NotRegistered : Things.RegisterStatus.Registered;
        }

        public static string[] SplitCodeBlocks(string code)
        {
            if (code == null) throw new ArgumentNullException("code");
            // Repeats until no newline or double space is left, because one Replace only halves a
            // run of spaces. Trace: "a\r\n\r\n  b" becomes "a    b", then "a  b", then "a b", and
            // splits into ["a","b"]. A leading or trailing space still produces an empty entry,
            // and only Environment.NewLine is folded, not a lone "\n".
            while (code.Contains(Environment.NewLine) || code.Contains("  "))
            {
                code = code.Replace(Environment.NewLine, " ");
                code = code.Replace("  ", " ");
            }
            return code.Split(new char[] { ' ' });
        }

        static public void WriteTextToFile(string text, string path)
        {
            WriteTextToFile(text, path, true);
        }

        static public void WriteTextToFile(string text, string path, bool append)
        {
            // Writing happens only in development mode, so all logging through LogIt is silent
            // otherwise.
            if (Things.DevMode == false)
            {
                return;
            }
            using (StreamWriter writer = new StreamWriter(path, append))
            {
                writer.Write(text);
            }
        }
        static public void LogIt(string text)
        {
            LogIt(text, @"C:\MMSAdminLog.txt");
        }
        static public void LogIt(string text, string path)
        {
            // add a date to any entries that are not a log start entry
            if (!text.StartsWith("==="))
            {
                text = "' " + DateTime.Now.ToString() + "\r\n" + text;
            }
            else
            {
                text = "\r\n" + text;
            }

            WriteTextToFile(text + "\r\n", path, true);
        }

        static public bool IsUNC(string path)
        {
            Uri uri = null;
            try
            {
                // Text that cannot be parsed as an absolute URI, such as a relative path, throws
                // and counts as not UNC. "\\server\share" is UNC; "C:\x" parses as a file URI that
                // is not UNC.
                uri = new Uri(path);
            }
            catch (UriFormatException)
            {
                //not a UNC
                return false;
            }
            return uri.IsUnc;
        }

        public static void ChangeNode(Type nodeType)
        {
            ScopeNode childNode = NodeFind(nodeType);
            if (childNode != null)
            {
                SAASnapIn.Current.SelectNode(childNode);
            }
        }

        /// <summary>
        /// Always returns true. The action's value, e.g. WM_CLOSE, is passed as lParam to every
        /// thread's enumeration, and the callback sends it to each matching window.
        /// </summary>
        public static bool PropertyPages(WindowAction action)
        {
            Process currentProcess = Process.GetCurrentProcess();
            foreach (ProcessThread thread in currentProcess.Threads)
            {
                int ID = thread.Id;
                NativeWin32.EnumThreadProc ecp = new NativeWin32.EnumThreadProc(EnumThreadWindowsProc);
                NativeWin32.EnumThreadWindows(ID, ecp, (IntPtr)(int)action);
            }
            return true;
        }

        static bool EnumThreadWindowsProc(IntPtr hwnd, IntPtr lParam)
        {
            NativeWin32.STRINGBUFFER S = new NativeWin32.STRINGBUFFER();
            // The title is read into a fixed 256-character buffer, so longer titles are cut off.
            NativeWin32.GetWindowText(hwnd, out S, 256);
            string text = S.szText;
            if (text.Length == 0)
            {
                // A window has to have a title in order to be considered a property page
                return true;
            }
            // SendMessage is synchronous. Returning true in every case keeps the enumeration going
            // over the thread's remaining windows.
            if (text.EndsWith("Properties"))
            {
                NativeWin32.SendMessage(hwnd, (int)lParam, 0, 0);
            }

            return true;
        }

    }
}
