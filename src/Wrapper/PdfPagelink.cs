using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for pdf pagelink </summary>
    public class PdfPagelink : NativeWrapper<FpdfPagelinkT>
    {
        #region " Construction "

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="handle"></param>
        internal static PdfPagelink Load(FpdfPagelinkT handle) { return new PdfPagelink(handle);}

        /// <summary>
        /// Wraps the given native handle.
        /// </summary>
        private PdfPagelink(FpdfPagelinkT handle)
            : base(handle) { }

        #endregion

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        #region " Methods "

        /// <summary>
        /// Gets number of web links in the page.
        /// </summary>
        /// <returns> The number of web links, or -1 on error.</returns>
        public int WebLinksCount() { return NativeMethods.FPDFLinkCountWebLinks(Handle); }

        /// <summary>
        /// Gets the target URL of a given web link.
        /// </summary>
        /// <param name="link_index">Zero-based index for the web link.</param>
        /// <returns></returns>
        public string GetURL(int link_index) { return NativeMethods.FPDFLinkGetURL(Handle, link_index); }

        /// <summary>
        /// Counts number of rectangular areas for link.
        /// </summary>
        /// <param name="link_index">
        /// Zero-based index for the web link.
        /// </param>
        /// <returns>Number of areas for the link, -1 on error.</returns>
        public int CountRects(int link_index)
        {
            // Errors come back as -1 rather than an exception, so check the sign before using the
            // value as a loop bound.
            return NativeMethods.FPDFLinkCountRects(Handle, link_index);
        }

        /// <summary>
        /// Get a rectangular area from the link.
        /// </summary>
        /// <param name="link_index">
        /// Zero-based index for the web link.
        /// </param>
        /// <param name="rect_index">
        /// Zero-based index for a rectangle.
        /// </param>
        /// <returns>FS_RECT.</returns>
        public FSRectF GetRect(int link_index, int rect_index)
        {
            // A failed native read throws PdfException instead of returning an empty rectangle, so
            // an invalid link or rectangle index surfaces as an exception.
            if (NativeMethods.FPDFLinkGetRect(Handle, link_index, rect_index,
                out var left, out var top, out var right, out var bottom))
            {
                // The outputs are narrowed to float. They are passed to FSRectF in the same left,
                // top, right, bottom order the native call fills them.
                return new FSRectF((float)left, (float)top, (float)right, (float)bottom);
            }
            else throw new PdfException(); 
        }

        /// <summary>
        /// Get text range corresponding to the link.
        /// </summary>
        /// <param name="link_index">
        /// Zero-based index for the web link.
        /// </param>
        /// <param name="start_char_index">
        /// pointer where the start character index should be stored.
        /// </param>
        /// <param name="char_count">
        /// pointer where the char count should be stored.
        /// </param>
        /// <returns>
        /// True on success.
        /// </returns>
        public bool GetTextRange(int link_index,
                                 out int start_char_index,
                                 out int char_count)
        {
            // Failure is reported only by the false result. The out values must not be read unless
            // this returns true.
            return NativeMethods.FPDFLinkGetTextRange(Handle,
                                                      link_index,
                                                      out start_char_index,
                                                      out char_count);
        }

        #endregion

        #region " Destruct "

        /// <summary>
        /// Perform managed and unmanaged object cleanup.
        /// </summary>
        /// <param name="disposing">
        ///  Specify True to release both managed and un-managed resources or
        ///  False to realease un-managed resources only.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The native web link list is closed on an explicit Dispose and by a finalizer pass
            // alike, so it is never left unreleased.
            NativeMethods.FPDFLinkCloseWebLinks(Handle);
            base.Dispose(disposing);
        }


        #endregion
    }
}
