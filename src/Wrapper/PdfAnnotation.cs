using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for a pdf annotation, such as a form field's widget. </summary>
    public class PdfAnnotation : NativeWrapper<FpdfAnnotationT>
    {
        internal static PdfAnnotation Load(FpdfAnnotationT handle) { return new PdfAnnotation(handle); }

        private PdfAnnotation(FpdfAnnotationT handle)
            : base(handle) { }

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the handle only; the annotation stays on its page.
                NativeMethods.FPDFPageCloseAnnot(Handle);
            }
            base.Dispose(true);
        }
    }
}
