using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> One entry of the document outline. The document owns the native bookmark. </summary>
    public class PdfBookmark : NativeWrapper<FpdfBookmarkT>
    {
        internal static PdfBookmark Load(PdfDocument document, FpdfBookmarkT handle)
        {
            return new PdfBookmark(handle);
        }

        private PdfBookmark(FpdfBookmarkT handle)
            : base(handle) { }

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        /// <summary> The bookmark's title. </summary>
        public string Title => NativeMethods.FPDFBookmarkGetTitle(Handle);

        /// <summary> The child bookmarks, or null when it has none. </summary>
        public PdfBookmarkCollection Children { get; internal set; }
    }
}
