using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for pdf pagerange </summary>
    public class PdfPagerange : NativeWrapper<FpdfPagerangeT>
    {
        #region " Construction "

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="handle"></param>
        internal static PdfPagerange Load(FpdfPagerangeT handle) { return new PdfPagerange(handle); }

        /// <summary>
        /// Wraps the given native handle.
        /// </summary>
        private PdfPagerange(FpdfPagerangeT handle)
            : base(handle) { }

        #endregion

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        #region " Methods "

        /// <summary>
        /// Gets the count of page indices in the selected pages.
        /// </summary>
        /// <returns>
        /// 0 - for the case all pages should be printed,
        /// N - for the number of page indices, which should be printed.
        /// </returns>
        public long VIEWERREFGetPrintPageRangeCount()
        {
            // A result of 0 means all pages, not an empty selection. Callers must handle 0
            // separately, because iterating the elements would then print nothing.
            return NativeMethods.FPDFVIEWERREFGetPrintPageRangeCount(Handle);
        }

        /// <summary>
        /// Gets the page index at the provided position of the page range array.
        /// </summary>
        /// <param name="index">The zero-based index in the array.</param>
        /// <returns>The page index at this position.</returns>
        public int VIEWERREFGetPrintPageRangeElement(long index)
        {
            // The long index is cast to uint, so out-of-range values wrap. For example, 4294967296
            // becomes 0 and -1 becomes 4294967295.
            return NativeMethods.FPDFVIEWERREFGetPrintPageRangeElement(Handle, (uint)index);
        }

        #endregion
    }
}
