using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for a pdf clip path. Its page object owns it. </summary>
    public class PdfClippath : NativeWrapper<FpdfClippathT>
    {
        internal static PdfClippath Load(FpdfClippathT handle) { return new PdfClippath(handle); }

        private PdfClippath(FpdfClippathT handle)
            : base(handle) { }

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }
    }
}
