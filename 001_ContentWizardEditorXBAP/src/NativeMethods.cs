using System;
using System.Runtime.InteropServices;

namespace ContentWizardEditorXBAP
{
    /// <summary>
    /// The user32 calls the page uses to close the browser window and to click away the script
    /// confirm box that a host-page call opens under a modal dialog.
    /// </summary>
    internal static class NativeMethods
    {
        public enum GaFlags
        {
            Parent = 1,
            Root = 2,
            RootOwner = 3
        }

        public const int WmClose = 0x0010;
        public const int BM_CLICK = 0x00F5;

        public delegate bool EnumWindowProc(IntPtr hwnd, IntPtr lParam);

        [DllImport("user32.dll", ExactSpelling = true)]
        public static extern IntPtr GetAncestor(IntPtr hwnd, GaFlags flags);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnumWindows(EnumWindowProc lpEnumFunc, int lParam);
    }
}
