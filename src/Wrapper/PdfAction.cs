using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for a pdf action. The document owns it. </summary>
    public class PdfAction : NativeWrapper<FpdfActionT>
    {
        internal static PdfAction Load(FpdfActionT handle) { return new PdfAction(handle); }

        private PdfAction(FpdfActionT handle)
            : base(handle) { }

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }
    }
}
