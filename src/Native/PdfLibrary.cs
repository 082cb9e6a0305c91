/*
 * Guards PDFium initialisation with a lock and a flag, so FPDFInitLibrary runs only on the first
 * EnsureLoaded call in a process.
 */
using Pdfium.Net.Native.Pdfium;

namespace Pdfium.Net.Native
{
    /// <summary>
    /// Initialises PDFium once per process.
    /// </summary>
    public static class PdfLibrary
    {
        private static readonly object SyncRoot = new object();
        private static bool _loaded;

        public static void EnsureLoaded()
        {
            lock (SyncRoot)
            {
                if (!_loaded)
                {
                    NativeMethods.FPDFInitLibrary();
                    // The flag is set after the call, so if it throws, _loaded stays false and the
                    // next caller tries again.
                    _loaded = true;
                }
            }
        }
    }
}
