using System.Drawing.Printing;
using Pdfium.Net.Native.Enums;

namespace Pdfium.Net.Wrapper
{
    /// <summary> How PdfPrintDocument lays the pages on the sheets. </summary>
    public class PdfPrintSettings
    {
        /// <param name="mode">How a page is fitted to its sheet.</param>
        /// <param name="margins">The margins for ShrinkToMargin, in hundredths of an inch; null keeps the printer's.</param>
        public PdfPrintSettings(PdfPrintMode mode, Margins margins)
        {
            Mode = mode;
            Margins = margins;
        }

        public PdfPrintMode Mode { get; }

        public Margins Margins { get; }
    }
}
