using System;
using System.Runtime.InteropServices;

namespace CalbeLorAdmin.MMCSnapIn.App_Code
{
    /// <summary>
    /// user32 declarations used to find the console's windows and send messages to them.
    /// </summary>
    public abstract class NativeWin32
    {
        /// <summary>
        /// Callback for EnumThreadWindows. Returning false stops the enumeration.
        /// </summary>
        public delegate bool EnumThreadProc(IntPtr hwnd, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool EnumThreadWindows(int threadId, EnumThreadProc pfnEnum, IntPtr lParam);
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct STRINGBUFFER
        {
            /// <summary>
            /// Fixed 256-character buffer, matching the 256 that callers pass as nMaxCount. Longer
            /// titles are cut short.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szText;
        }
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(IntPtr hWnd, out STRINGBUFFER ClassName, int nMaxCount);

        // Constants

        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_CLOSE = 0xF060;
        /// <summary>
        /// Used as the Close value of MiscTools.WindowAction.
        /// </summary>
        public const int WM_CLOSE = 0x0010;
        public const int GA_PARENT = 1;
        public const int GA_ROOT = 2;
        public const int GA_ROOTOWNER = 3;

        /// <summary>
        /// Send message to a window
        /// </summary>
        /// <param name="hWnd">Window handle</param>
        /// <param name="msg">Type of Message</param>
        /// <param name="wParam">First Message parameter</param>
        /// <param name="lParam">Second Message parameter</param>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(
              IntPtr hWnd,      // handle to destination window
              int msg,       // message
              int wParam,    // first message parameter
              int lParam     // second message parameter
              );

        /// <summary>
        /// Retrieves a handle to a window whose class name and window name match the specified strings. The function searches child windows, beginning with the one following the specified child window.
        /// </summary>
        /// <param name="parent">Handle to the parent window whose child windows are to be searched.</param>
        /// <param name="next">Handle to a child window. The search begins with the next child window in the Z order. The child window must be a direct child of the hwndParent window, not just a descendant window.</param>
        /// <param name="sClassName">Pointer to a null-terminated string that specifies the class name.</param>
        /// <param name="sWindowTitle">Pointer to a null-terminated string that specifies the window name (the window's title).</param>
        /// <returns>If the function succeeds, the return value is the handle to the window that has the specified class and window names. If the function fails, the return value is NULL. To get extended error information, call GetLastError</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public static extern IntPtr FindWindowEx(IntPtr parent, IntPtr next, string sClassName, IntPtr sWindowTitle);

        [DllImport("User32", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern int GetWindow(int hwnd, int wFlag);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetAncestor(IntPtr hWnd, int gaFlags);
    }
}
