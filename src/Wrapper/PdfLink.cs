using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary>
    /// Define PdfLink Class to wrap <see cref="FpdfLinkT"/> type pointer.
    /// </summary>
    public unsafe class PdfLink : NativeWrapper<FpdfLinkT>
    {
        /// <summary>
        /// The handle is wrapped as given. With no Dispose override, disposing a PdfLink frees no
        /// native link.
        /// </summary>
        internal static PdfLink Load(FpdfLinkT handle)
        {
            return new PdfLink(handle);
        }

        private PdfLink(FpdfLinkT handle) : base(handle)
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
        /// Get the action from |link|.
        /// </summary>
        /// <returns>A pdf action if available and is supported; null otherwise.</returns>
        public PdfAction GetAction()
        {
            // The native action is wrapped without a check, so test the returned action before
            // use.
            return PdfAction.Load(NativeMethods.FPDFLinkGetAction(Handle));
        }

        /// <summary>
        /// Get the annotation rectangle for the link.
        /// </summary>
        /// <param name="rect">Caller-allocated rectangle in fractional unit.</param>
        /// <returns>True if annotation is present; false otherwise.</returns>
        public bool GetAnnotRect(FSRectF rect)
        {
            return NativeMethods.FPDFLinkGetAnnotRect(Handle, rect);
        }

        /// <summary>
        /// Count the number of quadrilateral points for the link.
        /// </summary>
        /// <returns>Number of quadrilateral points.</returns>
        public int QuadPointsCount()
        {
            // Valid quad_index values for GetQuadPoints run from 0 to this count minus 1; 2 quads
            // give indices 0 and 1.
            return NativeMethods.FPDFLinkCountQuadPoints(Handle);
        }

        /// <summary>
        /// Get quadrilateral points of the specified index in the link.
        /// </summary>
        /// <param name="quad_index">The index of the quadrilateral points.</param>
        /// <param name="quad_points">Caller-allocated quadiilateral structure.</param>
        /// <returns>True if succeed; false otherwise.</returns>
        public bool GetQuadPoints(int quad_index, FSQuadPointsF quad_points)
        {
            return NativeMethods.FPDFLinkGetQuadPoints(Handle, quad_index, quad_points);
        }
    }
}
