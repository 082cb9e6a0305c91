using System;
using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium.Structs;
using Pdfium.Net.Native.Pdfium;

namespace Pdfium.Net.Wrapper
{
    /// <summary>
    /// Define PdfGlyphpath Class to wrap <see cref="FpdfGlyphpathT"/> type pointer.
    /// </summary>
    public unsafe class PdfGlyphpath :  NativeWrapper<FpdfGlyphpathT>
    {
        /// <summary>
        /// The handle is wrapped as given. With no Dispose override, this class closes nothing
        /// natively itself.
        /// </summary>
        internal static PdfGlyphpath Load(FpdfGlyphpathT handle)
        {
            return new PdfGlyphpath(handle);
        }

        private PdfGlyphpath(FpdfGlyphpathT handle) : base(handle)
        {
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
        /// Count number of segments in glyph path.
        /// </summary>
        /// <returns>Returns -1 on error.</returns>
        public int GlyphSegmentsCount()
        {
            // -1 means an error, so treat a negative result as no segments. Valid indices for
            // GetGlyphPathSegment run from 0 to count-1; 4 segments gives 0..3.
            return NativeMethods.FPDFGlyphPathCountGlyphSegments(Handle);
        }

        /// <summary>
        /// Get glyphy path segment.
        /// </summary>
        /// <param name="index">Index of segment, zero based.</param>
        public PdfPathsegment GetGlyphPathSegment(int index)
        {
            // The segment is wrapped without a range check; the native call decides what an
            // out-of-range index yields.
            return PdfPathsegment.Load(NativeMethods.FPDFGlyphPathGetGlyphPathSegment(Handle, index));
        }
    }
}
