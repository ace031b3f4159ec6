using System;
using System.Runtime.InteropServices;

namespace FormEditor
{
    /// <summary>
    /// user32 calls used to click away the host page's script alert and to close the browser
    /// window when the editor closes; Windows only.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The DISPID of an IDispatch object's default member.
        /// </summary>
        public const int DISPID_VALUE = 0;
        public const uint BM_CLICK = 0xF5;
        public const uint WmClose = 0x0010;

        public enum GaFlags : uint
        {
            Parent = 1,
            Root = 2,
            RootOwner = 3
        }

        public delegate bool EnumWindowProc(IntPtr hwnd, int lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnumWindows(EnumWindowProc lpEnumFunc, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr GetAncestor(IntPtr hwnd, GaFlags flags);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }
}
