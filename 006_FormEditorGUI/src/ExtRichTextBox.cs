using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using FormEditorGUI;
using FORMATETC = FormEditorGUI.FORMATETC;
using DVASPECT = FormEditorGUI.DVASPECT;
using IEnumFORMATETC = FormEditorGUI.IEnumFORMATETC;
using IAdviseSink = FormEditorGUI.IAdviseSink;

namespace ExtRichTextBox
{
    /// <summary>
    /// A rich text box that embeds pictures as OLE objects, each tagged with a number (dwUser), over
    /// the RichEdit OLE interface. Where the control has no OLE interface (Mono), a picture is
    /// stood in for by one private-use character that carries the number, so the text keeps it.
    /// </summary>
    public class MyExtRichTextBox : RichTextBox
    {
        public void InsertImage(Bitmap image, uint dwUser)
        {
            RichEditOle reo = new RichEditOle(this);
            if (reo.Available)
                reo.InsertImage(image, dwUser);
            else
                SelectedText = RichEditOle.PlaceholderFor(dwUser).ToString();
        }
    }

    /// <summary>
    /// Reads the embedded objects of a rich text box through IRichEditOle.
    /// </summary>
    public class RichEditOle
    {
        private const int EM_GETOLEINTERFACE = 0x0400 + 60;
        private const int REO_CP_SELECTION = -1;
        private const uint REO_BELOWBASELINE = 0x2;
        private const uint OLERENDER_FORMAT = 2;
        private const ushort CF_BITMAP = 2;
        /// <summary>First character of the Unicode private use area, the stand-in for object 0.</summary>
        private const int PLACEHOLDER_BASE = 0xE000;
        private const int PLACEHOLDER_LAST = 0xF8FF;

        private readonly RichTextBox owner;
        private readonly IRichEditOle ole;

        public RichEditOle(RichTextBox richTextBox)
        {
            owner = richTextBox;
            // Mono's RichTextBox is no RichEdit control: it has no OLE interface to ask for.
            if (Type.GetType("Mono.Runtime") != null)
                return;
            try
            {
                IntPtr p = IntPtr.Zero;
                SendMessage(richTextBox.Handle, EM_GETOLEINTERFACE, IntPtr.Zero, ref p);
                if (p != IntPtr.Zero)
                {
                    ole = (IRichEditOle)Marshal.GetTypedObjectForIUnknown(p, typeof(IRichEditOle));
                    Marshal.Release(p);
                }
            }
            catch (Exception)
            {
                // No user32 or no RichEdit control behind the box: plain text only.
                ole = null;
            }
        }

        /// <summary>True where the box is a Windows RichEdit control with an OLE interface.</summary>
        public bool Available
        {
            get { return ole != null; }
        }

        internal static char PlaceholderFor(uint dwUser)
        {
            return (char)(PLACEHOLDER_BASE + dwUser);
        }

        private static uint PlaceholderValue(char c)
        {
            return c >= PLACEHOLDER_BASE && c <= PLACEHOLDER_LAST ? (uint)(c - PLACEHOLDER_BASE) : 0;
        }

        /// <summary>
        /// The dwUser of the object at character position pos, or 0 when there is none.
        /// </summary>
        public uint GetObjectDwUserAtPosition(int pos)
        {
            if (ole == null)
            {
                string text = owner.Text;
                return pos >= 0 && pos < text.Length ? PlaceholderValue(text[pos]) : 0;
            }
            REOBJECT reo = new REOBJECT();
            int count = ole.GetObjectCount();
            for (int i = 0; i < count; i++)
                if (ole.GetObject(i, reo, GETOBJECTOPTIONS.REO_GETOBJ_NO_INTERFACES) == 0 && reo.cp == pos)
                    return reo.dwUser;
            return 0;
        }

        /// <summary>
        /// The dwUser of every object, in document order.
        /// </summary>
        public uint[] GetDwUserValues()
        {
            List<uint> result = new List<uint>();
            if (ole == null)
            {
                foreach (char c in owner.Text)
                    if (PlaceholderValue(c) != 0) result.Add(PlaceholderValue(c));
                return result.ToArray();
            }
            REOBJECT reo = new REOBJECT();
            int count = ole.GetObjectCount();
            for (int i = 0; i < count; i++)
                if (ole.GetObject(i, reo, GETOBJECTOPTIONS.REO_GETOBJ_NO_INTERFACES) == 0)
                    result.Add(reo.dwUser);
            return result.ToArray();
        }

        /// <summary>
        /// The text with every object replaced by marker; the plain-text counterpart of the RTF
        /// object groups, for boxes without the OLE interface.
        /// </summary>
        public static string ReplacePlaceholders(string text, string marker)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in text)
                if (PlaceholderValue(c) != 0) sb.Append(marker); else sb.Append(c);
            return sb.ToString();
        }

        /// <summary>
        /// Inserts the bitmap at the selection as a static OLE picture tagged with dwUser.
        /// </summary>
        internal void InsertImage(Bitmap image, uint dwUser)
        {
            IntPtr lockBytes, storage, site, oleObject;
            Marshal.ThrowExceptionForHR(CreateILockBytesOnHGlobal(IntPtr.Zero, true, out lockBytes));
            Marshal.ThrowExceptionForHR(StgCreateDocfileOnILockBytes(lockBytes, 0x1012 /* STGM_SHARE_EXCLUSIVE | STGM_CREATE | STGM_READWRITE */, 0, out storage));
            Marshal.ThrowExceptionForHR(ole.GetClientSite(out site));

            BitmapDataObject data = new BitmapDataObject(image);
            FORMATETC format = new FORMATETC();
            format.cfFormat = (CLIPFORMAT)CF_BITMAP;
            format.ptd = IntPtr.Zero;
            format.dwAspect = DVASPECT.DVASPECT_CONTENT;
            format.lindex = -1;
            format.tymed = TYMED.TYMED_GDI;
            Guid iidOleObject = new Guid("00000112-0000-0000-C000-000000000046");
            Marshal.ThrowExceptionForHR(OleCreateStaticFromData(data, ref iidOleObject, OLERENDER_FORMAT, ref format, site, storage, out oleObject));
            OleSetContainedObject(oleObject, true);

            REOBJECT reo = new REOBJECT();
            reo.cp = REO_CP_SELECTION;
            try { ((IPersist)Marshal.GetObjectForIUnknown(oleObject)).GetClassID(out reo.clsid); }
            catch (InvalidCastException) { reo.clsid = Guid.Empty; }
            reo.poleobj = oleObject;
            reo.pstg = storage;
            reo.polesite = site;
            reo.dvaspect = (uint)DVASPECT.DVASPECT_CONTENT;
            reo.dwFlags = REO_BELOWBASELINE;
            reo.dwUser = dwUser;
            int hr = ole.InsertObject(reo);

            // The control holds its own references to what it keeps.
            Marshal.Release(oleObject);
            Marshal.Release(site);
            Marshal.Release(storage);
            Marshal.Release(lockBytes);
            data.Dispose();
            Marshal.ThrowExceptionForHR(hr);
        }

        /// <summary>
        /// Hands the bitmap to OleCreateStaticFromData as CF_BITMAP over TYMED_GDI.
        /// </summary>
        private class BitmapDataObject : FormEditorGUI.IDataObject, IDisposable
        {
            private const uint S_OK = 0, E_NOTIMPL = 0x80004001, DV_E_FORMATETC = 0x80040064;
            private IntPtr hBitmap;

            public BitmapDataObject(Bitmap image)
            {
                hBitmap = image.GetHbitmap();
            }

            public uint GetData(ref FORMATETC format, ref STGMEDIUM medium)
            {
                if (QueryGetData(ref format) != S_OK) return DV_E_FORMATETC;
                medium.tymed = TYMED.TYMED_GDI;
                // The receiver frees the handle it gets, so it gets a copy.
                medium.unionmember = OleDuplicateData(hBitmap, CF_BITMAP, 0);
                medium.pUnkForRelease = null;
                return S_OK;
            }

            public uint QueryGetData(ref FORMATETC format)
            {
                return (ushort)format.cfFormat == CF_BITMAP && (format.tymed & TYMED.TYMED_GDI) != 0 ? S_OK : DV_E_FORMATETC;
            }

            public uint GetDataHere(ref FORMATETC format, ref STGMEDIUM medium) { return E_NOTIMPL; }
            public uint GetCanonicalFormatEtc(ref FORMATETC formatIn, out FORMATETC formatOut) { formatOut = formatIn; return E_NOTIMPL; }
            public uint SetData(ref FORMATETC format, ref STGMEDIUM medium, bool release) { return E_NOTIMPL; }
            public uint EnumFormatEtc(uint direction, out IEnumFORMATETC penum) { penum = null; return E_NOTIMPL; }
            public uint DAdvise(ref FORMATETC format, int advf, IAdviseSink sink, out uint connection) { connection = 0; return E_NOTIMPL; }
            public uint DUnadvise(uint connection) { return E_NOTIMPL; }
            public uint EnumDAdvise(out IEnumSTATDATA enumAdvise) { enumAdvise = null; return E_NOTIMPL; }

            public void Dispose()
            {
                if (hBitmap != IntPtr.Zero) DeleteObject(hBitmap);
                hBitmap = IntPtr.Zero;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private class REOBJECT
        {
            public int cbStruct = Marshal.SizeOf(typeof(REOBJECT));
            public int cp;
            public Guid clsid;
            public IntPtr poleobj;
            public IntPtr pstg;
            public IntPtr polesite;
            public int sizelCx;
            public int sizelCy;
            public uint dvaspect;
            public uint dwFlags;
            public uint dwUser;
        }

        /// <summary>The first five methods of IRichEditOle, in vtable order.</summary>
        [ComImport, Guid("00020D00-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IRichEditOle
        {
            [PreserveSig] int GetClientSite(out IntPtr site);
            [PreserveSig] int GetObjectCount();
            [PreserveSig] int GetLinkCount();
            [PreserveSig] int GetObject(int iob, [In, Out] REOBJECT reobject, GETOBJECTOPTIONS flags);
            [PreserveSig] int InsertObject([In] REOBJECT reobject);
        }

        [ComImport, Guid("0000010C-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IPersist
        {
            void GetClassID(out Guid classId);
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref IntPtr lParam);
        [DllImport("ole32.dll")]
        private static extern int CreateILockBytesOnHGlobal(IntPtr hGlobal, bool deleteOnRelease, out IntPtr lockBytes);
        [DllImport("ole32.dll")]
        private static extern int StgCreateDocfileOnILockBytes(IntPtr lockBytes, uint mode, uint reserved, out IntPtr storage);
        [DllImport("ole32.dll")]
        private static extern int OleCreateStaticFromData(FormEditorGUI.IDataObject data, ref Guid riid, uint renderOpt, ref FORMATETC format, IntPtr site, IntPtr storage, out IntPtr obj);
        [DllImport("ole32.dll")]
        private static extern int OleSetContainedObject(IntPtr unknown, bool contained);
        [DllImport("ole32.dll")]
        private static extern IntPtr OleDuplicateData(IntPtr source, ushort format, uint flags);
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr obj);
    }
}
