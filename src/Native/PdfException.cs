using System;
using Pdfium.Net.Native.Pdfium;

namespace Pdfium.Net.Native
{
    /// <summary>
    /// Thrown when a PDFium call reports failure. The message carries FPDF_GetLastError's code.
    /// </summary>
    public class PdfException : Exception
    {
        public PdfException() : this(NativeMethods.FPDFGetLastError())
        {
        }

        public PdfException(uint error) : base($"PDFium call failed (FPDF_GetLastError: {error})")
        {
            Error = error;
        }

        /// <summary> The FPDF_ERR_* code that was current when the call failed. </summary>
        public uint Error { get; }
    }
}
