/*
 * Wraps a native text search handle. TextFindNext and TextFindPrev move between matches, and the
 * index and count getters report on the current match. The handle is closed only by an explicit
 * Dispose.
 */
using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for pdf schhandle </summary>
    public class PdfSchhandle : NativeWrapper<FpdfSchhandleT>
    {
        internal static PdfSchhandle Load(FpdfSchhandleT handle) { return new PdfSchhandle(handle); }

        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        private PdfSchhandle(FpdfSchhandleT handle)
            : base(handle)
        { }

        public bool TextFindNext()
        {
            return NativeMethods.FPDFTextFindNext(Handle);
        }

        public bool TextFindPrev()
        {
            return NativeMethods.FPDFTextFindPrev(Handle);
        }

        public int TextGetSchResultIndex()
        {
            return NativeMethods.FPDFTextGetSchResultIndex(Handle);
        }

        public int TextGetSchCount()
        {
            return NativeMethods.FPDFTextGetSchCount(Handle);
        }

        protected override void Dispose(bool disposing)
        {
            // The search is closed only when disposing is true, so a finalizer pass leaves it
            // open; base.Dispose is called with true in both cases.
            if (disposing)
            {
                NativeMethods.FPDFTextFindClose(Handle);
            }
            base.Dispose(true);
        }
    }
}
