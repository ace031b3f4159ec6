/*
 * Declares COM interop types for exchanging data objects: flag and option enums, a character-range
 * struct, and the IDataObject, IEnumFORMATETC and IAdviseSink interfaces with the FORMATETC struct
 * they pass around. There is no behaviour here, only shapes and attributes that control how calls
 * and values are marshalled across the COM boundary. Because these types sit in the FormEditorGUI
 * namespace, C# resolves the names IDataObject, FORMATETC and DVASPECT inside that namespace to
 * these declarations before any same-named type brought in by a using directive. STGMEDIUM, TYMED
 * and IEnumSTATDATA still come from System.Runtime.InteropServices.ComTypes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;

namespace FormEditorGUI
{
    /// <summary>
    /// Every value is a distinct power of two, so with [Flags] several aspects can be combined with
    /// bitwise OR.
    /// </summary>
    [Flags]
    [ComVisible(false)]
    public enum DVASPECT
    {
        DVASPECT_CONTENT = 1,
        DVASPECT_THUMBNAIL = 2,
        DVASPECT_ICON = 4,
        DVASPECT_DOCPRINT = 8,
        DVASPECT_OPAQUE = 16,
        DVASPECT_TRANSPARENT = 32
    }
    /// <summary>
    /// REO_GETOBJ_ALL_INTERFACES equals 1 | 2 | 4, the union of the three single-interface flags.
    /// </summary>
    public enum GETOBJECTOPTIONS
    {
        REO_GETOBJ_NO_INTERFACES = 0,
        REO_GETOBJ_POLEOBJ = 1,
        REO_GETOBJ_PSTG = 2,
        REO_GETOBJ_POLESITE = 4,
        REO_GETOBJ_ALL_INTERFACES = 7
    }
    public enum GETCLIPBOARDDATAFLAGS
    {
        RECO_PASTE = 0,
        RECO_DROP = 1,
        RECO_COPY = 2,
        RECO_CUT = 3,
        RECO_DRAG = 4
    }

    /// <summary>
    /// The native clipboard format number, a WORD (CF_* or a registered format).
    /// </summary>
    public enum CLIPFORMAT : ushort
    {
    }

    /// <summary>
    /// Two character positions bounding a range of text, cpMin as the start and cpMax as the end.
    /// </summary>
    public struct CHARRANGE
    {
        public int cpMin;
        public int cpMax;
    }
    /// <summary>
    /// Every method has PreserveSig, so failing HRESULTs come back as uint return values rather
    /// than as thrown exceptions, and callers must check them.
    /// </summary>
    [Guid("0000010E-0000-0000-C000-000000000046")]
    [ComImport]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDataObject
    {
        [PreserveSig]
        uint GetData(
          ref FORMATETC a,
          ref STGMEDIUM b
        );

        [PreserveSig]
        uint GetDataHere(
          ref FORMATETC pFormatetc,
          ref STGMEDIUM pMedium
        );

        [PreserveSig]
        uint QueryGetData(
          ref FORMATETC pFormatetc
        );

        [PreserveSig]
        uint GetCanonicalFormatEtc(
          ref FORMATETC pformatectIn,
          [Out] out FORMATETC pformatetcOut
        );

        [PreserveSig]
        uint SetData(
          ref FORMATETC pFormatectIn,
          ref STGMEDIUM pmedium,
          [In, MarshalAs(UnmanagedType.Bool)] bool fRelease
        );

        [PreserveSig]
        uint EnumFormatEtc(
          uint dwDirection,
          [MarshalAs(UnmanagedType.Interface)] out IEnumFORMATETC penum
        );

        [PreserveSig]
        uint DAdvise(
          ref FORMATETC pFormatetc,
          int advf,
          [In, MarshalAs(UnmanagedType.Interface)] IAdviseSink pAdvSink,
          out uint pdwConnection
        );

        [PreserveSig]
        uint DUnadvise(
          uint dwConnection
        );

        [PreserveSig]
        uint EnumDAdvise(
          [MarshalAs(UnmanagedType.Interface)] out IEnumSTATDATA ppenumAdvise
        );
    }

    /// <summary>
    /// Fields are laid out sequentially in declaration order, so their order must not change or the
    /// native layout breaks.
    /// </summary>
    [ComVisible(false)]
    public struct FORMATETC
    {
        public CLIPFORMAT cfFormat;
        public IntPtr ptd;
        public DVASPECT dwAspect;
        public int lindex;
        public TYMED tymed;
    }
    [ComImport]
    [ComVisible(true)]
    [Guid("00000103-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumFORMATETC
    {
        /// <summary>
        /// SizeParamIndex = 0 makes the marshaller size rgelt from celt, and pceltFetched is an
        /// array so a caller can pass a one-element buffer to receive the count.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I4)]
        int Next(
          [In, MarshalAs(UnmanagedType.U4)]
				int celt,
          [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
				FORMATETC[] rgelt,
          [In, Out, MarshalAs(UnmanagedType.LPArray)]
				int[] pceltFetched
        );

        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I4)]
        int Skip(
          [In, MarshalAs(UnmanagedType.U4)]
				int celt
        );

        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I4)]
        int Reset();

        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I4)]
        int Clone(
          [Out, MarshalAs(UnmanagedType.LPArray)]
				IEnumFORMATETC[] ppenum
        );
    }

    /// <summary>
    /// Unlike the interfaces above, these methods have no PreserveSig, so a failing HRESULT from
    /// the other side surfaces as an exception.
    /// </summary>
    [Guid("0000010F-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IAdviseSink
    {
        void OnDataChange(
          [In]
				ref FORMATETC pFormatetc,
          [In]
				ref STGMEDIUM pStgmed
        );

        void OnViewChange(
          [In, MarshalAs(UnmanagedType.U4)]
				int dwAspect,
          [In, MarshalAs(UnmanagedType.I4)]
				int lindex
        );

        void OnRename(
          [In, MarshalAs(UnmanagedType.Interface)]
				object pmk
        );

        void OnSave();

        void OnClose();
    }
    
   

}
