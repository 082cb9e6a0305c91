using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.IO;
using System.Text;
using Pdfium.Net.Native.Pdfium.Structs;
using Pdfium.Net.Native.Pdfium.Enums;

namespace Pdfium.Net.Native.Pdfium
{
    partial class NativeMethods
    {
        // Import Basic Functions

        #region Calls

        internal static bool FPDFGetPageSizeByIndexF(FpdfDocumentT document, int page_index, FSSizeF size)
        {
            // Every wrapper in this file takes the same LockString monitor before entering the
            // native engine, so only one native call runs at a time across all threads. Any new
            // wrapper must take the same lock to keep that rule.
            lock (LockString)
            {
                // The size struct is passed as it is, and the result tells whether the page index
                // was valid.
                return Internal.FPDF_GetPageSizeByIndexF(document, page_index, size);
            }
        }

        internal static int FPDFGetPageSizeByIndex(FpdfDocumentT document, int page_index, out double width, out double height)
        {
            lock (LockString)
            {
                // Width and height are written through out parameters; the int result reports
                // success.
                return Internal.FPDF_GetPageSizeByIndex(document, page_index, out width, out height);
            }
        }

        /// <summary>
        /// The dc argument is a raw device-context pointer. Its lifetime belongs to the caller and
        /// must outlast the call.
        /// </summary>
        internal static void FPDFRenderPage(IntPtr dc, FpdfPageT page, int start_x, int start_y, int size_x, int size_y, uint rotate, FpdfRenderFlags flags)
        {
            lock (LockString)
            {
                Internal.FPDF_RenderPage(dc, page, start_x, start_y, size_x, size_y, rotate, flags);
            }
        }

        internal static void FPDFRenderPageBitmap(FpdfBitmapT bitmap, FpdfPageT page, int start_x, int start_y, int size_x, int size_y, uint rotate, FpdfRenderFlags flags)
        {
            lock (LockString)
            {
                Internal.FPDF_RenderPageBitmap(bitmap, page, start_x, start_y, size_x, size_y, rotate, flags);
            }
        }

        /// <summary>
        /// The matrix and clipping rectangle replace the start, size and rotate arguments used by
        /// FPDFRenderPageBitmap.
        /// </summary>
        internal static void FPDFRenderPageBitmapWithMatrix(FpdfBitmapT bitmap, FpdfPageT page, FSMatrix matrix, FSRectF clipping, FpdfRenderFlags flags)
        {
            lock (LockString)
            {
                Internal.FPDF_RenderPageBitmapWithMatrix(bitmap, page, matrix, clipping, flags);
            }
        }

        /// <summary>
        /// Closing a page inside the lock stops it from being freed while another thread is
        /// rendering through the engine.
        /// </summary>
        internal static void FPDFClosePage(FpdfPageT page)
        {
            lock (LockString)
            {
                Internal.FPDF_ClosePage(page);
            }
        }

        /// <summary>
        /// Pages taken from a document are handles into that document, so they should be closed
        /// before the document is.
        /// </summary>
        internal static void FPDFCloseDocument(FpdfDocumentT document)
        {
            lock (LockString)
            {
                Internal.FPDF_CloseDocument(document);
            }
        }

        /// <summary>
        /// Start, size and rotate must match the values used to render, otherwise the converted
        /// point will not line up with the drawn page.
        /// </summary>
        internal static bool FPDFDeviceToPage(FpdfPageT page, int start_x, int start_y, int size_x, int size_y, uint rotate, int device_x, int device_y, out double page_x, out double page_y)
        {
            lock (LockString)
            {
                return Internal.FPDF_DeviceToPage(page, start_x, start_y, size_x, size_y, rotate, device_x, device_y, out page_x, out page_y);   
            }
        }

        internal static bool FPDFPageToDevice(FpdfPageT page, int start_x, int start_y, int size_x, int size_y, uint rotate, double page_x, double page_y, out int device_x, out int device_y)
        {
            lock (LockString)
            {
                return Internal.FPDF_PageToDevice(page, start_x, start_y, size_x, size_y, rotate, page_x, page_y, out device_x, out device_y);
            }
        }

        // Import Basic Functions (bitmaps)

        internal static FpdfBitmapT FPDFBitmapCreate(int width, int height, int alpha)
        {
            lock (LockString)
            {
                return Internal.FPDFBitmapCreate(width, height, alpha);
            }
        }

        /// <summary>
        /// The first_scan pointer is memory the caller supplies. It must stay valid for as long as
        /// the bitmap is in use.
        /// </summary>
        internal static FpdfBitmapT FPDFBitmapCreateEx(int width, int height, int format, IntPtr first_scan, int stride)
        {
            lock (LockString)
            {
                return Internal.FPDFBitmapCreateEx(width, height, format, first_scan, stride);
            }
        }

        internal static uint FPDFBitmapGetFormat(FpdfBitmapT bitmap)
        {
            lock (LockString)
            {
                return Internal.FPDFBitmapGetFormat(bitmap);
            }
        }

        internal static void FPDFBitmapFillRect(FpdfBitmapT bitmap, int left, int top, int width, int height, int color)
        {
            lock (LockString)
            {
                Internal.FPDFBitmapFillRect(bitmap, left, top, width, height, color);
            }
        }

        /// <summary>
        /// The returned pointer points into the bitmap itself. It is only valid until
        /// FPDFBitmapDestroy is called.
        /// </summary>
        internal static IntPtr FPDFBitmapGetBuffer(FpdfBitmapT bitmap)
        {
            lock (LockString)
            {
                return Internal.FPDFBitmapGetBuffer(bitmap);
            }
        }

        internal static int FPDFBitmapGetWidth(FpdfBitmapT bitmap)
        {
            lock (LockString)
            {
                return Internal.FPDFBitmapGetWidth(bitmap);
            }
        }

        internal static int FPDFBitmapGetHeight(FpdfBitmapT bitmap)
        {
            lock (LockString)
            {
                return Internal.FPDFBitmapGetHeight(bitmap);
            }
        }

        internal static int FPDFBitmapGetStride(FpdfBitmapT bitmap)
        {
            lock (LockString)
            {
                return Internal.FPDFBitmapGetStride(bitmap);
            }
        }

        /// <summary>
        /// After this call, any buffer pointer taken from the bitmap must not be used again.
        /// </summary>
        internal static void FPDFBitmapDestroy(FpdfBitmapT bitmap)
        {
            lock (LockString)
            {
                Internal.FPDFBitmapDestroy(bitmap);
            }
        }

        internal static bool FPDFVIEWERREFGetPrintScaling(FpdfDocumentT document)
        {
            lock (LockString)
            {
                return Internal.FPDF_VIEWERREF_GetPrintScaling(document);
            }
        }

        internal static int FPDFVIEWERREFGetNumCopies(FpdfDocumentT document)
        {
            lock (LockString)
            {
                return Internal.FPDF_VIEWERREF_GetNumCopies(document);
            }
        }

        internal static FpdfPagerangeT FPDFVIEWERREFGetPrintPageRange(FpdfDocumentT document)
        {
            lock (LockString)
            {
                return Internal.FPDF_VIEWERREF_GetPrintPageRange(document);
            }
        }

        internal static long FPDFVIEWERREFGetPrintPageRangeCount(FpdfPagerangeT pagerange)
        {
            lock (LockString)
            {
                // The native count is an unsigned value, and the cast to long keeps it
                // non-negative for callers working in signed numbers.
                return (long)Internal.FPDF_VIEWERREF_GetPrintPageRangeCount(pagerange);
            }

        }

        /// <summary>
        /// The index is a ulong and must be less than the count returned by
        /// FPDFVIEWERREFGetPrintPageRangeCount.
        /// </summary>
        internal static int FPDFVIEWERREFGetPrintPageRangeElement(FpdfPagerangeT pagerange, ulong index)
        {
            lock (LockString)
            {
                return Internal.FPDF_VIEWERREF_GetPrintPageRangeElement(pagerange, index);
            }
        }

        internal static uint FPDFVIEWERREFGetDuplex(FpdfDocumentT document)
        {
            lock (LockString)
            {
                return Internal.FPDF_VIEWERREF_GetDuplex(document);
            }
        }

        internal static string FPDFVIEWERREFGetName(FpdfDocumentT document, string key)
        {
            lock (LockString)
            {
                // The native call writes into a caller-sized buffer, so GetUtf8String runs this
                // delegate to obtain the bytes and decode them. The call happens inside the lock,
                // so every native call it makes is serialised as well.
                return GetUtf8String(delegate(ref byte buffer, int length)
                {
                    return (int)Internal.FPDF_VIEWERREF_GetName(document, key, ref buffer, length);
                });
            }
        }

        internal static int FPDFCountNamedDests(FpdfDocumentT document)
        {
            lock (LockString)
            {
                return (int)Internal.FPDF_CountNamedDests(document);
            }
        }

        internal static FpdfDestT FPDFGetNamedDestByName(FpdfDocumentT document, string name)
        {
            lock (LockString)
            {
                return Internal.FPDF_GetNamedDestByName(document, name);
            }
        }

        internal static FpdfDestT FPDFGetNamedDest(FpdfDocumentT document, int index, out string name)
        {
            lock (LockString)
            {
                // Named destinations are read in two passes: the first call has a null buffer and
                // only fills in the byte length needed, and the second call fills a buffer of
                // exactly that size.
                long length = 0;
                name = "";

                Internal.FPDF_GetNamedDest(document, index, null, ref length);
                // A non-positive length means there is no name to read, so this returns
                // FpdfDestT.Null and leaves name as "" rather than making a second native call.
                if (length <= 0) return FpdfDestT.Null;

                var buffer = new byte[length];
                // The second call returns the destination handle; length is passed by ref again
                // because the native side may rewrite it.
                var result = Internal.FPDF_GetNamedDest(document, index, buffer, ref length);

                // The buffer holds UTF-16 text that includes its terminator. With a 12-byte
                // result, five characters are followed by one two-byte null.
                name = UnicodeToString(buffer);
                // Trimming removes the trailing null characters that the decode would otherwise
                // keep inside the .NET string.
                name = name.Trim('\0');

                return result;
            }
        }

        internal static int FPDFGetXFAPacketCount(FpdfDocumentT document)
        {
            lock (LockString)
            {
                return Internal.FPDF_GetXFAPacketCount(document);
            }
        }

        internal static string FPDFGetXFAPacketName(FpdfDocumentT document, int index)
        {
            lock (LockString)
            {
                // The name is a byte string with a terminator. The native length is passed as a
                // uint, so a negative length would wrap around to a large value.
                return GetAsciiString(delegate(ref byte buffer, int length)
                {
                    return (int)Internal.FPDF_GetXFAPacketName(document, index, out buffer, (uint)length);
                });
            }
        }

        internal static string FPDFGetXFAPacketContent(FpdfDocumentT document, int index)
        {
            lock (LockString)
            {
                ulong length;

                // This uses the same two-pass size query as FPDFGetNamedDest. A zero length
                // returns an empty string and skips the second native call.
                Internal.FPDF_GetXFAPacketContent(document, index, null, 0, out length);
                if (length == 0) return "";

                var buffer = new byte[length];
                Internal.FPDF_GetXFAPacketContent(document, index, buffer, length, out length);

                // The content is the packet's stream data, read as UTF-8 text.
                return Encoding.UTF8.GetString(buffer);
            }
        }

        #endregion

        #region Internal Structures

        /// <summary>
        /// The file access structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class FPDF_FILEACCESS
        {
            /// <summary>
            /// Gets or sets the length file of the.
            /// </summary>
            public ulong m_FileLen;

            /// <summary>
            /// Gets or sets the m_ get block.
            /// </summary>
            public IntPtr m_GetBlock;

            /// <summary>
            /// Gets or sets the m_ param.
            /// </summary>
            public IntPtr m_Param;
        }

        /// <summary>
        /// The file write structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class FPDF_FILEWRITE
        {
            /// <summary>
            /// Gets or sets the version.
            /// </summary>
            public int Version;

            /// <summary>
            /// Gets or sets the write block.
            /// </summary>
            public IntPtr WriteBlock;

            /// <summary>
            /// Gets or sets the stream.
            /// </summary>
            public IntPtr Stream;
        }

        #endregion

        #region WIN32 Native

        //Need to deliberately P/Invoke of native Win32 API(s) for specific required scenario inside Type Library
        //even though The .NET framework provides many power ful classes we migth want to work with them.

        /// <summary>
        /// The memory mapped handle.
        /// </summary>
        [SecurityPermission(SecurityAction.InheritanceDemand, UnmanagedCode = true)]
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        public class MemoryMappedHandle : Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="MemoryMappedHandle"/> class.
            /// </summary>
            public MemoryMappedHandle()
                : base(true)
            {
            }

            /// <summary>
            /// Releases the handle.
            /// </summary>
            /// <returns>
            /// The release handle.
            /// </returns>
            [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.MayFail)]
            protected override bool ReleaseHandle()
            {
                // SafeHandleZeroOrMinusOneIsInvalid never calls ReleaseHandle for a handle of 0 or
                // -1, so only real mapping handles get closed here.
                return NativeMethods.CloseHandleWin(handle);
            }
        }

        /// <summary>
        /// The mapped view handle.
        /// </summary>
        public class MappedViewHandle : Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="MappedViewHandle"/> class.
            /// </summary>
            public MappedViewHandle()
                : base(true)
            {
            }

            /// <summary>
            /// Releases the handle.
            /// </summary>
            /// <returns>
            /// The release handle.
            /// </returns>
            protected override bool ReleaseHandle()
            {
                // A false result from the unmap call makes the SafeHandle report that the release
                // failed.
                return NativeMethods.UnmapViewOfFileWin(handle);
            }
        }

        [DllImport("kernel32", EntryPoint = "CloseHandle", SetLastError = true)]
        private static extern bool CloseHandleWin(IntPtr handle);

        [DllImport("kernel32", EntryPoint = "UnmapViewOfFile", SetLastError = true)]
        private static extern bool UnmapViewOfFileWin(IntPtr baseAddress);

        #endregion

        #region CallbackMethods

        // file reading callback
        /// <summary>
        /// The fpdf_ get block delegate.
        /// </summary>
        /// <returns>
        /// </returns>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate Int32 FPDF_GetBlockDelegate(
            IntPtr param,
            ulong position,
            IntPtr buffer,
            ulong size);

        // file writing callback
        /// <summary>
        /// The fpdf_ save block delegate.
        /// </summary>
        /// <returns>
        /// </returns>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate Int32 FPDF_SaveBlockDelegate(
            IntPtr fileWrite,
            IntPtr data,
            ulong size);

        // The callbacks handed to PDFium are kept in static fields, so that they live as long as
        // any document that reads or writes through them.
        private static readonly FPDF_GetBlockDelegate _getBlockDelegate = FPDF_GetBlock;
        private static readonly FPDF_SaveBlockDelegate _saveBlockDelegate = FPDF_SaveBlock;

        #endregion

        #region Acquire String

        /// <summary>
        /// The buffer is passed as a ref to its first byte, so the native side writes from that
        /// position for up to length bytes.
        /// </summary>
        public delegate int GetStringHandler(ref byte buffer, int length); 

        /// <summary>
        /// The one lock that every wrapper takes, so that PDFium is entered by one thread at a
        /// time.
        /// </summary>
        internal static readonly object LockString = new object();

        /// <summary>
        /// Runs handler first with a length of 0 to learn the size, then with a buffer of that
        /// size, and returns the bytes written. unit is the size in bytes of one element of the
        /// native length (1 for a length in bytes, 2 for one in UTF-16 code units).
        /// </summary>
        internal static byte[] GetHandlerByte(GetStringHandler handler, int unit = 1)
        {
            byte empty = 0;
            var length = handler(ref empty, 0);
            if (length <= 0)
            {
                return new byte[0];
            }
            var buffer = new byte[length * unit];
            var written = handler(ref buffer[0], length);
            if (written > 0 && written < length)
            {
                Array.Resize(ref buffer, written * unit);
            }
            return buffer;
        }

        /// <summary>
        /// Reads UTF-16LE text through handler, as GetHandlerByte reads bytes. With
        /// trimTerminator the terminating zero that PDFium writes is dropped.
        /// </summary>
        internal static string GetUtf16String(GetStringHandler handler, int unit, bool trimTerminator)
        {
            return GetUnicode(GetHandlerByte(handler, unit), trimTerminator);
        }

        /// <summary> Reads UTF-8 text whose length is in bytes, terminator dropped. </summary>
        internal static string GetUtf8String(GetStringHandler handler)
        {
            return AnsiToString(GetHandlerByte(handler), Encoding.UTF8);
        }

        /// <summary> Reads 7-bit ASCII text whose length is in bytes, terminator dropped. </summary>
        internal static string GetAsciiString(GetStringHandler handler)
        {
            return AnsiToString(GetHandlerByte(handler), Encoding.ASCII);
        }

        /// <summary> Decodes UTF-16LE bytes. </summary>
        internal static string UnicodeToString(byte[] buffer)
        {
            return Encoding.Unicode.GetString(buffer);
        }

        /// <summary> Decodes UTF-16LE bytes, without the terminating zeros when trim is set. </summary>
        internal static string GetUnicode(byte[] buffer, bool trim)
        {
            var text = UnicodeToString(buffer);
            return trim ? text.TrimEnd('\0') : text;
        }

        /// <summary> Decodes bytes in encoding, terminating zeros dropped. </summary>
        internal static string AnsiToString(byte[] buffer, Encoding encoding)
        {
            return encoding.GetString(buffer).TrimEnd('\0');
        }

        #endregion
    }
}
