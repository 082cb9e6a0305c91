using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for a pdf destination. The document owns it. </summary>
    public class PdfDest : NativeWrapper<FpdfDestT>
    {
        internal static PdfDest Load(FpdfDestT handle) { return new PdfDest(handle); }

        private PdfDest(FpdfDestT handle)
            : base(handle) { }

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }
    }
}
