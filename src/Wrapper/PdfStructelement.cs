/*
 * Wraps one node of a PDF structure tree and reads its strings, marked content IDs, children,
 * parent and attributes through NativeMethods. Traversal uses count-and-index pairs: ChildrenCount
 * with GetChildAtIndex and GetChildMarkedContentID, GetAttributeCount with GetAttributeAtIndex,
 * and GetMarkedContentIdCount with GetMarkedContentIdAtIndex. Children and the parent come back as
 * new PdfStructelement wrappers made by Load, and attributes as PdfStructelementAttr wrappers. The
 * class has no Dispose override.
 */
using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for pdf structelement </summary>
    public class PdfStructelement : NativeWrapper<FpdfStructelementT>
    {
        #region " Construction "

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="handle"></param>
        internal static PdfStructelement Load(FpdfStructelementT handle)
        { return new PdfStructelement(handle); }

        /// <summary>
        /// Wraps the given native handle.
        /// </summary>
        private PdfStructelement(FpdfStructelementT handle)
            : base(handle) { }

        #endregion

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        #region " Methods "

        public string GetAltText()
        {
            return NativeMethods.FPDFStructElementGetAltText(Handle);
        }

        public string GetActualText()
        {
            return NativeMethods.FPDFStructElementGetActualText(Handle);
        }

        public string GetID()
        {
            return NativeMethods.FPDFStructElementGetID(Handle);
        }

        public string GetLang()
        {
            return NativeMethods.FPDFStructElementGetLang(Handle);
        }

        public string GetStringAttribute(string attr_name)
        {
            return NativeMethods.FPDFStructElementGetStringAttribute(Handle, attr_name);
        }

        public int GetMarkedContentID()
        {
            return NativeMethods.FPDFStructElementGetMarkedContentID(Handle);
        }

        public string GetStructType()
        {
            // Reads the native structure type string through FPDFStructElementGetType; GetObjType
            // below calls a different native function.
            return NativeMethods.FPDFStructElementGetType(Handle);
        }

        public string GetObjType()
        {
            return NativeMethods.FPDFStructElementGetObjType(Handle);
        }

        public string GetTitle()
        {
            return NativeMethods.FPDFStructElementGetTitle(Handle);
        }

        public int ChildrenCount()
        {
            return NativeMethods.FPDFStructElementCountChildren(Handle);
        }

        public PdfStructelement GetChildAtIndex(int index)
        {
            // Each call wraps the returned handle in a new PdfStructelement, so two calls with the
            // same index give two distinct wrappers.
            return Load(NativeMethods.FPDFStructElementGetChildAtIndex(Handle, index));
        }
        public int GetChildMarkedContentID(int index)
        {
            return NativeMethods.FPDFStructElementGetChildMarkedContentID(Handle, index);
        }

        public PdfStructelement GetParent()
        {
            // The returned handle is wrapped through Load without a check, so callers can test
            // IsNull on the result.
            return Load(NativeMethods.FPDFStructElementGetParent(Handle));
        }

        public int GetAttributeCount()
        {
            return NativeMethods.FPDFStructElementGetAttributeCount(Handle);
        }

        public PdfStructelementAttr GetAttributeAtIndex(int index)
        {
            // The attribute handle is wrapped through PdfStructelementAttr.Load; its names and
            // values are then read from that wrapper.
            return PdfStructelementAttr.Load(NativeMethods.FPDFStructElementGetAttributeAtIndex(Handle, index));
        }

        public int GetMarkedContentIdCount()
        {
            // Indices from 0 to this count minus one are the ones to pass to
            // GetMarkedContentIdAtIndex.
            return NativeMethods.FPDFStructElementGetMarkedContentIdCount(Handle);
        }

        public int GetMarkedContentIdAtIndex(int index)
        {
            return NativeMethods.FPDFStructElementGetMarkedContentIdAtIndex(Handle, index);
        }

        #endregion
    }
}
