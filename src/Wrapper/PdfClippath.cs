using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for a pdf clip path. Its page object owns it. </summary>
    public class PdfClippath : NativeWrapper<FpdfClippathT>
    {
        internal static PdfClippath Load(FpdfClippathT handle) { return new PdfClippath(handle); }

        private PdfClippath(FpdfClippathT handle)
            : base(handle) { }

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        /// <summary> The number of paths in the clip path, -1 on failure. </summary>
        public int ClipPathCountPaths()
        {
            return NativeMethods.FPDFClipPathCountPaths(Handle);
        }

        /// <summary> The number of segments of the path at path_index, -1 on failure. </summary>
        public int ClipPathCountPathSegments(int path_index)
        {
            return NativeMethods.FPDFClipPathCountPathSegments(Handle, path_index);
        }

        /// <summary> A segment of the path at path_index; the clip path owns it. </summary>
        public PdfPathsegment ClipPathGetPathSegment(int path_index, int segment_index)
        {
            return PdfPathsegment.Load(NativeMethods.FPDFClipPathGetPathSegment(Handle, path_index, segment_index));
        }
    }
}
