/*
 * Wraps one attribute object of a structure element, as returned by
 * PdfStructelement.GetAttributeAtIndex, and reads its entries by name. GetAttrCount and
 * GetAttrName list the names, GetAttrType gives the type stored under a name, and the typed
 * getters read the value.
 */
using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for pdf structelementattr </summary>
    public class PdfStructelementAttr : NativeWrapper<FpdfStructelementAttrT>
    {
        #region " Construction "

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="handle"></param>
        internal static PdfStructelementAttr Load(FpdfStructelementAttrT handle)
        { return new PdfStructelementAttr(handle); }

        /// <summary>
        /// Wraps the given native handle.
        /// </summary>
        private PdfStructelementAttr(FpdfStructelementAttrT handle)
            : base(handle) { }

        #endregion

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        #region " Methods "

        public int GetAttrCount()
        {
            return NativeMethods.FPDFStructElementAttrGetCount(Handle);
        }

        public string GetAttrName(int index)
        {
            return NativeMethods.FPDFStructElementAttrGetName(Handle, index);
        }

        public int GetAttrType(string name)
        {
            return NativeMethods.FPDFStructElementAttrGetType(Handle, name);
        }

        public int GetAttrBooleanValue(string name)
        {
            // Returns the native int rather than a bool and throws PdfException when the native
            // read fails; the string and blob getters below return the native result directly
            // instead.
            if (NativeMethods.FPDFStructElementAttrGetBooleanValue(Handle, name, out var value)) return value;
            throw new PdfException(); 
        }

        public float GetAttrNumberValue(string name)
        {
            // Same failure rule as GetAttrBooleanValue: a PdfException is thrown rather than a
            // default 0 being returned.
            if (NativeMethods.FPDFStructElementAttrGetNumberValue(Handle, name, out var value)) return value;
            throw new PdfException(); 
        }
        public string GetAttrStringValue(string name)
        {
            return NativeMethods.FPDFStructElementAttrGetStringValue(Handle, name);
        }

        public string GetAttrBlobValue(string name)
        {
            return NativeMethods.FPDFStructElementAttrGetBlobValue(Handle, name);
        }

        #endregion
    }
}
