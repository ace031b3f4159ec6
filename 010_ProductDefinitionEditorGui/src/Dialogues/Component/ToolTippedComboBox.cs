using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ProductDefinitionEditorGui.Dialogues.Component
{
    /// <summary>
    /// A ComboBox whose open drop-down list shows the full text of the item under the mouse (or
    /// the keyboard selection) as a tooltip when that text is wider than the list. The list is a
    /// native window of its own, reached through CB_GETCOMBOBOXINFO and watched by a NativeWindow.
    /// Outside Windows (Mono) the user32 calls do not exist, so the box stays a plain ComboBox.
    /// </summary>
    public class ToolTippedComboBox : ComboBox
    {
        private readonly ToolTip toolTip = new ToolTip();
        private ListWatcher listWatcher;

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || listWatcher != null)
            {
                return;
            }
            try
            {
                NativeMethods.COMBOBOXINFO info = new NativeMethods.COMBOBOXINFO();
                info.cbSize = Marshal.SizeOf(info);
                NativeMethods.SendMessageCb(Handle, NativeMethods.CB_GETCOMBOBOXINFO, IntPtr.Zero, out info);
                if (info.hwndList != IntPtr.Zero)
                {
                    listWatcher = new ListWatcher(this);
                    listWatcher.AssignHandle(info.hwndList);
                }
            }
            catch (EntryPointNotFoundException)
            {
            }
            catch (DllNotFoundException)
            {
            }
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            toolTip.Hide(this);
            if (listWatcher != null)
            {
                listWatcher.ReleaseHandle();
                listWatcher = null;
            }
            base.OnDropDownClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the tooltip over the list's current item when its text does not fit.
        /// </summary>
        private void showItemToolTip(IntPtr hwndList)
        {
            int index = NativeMethods.SendMessage(hwndList, NativeMethods.LB_GETCURSEL, IntPtr.Zero, IntPtr.Zero).ToInt32();
            if (index < 0 || index >= Items.Count)
            {
                toolTip.Hide(this);
                return;
            }
            string text = GetItemText(Items[index]);
            NativeMethods.RECT rc;
            NativeMethods.SendMessageRc(hwndList, NativeMethods.LB_GETITEMRECT, (IntPtr)index, out rc);
            int listWidth = DropDownWidth - NativeMethods.GetSystemMetrics(NativeMethods.SM_CXVSCROLL);
            if (TextRenderer.MeasureText(text, Font).Width <= listWidth)
            {
                toolTip.Hide(this);
                return;
            }
            // The item rectangle is in list coordinates; the tooltip is placed relative to this box.
            NativeMethods.MapWindowPoints(hwndList, Handle, ref rc, 2);
            toolTip.Show(text, this, rc.Left, rc.Top);
        }

        private class ListWatcher : NativeWindow
        {
            private readonly ToolTippedComboBox owner;

            public ListWatcher(ToolTippedComboBox owner)
            {
                this.owner = owner;
            }

            protected override void WndProc(ref Message m)
            {
                base.WndProc(ref m);
                switch (m.Msg)
                {
                    case NativeMethods.WM_MOUSEMOVE:
                    case NativeMethods.WM_MOUSEWHEEL:
                    case NativeMethods.WM_KEYDOWN:
                    case NativeMethods.WM_VSCROLL:
                        owner.showItemToolTip(Handle);
                        break;
                }
            }
        }
    }
}
