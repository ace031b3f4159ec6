/*
 * Gathers user32 declarations for inspecting a combo box's drop-down list from managed code:
 * message and metric constants, the RECT and COMBOBOXINFO layouts, and P/Invoke entry points. A
 * caller can send CB_GETCOMBOBOXINFO to obtain hwndList, then query that list with LB_GETCURSEL or
 * LB_GETITEMRECT and convert the returned rectangle between windows with MapWindowPoints.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ProductDefinitionEditorGui.Dialogues.Component
{
    internal static class NativeMethods
    {
        internal const int SM_CXVSCROLL = 2;
        internal const int CB_GETCOMBOBOXINFO = 0x164;
        internal const int WM_MOUSEMOVE = 0x200;
        internal const int WM_MOUSEWHEEL = 0x20A;
        internal const int WM_KEYDOWN = 0x100;
        internal const int WM_VSCROLL = 0x115;
        internal const int LB_GETCURSEL = 0x188;
        internal const int LB_GETITEMRECT = 0x198;

        /// <summary>
        /// Sequential layout keeps the four fields in native RECT order so the out parameter
        /// marshals directly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public Int32 Left;
            public Int32 Top;
            public Int32 Right;
            public Int32 Bottom;
        }
        /// <summary>
        /// Field order must match the native structure; hwndList holds the drop-down list's window
        /// handle.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct COMBOBOXINFO
        {
            public Int32 cbSize;
            public RECT rcItem;
            public RECT rcButton;
            public Int32 buttonState;
            public IntPtr hwndCombo;
            public IntPtr hwndEdit;
            public IntPtr hwndList;
        }
        /// <summary>
        /// Both SendMessageW aliases bind the same export and differ only in the out struct type,
        /// so the reply lands in a COMBOBOXINFO or a RECT.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode)]
        internal static extern IntPtr SendMessageCb(IntPtr hWnd, Int32 msg, IntPtr wp, out COMBOBOXINFO lp);
        [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode)]
        internal static extern IntPtr SendMessageRc(IntPtr hWnd, Int32 msg, IntPtr wp, out RECT lp);
        [DllImport("user32.dll")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wp, IntPtr lp);
        /// <summary>
        /// The rectangle is passed by ref as points; a whole RECT counts as two points.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern Int32 MapWindowPoints(IntPtr hWndFrom, IntPtr hWndTo, [In, Out] ref RECT rc, Int32 points);
        [DllImport("user32.dll")]
        internal static extern Int32 GetSystemMetrics(Int32 index);
    }
}
