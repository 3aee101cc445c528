/*
 * Declares the Windows IFilter COM interface, with the flags, return codes and structures its
 * methods use, so managed code can read a document's text chunk by chunk through a filter. Each
 * method is PreserveSig, so failures come back as IFilterReturnCodes values instead of exceptions,
 * and every call's result has to be checked. A caller runs Init, then GetChunk in a loop, reading
 * each text chunk with GetText until it reports no more text.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace OfficeAPI
{
    // The Windows SDK's IFilter interface (filter.h, filterr.h), used by DefaultParser.

    [Flags]
    public enum IFILTER_INIT : uint
    {
        /// <summary>
        /// Bit flags combined with OR; e.g. CANON_PARAGRAPHS | CANON_HYPHENS is 5.
        /// </summary>
        NONE = 0,
        CANON_PARAGRAPHS = 1,
        HARD_LINE_BREAKS = 2,
        CANON_HYPHENS = 4,
        CANON_SPACES = 8,
        APPLY_INDEX_ATTRIBUTES = 16,
        APPLY_OTHER_ATTRIBUTES = 32,
        INDEXING_ONLY = 64,
        SEARCH_LINKS = 128,
        APPLY_CRAWL_ATTRIBUTES = 256,
        FILTER_OWNED_VALUE_OK = 512
    }

    /// <summary>
    /// Declared as uint so codes with the high bit set fit; that bit marks failures, while the S_
    /// and W_ codes count as success.
    /// </summary>
    public enum IFilterReturnCodes : uint
    {
        S_OK = 0,
        E_ACCESSDENIED = 0x80070005,
        E_HANDLE = 0x80070006,
        E_INVALIDARG = 0x80070057,
        E_OUTOFMEMORY = 0x8007000E,
        E_NOTIMPL = 0x80004001,
        E_FAIL = 0x80000008,
        FILTER_E_PASSWORD = 0x8004170B,
        FILTER_E_UNKNOWNFORMAT = 0x8004170C,
        FILTER_E_NO_TEXT = 0x80041705,
        FILTER_E_NO_VALUES = 0x80041706,
        /// <summary>
        /// GetChunk returns this when the document has no chunks left, which ends the chunk loop.
        /// </summary>
        FILTER_E_END_OF_CHUNKS = 0x80041700,
        FILTER_E_NO_MORE_TEXT = 0x80041701,
        FILTER_E_NO_MORE_VALUES = 0x80041702,
        FILTER_E_ACCESS = 0x80041703,
        FILTER_W_MONIKER_CLIPPED = 0x00041704,
        FILTER_E_EMBEDDING_UNAVAILABLE = 0x80041707,
        FILTER_E_LINK_UNAVAILABLE = 0x80041708,
        FILTER_S_LAST_TEXT = 0x00041709,
        FILTER_S_LAST_VALUES = 0x0004170A
    }

    public enum CHUNKSTATE
    {
        CHUNK_TEXT = 0x1,
        CHUNK_VALUE = 0x2,
        CHUNK_FILTER_OWNED_VALUE = 0x4
    }

    public enum CHUNK_BREAKTYPE
    {
        CHUNK_NO_BREAK = 0,
        CHUNK_EOW = 1,
        CHUNK_EOS = 2,
        CHUNK_EOP = 3,
        CHUNK_EOC = 4
    }

    /// <summary>
    /// Sequential layout keeps the fields in the order native code expects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FULLPROPSPEC
    {
        public Guid guidPropSet;
        public PROPSPEC psProperty;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PROPSPEC
    {
        public uint ulKind;
        public uint propid;
        public IntPtr lpwstr;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct STAT_CHUNK
    {
        public uint idChunk;
        [MarshalAs(UnmanagedType.U4)] public CHUNK_BREAKTYPE breakType;
        [MarshalAs(UnmanagedType.U4)] public CHUNKSTATE flags;
        public uint locale;
        public FULLPROPSPEC attribute;
        public uint idChunkSource;
        /// <summary>
        /// Position and length are counted in wide characters.
        /// </summary>
        public uint cwcStartSource;
        public uint cwcLenSource;
    }

    /// <summary>
    /// With InterfaceIsIUnknown, the methods map to the native vtable in declaration order, so they
    /// must stay in this order.
    /// </summary>
    [ComImport, Guid("89BCB740-6119-101A-BCB7-00DD010655AF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFilter
    {
        /// <summary>
        /// SizeParamIndex = 1 tells the marshaller that cAttributes gives the length of
        /// aAttributes.
        /// </summary>
        [PreserveSig]
        IFilterReturnCodes Init(IFILTER_INIT grfFlags, uint cAttributes, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] FULLPROPSPEC[] aAttributes, ref uint pdwFlags);

        [PreserveSig]
        IFilterReturnCodes GetChunk(out STAT_CHUNK pStat);

        /// <summary>
        /// pcwcBuffer holds the buffer size in characters on entry and the count written on return,
        /// so the StringBuilder needs at least that capacity.
        /// </summary>
        [PreserveSig]
        IFilterReturnCodes GetText(ref uint pcwcBuffer, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder awcBuffer);

        /// <summary>
        /// The value comes back as a raw pointer, not marshalled.
        /// </summary>
        [PreserveSig]
        IFilterReturnCodes GetValue(ref IntPtr ppPropValue);

        [PreserveSig]
        IFilterReturnCodes BindRegion([MarshalAs(UnmanagedType.Struct)] FULLPROPSPEC origPos, ref Guid riid, ref object ppunk);
    }
}
