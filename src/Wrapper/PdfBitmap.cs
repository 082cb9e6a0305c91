/*
 * Wraps a PDFium bitmap handle that this wrapper owns: Create makes a new native bitmap, Load
 * wraps an existing handle, and disposing destroys it. Callers fill or render into the bitmap
 * first, then call ToImage, which snapshots the current pixels into a new GDI+ Bitmap. ToImage
 * maps the native pixel format to a matching GDI+ format and copies row by row, because the native
 * stride and the GDI+ stride can differ.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for a PDFium bitmap (FPDF_BITMAP). Disposing destroys it. </summary>
    public class PdfBitmap : NativeWrapper<FpdfBitmapT>
    {
        // FPDFBitmap_* formats of fpdfview.h.
        private const int FormatGray = 1;
        private const int FormatBgr = 2;
        private const int FormatBgrx = 3;
        private const int FormatBgra = 4;
        private const int FormatBgraPremul = 5;

        internal static PdfBitmap Load(FpdfBitmapT handle) { return new PdfBitmap(handle); }

        private PdfBitmap(FpdfBitmapT handle)
            : base(handle) { }

        /// <summary> Creates a 32-bit bitmap, BGRA with alpha, else BGRx. </summary>
        public static PdfBitmap Create(int width, int height, bool alpha)
        {
            return Load(NativeMethods.FPDFBitmapCreate(width, height, alpha ? 1 : 0));
        }

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        public int Width => NativeMethods.FPDFBitmapGetWidth(Handle);

        public int Height => NativeMethods.FPDFBitmapGetHeight(Handle);

        /// <summary> Fills a rectangle with an 0xAARRGGBB colour. </summary>
        public void FillRect(int left, int top, int width, int height, Color color)
        {
            // ToArgb packs the colour as 0xAARRGGBB. For example, Color.White gives 0xFFFFFFFF,
            // which is the int -1.
            NativeMethods.FPDFBitmapFillRect(Handle, left, top, width, height, color.ToArgb());
        }

        /// <summary> Copies the pixels into a new System.Drawing image. </summary>
        public Bitmap ToImage()
        {
            var width = Width;
            var height = Height;
            // Rows can carry padding, so row y starts at y * stride rather than at y * width *
            // bytesPerPixel.
            var stride = NativeMethods.FPDFBitmapGetStride(Handle);
            var buffer = NativeMethods.FPDFBitmapGetBuffer(Handle);
            PixelFormat pixelFormat;
            int bytesPerPixel;
            // An unknown format throws before any GDI+ image is created, so nothing is left to
            // release.
            switch ((int)NativeMethods.FPDFBitmapGetFormat(Handle))
            {
                case FormatGray: pixelFormat = PixelFormat.Format8bppIndexed; bytesPerPixel = 1; break;
                case FormatBgr: pixelFormat = PixelFormat.Format24bppRgb; bytesPerPixel = 3; break;
                case FormatBgrx: pixelFormat = PixelFormat.Format32bppRgb; bytesPerPixel = 4; break;
                case FormatBgra: pixelFormat = PixelFormat.Format32bppArgb; bytesPerPixel = 4; break;
                case FormatBgraPremul: pixelFormat = PixelFormat.Format32bppPArgb; bytesPerPixel = 4; break;
                default: throw new PdfException();
            }
            var image = new Bitmap(width, height, pixelFormat);
            // A new 8bpp indexed image does not come with a grey palette, so entry i is set to
            // grey (i, i, i) so that each byte reads as its own grey level.
            if (pixelFormat == PixelFormat.Format8bppIndexed)
            {
                var palette = image.Palette;
                for (var i = 0; i < 256; i++)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                image.Palette = palette;
            }
            var data = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, pixelFormat);
            try
            {
                // Only the visible bytes of a row are copied, never the padding of either stride.
                // For example, width 100 in BGRA gives 400 bytes. The copy goes through a managed
                // buffer because Marshal.Copy has no pointer-to-pointer overload.
                var row = new byte[width * bytesPerPixel];
                for (var y = 0; y < height; y++)
                {
                    Marshal.Copy(buffer + y * stride, row, 0, row.Length);
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
                }
            }
            finally
            {
                // Unlocking in finally releases the locked bits even when a copy throws.
                image.UnlockBits(data);
            }
            return image;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The native destroy runs only on an explicit Dispose; base.Dispose(true) runs in
                // both cases.
                NativeMethods.FPDFBitmapDestroy(Handle);
            }
            base.Dispose(true);
        }
    }
}
