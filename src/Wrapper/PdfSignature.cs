using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for pdf signature </summary>
    public class PdfSignature : NativeWrapper<FpdfSignatureT>
    {
        #region " Construction "

        /// <summary>
        /// Wraps the given native handle.
        /// </summary>
        internal PdfSignature(FpdfSignatureT handle)
            : base(handle) { }

        #endregion

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        /// <returns></returns>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        #region " Methods "

        /// <summary>
        /// Get the encoding of the value of a signature object.
        /// </summary>
        /// <returns>
        /// Encoded string of value in the signature
        /// dictionary. If the /SubFilter entry is missing, `nil`
        /// is returned.
        /// </returns>
        public string GetSubFilter()
        {
            // A missing /SubFilter comes back as null, so check for null before comparing the
            // encoding name.
            return NativeMethods.FPDFSignatureObjGetSubFilter(Handle);
        }

        /// <summary>
        /// Get the contents of a signature object.
        /// </summary>
        /// <returns>The contents of the signature.</returns>
        public byte[] GetContents()
        {
            // The contents are returned as the native layer supplies them. No decoding or
            // validation happens here.
            return NativeMethods.FPDFSignatureObjGetContents(Handle);
        }

        /// <summary>
        /// Get the byte range of a signature object.
        /// </summary>
        /// <returns>The byte range of the signature.</returns>
        public byte[] GetByteRange()
        {
            // The byte range is handed back unchanged. No check is made that it forms offset and
            // length pairs.
            return NativeMethods.FPDFSignatureObjGetByteRange(Handle);
        }

        /// <summary>
        /// Get the reason of a signature object.
        /// </summary>
        /// <returns> Reason string in the signature dictionary.</returns>
        public string GetReason()
        {
            return NativeMethods.FPDFSignatureObjGetReason(Handle);
        }

        /// <summary>
        /// Get the time of signing of a signature object.
        /// </summary>
        /// <returns></returns>
        public string GetTime()
        {
            // The signing time is returned as an unparsed string. Callers must convert it
            // themselves and handle a missing value.
            return NativeMethods.FPDFSignatureObjGetTime(Handle);
        }

        /// <summary>
        /// Get the DocMDP permission of a signature object.
        /// </summary>
        /// <returns>
        /// The permission value, one of the following: 1 for no changes
        /// allowed; 2 for filling in form fields, instantiating page
        /// templates, and signing it; 3 for the preceding two, as well
        /// as annotation creation, deletion, and modification; other
        /// values are also reported to ensure compatibility.
        /// </returns>
        public int GetDocMDPPermission()
        {
            // The raw int is returned without mapping, so values other than 1, 2 or 3 pass through
            // unchanged.
            return NativeMethods.FPDFSignatureObjGetDocMDPPermission(Handle);
        }

        #endregion
    }
}
