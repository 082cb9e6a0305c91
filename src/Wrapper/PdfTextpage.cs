using System.Text;
using Pdfium.Net.Native;
using Pdfium.Net.Native.Enums;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;
using Pdfium.Net.Extension;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for the text of a page (FPDF_TEXTPAGE). </summary>
    public class PdfTextpage : NativeWrapper<FpdfTextpageT>
    {
        internal static PdfTextpage Load(FpdfTextpageT handle) { return new PdfTextpage(handle); }

        private PdfTextpage(FpdfTextpageT handle)
            : base(handle) { }

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        /// <summary> The number of characters on the page. </summary>
        public int CountChars()
        {
            return NativeMethods.FPDFTextCountChars(Handle);
        }

        /// <summary> The character at index. </summary>
        public char GetUnicode(int index)
        {
            return NativeMethods.FPDFTextGetUnicode(Handle, index);
        }

        /// <summary> Starts a search for text from character start_index. </summary>
        public PdfSchhandle FindStart(string text, PdfSearchFlags flags, int start_index)
        {
            return PdfSchhandle.Load(NativeMethods.FPDFTextFindStart(Handle, text, flags.ToUint(), start_index));
        }

        /// <summary> The count characters from character index. </summary>
        public string GetText(int index, int count)
        {
            // PDFium writes UTF-16LE code units and a terminating zero, and returns how many it
            // wrote, the zero included.
            var buffer = new byte[(count + 1) * 2];
            var written = NativeMethods.FPDFTextGetText(Handle, index, count, buffer);
            return written > 1 ? Encoding.Unicode.GetString(buffer, 0, (written - 1) * 2) : string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                NativeMethods.FPDFTextClosePage(Handle);
            }
            base.Dispose(true);
        }
    }
}
