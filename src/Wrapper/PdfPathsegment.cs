using System.Drawing;
using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for pdf pathsegment </summary>
    public class PdfPathsegment : NativeWrapper<FpdfPathsegmentT>
    {
        #region " Construction "

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="handle"></param>
        internal static PdfPathsegment Load(FpdfPathsegmentT handle)
        { return new PdfPathsegment(handle); }

        /// <summary>
        /// Wraps the given native handle.
        /// </summary>
        private PdfPathsegment(FpdfPathsegmentT handle)
            : base(handle) { }

        #endregion

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        #region " Methods "

        /// <summary>
        /// Get coordinates of a path segment.
        /// </summary>
        /// <returns>The point of the segment, or an empty point on failure.</returns>
        public PointF PathSegmentGetPoint()
        {
            // A failed read gives PointF.Empty (0, 0), which looks the same as a real segment
            // point at the origin. Callers cannot detect the failure.
            if (NativeMethods.FPDFPathSegmentGetPoint(Handle, out var x, out var y)) return new PointF(x, y);
            else return PointF.Empty;
        }

        /// <summary>
        /// Get type of a path segment: FPDF_SEGMENT_* (-1 unknown, 0 line, 1 bezier, 2 move).
        /// </summary>
        public int PathSegmentGetType()
        {
            return NativeMethods.FPDFPathSegmentGetType(Handle);
        }

        #endregion

        #region " Destruct "

        /// <summary>
        /// Perform managed and unmanaged object cleanup.
        /// </summary>
        /// <param name="disposing">
        /// Specify True to release both managed and un-managed resources or
        ///  False to realease un-managed resources only.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The native call runs only on an explicit Dispose. A finalizer pass skips it.
            if (disposing)
            {
                NativeMethods.FPDFPathSegmentGetClose(Handle);
            }
            // The base class is always given true here, whichever path reached this method.
            base.Dispose(true);
        }
        #endregion
    }
}
