/*
 * Native-side render flag bits. PdfRenderFlags turns into these by an integer cast, so each shared
 * bit maps one to one; FPDF_DEBUG_INFO and FPDF_NO_CATCH have no PdfRenderFlags member.
 */
using System;

namespace Pdfium.Net.Native.Pdfium.Enums
{
    /// <summary> The FPDF_RenderPage* flags of fpdfview.h. </summary>
    [Flags]
    public enum FpdfRenderFlags
    {
        FPDF_NONE = 0,
        FPDF_ANNOT = 0x01,
        FPDF_LCD_TEXT = 0x02,
        FPDF_NO_NATIVETEXT = 0x04,
        FPDF_GRAYSCALE = 0x08,
        FPDF_REVERSE_BYTE_ORDER = 0x10,
        FPDF_CONVERT_FILL_TO_STROKE = 0x20,
        FPDF_DEBUG_INFO = 0x80,
        FPDF_NO_CATCH = 0x100,
        FPDF_RENDER_LIMITEDIMAGECACHE = 0x200,
        FPDF_RENDER_FORCEHALFTONE = 0x400,
        FPDF_PRINTING = 0x800,
        FPDF_RENDER_NO_SMOOTHTEXT = 0x1000,
        FPDF_RENDER_NO_SMOOTHIMAGE = 0x2000,
        FPDF_RENDER_NO_SMOOTHPATH = 0x4000,
    }
}
