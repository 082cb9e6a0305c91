/*
 * Wraps a content mark of a page object and reads its name and parameters through NativeMethods.
 * Parameter keys are listed by index through ParamsCount and GetParamKey, and each key is then
 * passed to the value getters. The class has no Dispose override of its own.
 */
using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for pdf pageobjectmark </summary>
    public class PdfPageobjectmark : NativeWrapper<FpdfPageobjectmarkT>
    {
        #region " Construction "

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="handle"></param>
        internal static PdfPageobjectmark Load(FpdfPageobjectmarkT handle)
        { return new PdfPageobjectmark(handle); }

        /// <summary>
        /// Wraps the given native handle.
        /// </summary>
        private PdfPageobjectmark(FpdfPageobjectmarkT handle)
            : base(handle) { }

        #endregion


        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        #region " Methods "

        public string GetName()
        {
            return NativeMethods.FPDFPageObjMarkGetName(Handle);
        }

        public int ParamsCount()
        {
            return NativeMethods.FPDFPageObjMarkCountParams(Handle);
        }

        public string GetParamKey(int index)
        {
            // A negative index is cast to uint and wraps to a large value before reaching the
            // native call.
            return NativeMethods.FPDFPageObjMarkGetParamKey(Handle, (uint)index);
        }

        public int GetParamValueType(string key)
        {
            return NativeMethods.FPDFPageObjMarkGetParamValueType(Handle, key);
        }

        public int GetParamIntValue(string key)
        {
            // Returns -1 when the native read fails, so a stored value of -1 cannot be told apart
            // from a failure; GetParamValueType can check the key's type first.
            if (NativeMethods.FPDFPageObjMarkGetParamIntValue(Handle, key, out var intValue)) return intValue;
            return -1;
        }

        public string GetParamStringValue(string key)
        {
            return NativeMethods.FPDFPageObjMarkGetParamStringValue(Handle, key);
        }

        public string GetParamBlobValue(string key)
        {
            return NativeMethods.FPDFPageObjMarkGetParamBlobValue(Handle, key);
        }

        #endregion

    }
}
