using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;
using System;

namespace Pdfium.Net.Wrapper
{
    /// <summary>
    /// Define PdfJavascriptAction Class to wrap <see cref="FpdfJavascriptActionT"/> type pointer.
    /// </summary>
    public unsafe class PdfJavascriptAction : NativeWrapper<FpdfJavascriptActionT>
    {
        /// <summary>
        /// The handle is wrapped as given, so a null native handle yields an instance whose IsNull
        /// is true.
        /// </summary>
        internal static PdfJavascriptAction Load(FpdfJavascriptActionT handle)
        {
            return new PdfJavascriptAction(handle);
        }

        private PdfJavascriptAction(FpdfJavascriptActionT handle) : base(handle)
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
        /// Get the Name of the Java Script Action.
        /// </summary>
        ///<returns>String for the name.</returns>
        public string GetName()
        {
            // Name and script come from separate native calls, and each call reads the action
            // afresh.
            return NativeMethods.FPDFJavaScriptActionGetName(Handle);
        }

        /// <summary>
        /// Get the script of the Java Script Action.
        /// </summary>
        ///<returns>String for the script.</returns>
        public string FPDFJavaScriptActionGetScript()
        {
            return NativeMethods.FPDFJavaScriptActionGetScript(Handle);
        }

        /// <summary>
        /// Close the java script action, not for public api.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The native action is closed only on explicit disposal; when disposing is false, only
            // base disposal runs.
            if (disposing)
            {
                NativeMethods.FPDFDocCloseJavaScriptAction(Handle);
            }

            base.Dispose(disposing);
        }
    }
}
