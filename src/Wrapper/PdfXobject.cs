using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for a pdf XObject made from a page of another document. </summary>
    public class PdfXobject : NativeWrapper<FpdfXobjectT>
    {
        internal static PdfXobject Load(FpdfXobjectT handle) { return new PdfXobject(handle); }

        private PdfXobject(FpdfXobjectT handle)
            : base(handle) { }

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        /// <summary>
        /// A new form object showing the page, owned by the caller until inserted into a page. It
        /// stays valid after this XObject is disposed.
        /// </summary>
        public PdfPageobject NewFormObjectFromXObject()
        {
            return PdfPageobject.Load(NativeMethods.FPDFNewFormObjectFromXObject(Handle));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                NativeMethods.FPDFCloseXObject(Handle);
            }
            base.Dispose(true);
        }
    }
}
