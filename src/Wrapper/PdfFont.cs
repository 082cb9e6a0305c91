using System;
using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium.Structs;
using Pdfium.Net.Native.Pdfium;

namespace Pdfium.Net.Wrapper
{
    /// <summary>
    /// Define PdfFont Class to wrap <see cref="FpdfFontT"/> type pointer.
    /// </summary>
    public unsafe class PdfFont :  NativeWrapper<FpdfFontT>
    {
        /// <summary>
        /// Set once at construction and never changed; IsPdfium reports it, and no native call in
        /// this class reads it.
        /// </summary>
        private bool _isPdfium;

        /// <summary>
        /// This is the only way to create a PdfFont. The handle is wrapped as given, so a null
        /// native handle yields an instance whose IsNull is true.
        /// </summary>
        internal static PdfFont Load(FpdfFontT handle, bool isPdfium)
        {
            return new PdfFont(handle, isPdfium);
        }

        private PdfFont(FpdfFontT handle, bool isPdfium) : base(handle)
        {
            _isPdfium = isPdfium;
        }

        /// <summary>
        /// Gets a value indicating whether the underlying pointer is null.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is null; otherwise, <c>false</c>.
        /// </value>
        public bool IsNull
        {
            get { return this == null || Handle.IsNull; }
        }

        /// <summary>
        /// Gets a value indicating whether the underlying font object is created via pdfium or is wrapped around from
        /// an annotation
        /// </summary>
        public bool IsPdfium
        {
            get { return _isPdfium; }
        }

        public string FontName
        {
            get { return NativeMethods.FPDFFontGetFontName(Handle); }
        }

        public byte[] FontData
        {
            get { return NativeMethods.FPDFFontGetFontData(Handle); }
        }

        /// <summary>
        /// Determines whether this instance is embedded.
        /// </summary>
        public int IsEmbedded
        {
            // The native int is passed through rather than a bool, so callers compare it against
            // zero.
            get { return NativeMethods.FPDFFontGetIsEmbedded(Handle); }
        }

        /// <summary>
        /// Gets the font flags.
        /// </summary>
        /// <value>
        /// The font flags.
        /// </value>
        public int Flags
        {
            get { return NativeMethods.FPDFFontGetFlags(Handle); }
        }

        /// <summary>
        /// Gets the font weight.
        /// </summary>
        /// <value>
        /// The font weight.
        /// </value>
        public int Weight
        {
            get { return NativeMethods.FPDFFontGetWeight(Handle); }
        }

        /// <summary>
        /// Gets the italic angle.
        /// </summary>
        /// <value>
        /// The italic angle.
        /// </value>
        /// <exception cref="PdfException">
        /// </exception>
        public int ItalicAngle
        {
            get
            {
                int angle;
                // On native failure this throws PdfException instead of returning a default angle.
                // Ascent, descent and glyph width below follow the same rule.
                if (NativeMethods.FPDFFontGetItalicAngle(Handle, out angle))
                    return angle;

                throw new PdfException();
            }
        }

        /// <summary>
        /// Gets the ascent.
        /// </summary>
        /// <param name="font_size">Size of the font.</param>
        /// <exception cref="PdfException">
        /// </exception>
        public float GetAscent(float font_size)
        {
            float ascent;
            if (NativeMethods.FPDFFontGetAscent(Handle, font_size, out ascent))
                return ascent;

            throw new PdfException();
        }

        /// <summary>
        /// Gets the descent.
        /// </summary>
        /// <param name="font_size">Size of the font.</param>
        /// <exception cref="PdfException">
        /// </exception>
        public float GetDescent(float font_size)
        {
            float descent;
            if (NativeMethods.FPDFFontGetDescent(Handle, font_size, out descent))
                return descent;

            throw new PdfException();
        }

        /// <summary>
        /// Gets the width of the glyph.
        /// </summary>
        /// <param name="glyph">The glyph.</param>
        /// <param name="font_size">Size of the font.</param>
        /// <exception cref="PdfException">
        /// </exception>
        public float GetGlyphWidth(char glyph, float font_size)
        {
            float width;
            // The glyph is a single UTF-16 code unit, so one call cannot measure a character
            // outside the Basic Multilingual Plane.
            if (NativeMethods.FPDFFontGetGlyphWidth(Handle, glyph, font_size, out width))
                return width;

            throw new PdfException();
        }

        /// <summary>
        /// Gets the glyph path.
        /// </summary>
        /// <param name="glyph">The glyph.</param>
        /// <param name="font_size">Size of the font.</param>
        public PdfGlyphpath GetGlyphPath(char glyph, float font_size)
        {
            // The native path is wrapped without a check, so test IsNull on the result before
            // reading its segments.
            return PdfGlyphpath.Load(NativeMethods.FPDFFontGetGlyphPath(Handle, glyph, font_size));
        }

        protected override void Dispose(bool disposing)
        {
            // The native font is closed only on explicit disposal. When disposing is false, the
            // handle is not closed here.
            if (disposing)
            {
                NativeMethods.FPDFFontClose(Handle);
            }
            base.Dispose(true);
        }
    }
}
