/*
 * Wraps native PDFium entry points for tagged-structure attributes, font mapping, text pages, text
 * search, web links, thumbnails, page boxes, clip paths, document loading and library lifetime.
 * Nearly every wrapper holds the shared LockString monitor around its Internal call, so native
 * calls from different threads run one at a time; FPDFInitLibrary and the two stream callbacks
 * take no lock. Variable-length results use a two-call pattern: ask for the size with an empty
 * buffer, allocate, then fetch. Handles from load, start or create calls are paired here with
 * their close, destroy or free calls.
 */
using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using Pdfium.Net.Extension;
using Pdfium.Net.Native.Enums;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Native.Pdfium
{
    public partial class NativeMethods
    {
        /// <summary>
        /// Hands struct_element and index straight to the native call with no range check, so the
        /// caller has to keep index inside the element's attribute list.
        /// </summary>
        internal static FpdfStructelementAttrT FPDFStructElementGetAttributeAtIndex(FpdfStructelementT struct_element, int index)
        {
            lock (LockString)
            {
                return Internal.FPDF_StructElementGetAttributeAtIndex(struct_element, index);
            }
        }

        /// <summary>
        /// Number of name entries in one attribute object; use it as the bound for the index given
        /// to FPDFStructElementAttrGetName.
        /// </summary>
        internal static int FPDFStructElementAttrGetCount(FpdfStructelementAttrT struct_attribute)
        {
            lock (LockString)
            {
                return Internal.FPDF_StructElementAttrGetCount(struct_attribute);
            }
        }

        /// <summary>
        /// Returns an empty string, not null, when either native call fails or the size query
        /// reports 0 or 1; a length of 1 leaves room only for the terminator, so there is no name
        /// to read.
        /// </summary>
        internal static string FPDFStructElementAttrGetName(FpdfStructelementAttrT struct_attribute, int index)
        {
            lock (LockString)
            {
                ulong len;
                if (Internal.FPDF_StructElementAttrGetName(struct_attribute, index, null, 0, out len) && len > 1)
                {
                    // Capacity comes from the first call; the name is read up to its terminator.
                    var buf = new StringBuilder((int)len);
                    // The second call reuses len as the capacity and overwrites it with the length
                    // it reports; only its success flag is checked.
                    if (Internal.FPDF_StructElementAttrGetName(struct_attribute, index, buf, len, out len))
                    {
                        return buf.ToString();
                    }
                    return "";
                }
                return "";
            }
        }

        internal static int FPDFStructElementAttrGetType(FpdfStructelementAttrT struct_attribute, string name)
        {
            lock (LockString)
            {
                // Resolves the value handle by name on every call, then asks for its type; nothing
                // is cached between this and the typed getters below, so each of them repeats the
                // lookup.
                return Internal.FPDF_StructElementAttrGetType(Internal.FPDF_StructElementAttrGetValue(struct_attribute, name));
            }
        }

        internal static bool FPDFStructElementAttrGetBooleanValue(FpdfStructelementAttrT struct_attribute, string name, out int out_value)
        {
            lock (LockString)
            {
                // The native boolean arrives as an int in out_value; the return value says whether
                // the value could be read as a boolean at all, so check it before using out_value.
                return Internal.FPDF_StructElementAttrGetBooleanValue(Internal.FPDF_StructElementAttrGetValue(struct_attribute, name), out out_value);
            }
        }

        internal static bool FPDFStructElementAttrGetNumberValue(FpdfStructelementAttrT struct_attribute, string name, out float out_value)
        {
            lock (LockString)
            {
                return Internal.FPDF_StructElementAttrGetNumberValue(Internal.FPDF_StructElementAttrGetValue(struct_attribute, name), out out_value);
            }
        }

        /// <summary>
        /// Same size-then-fetch sequence as the name getter, but into a raw byte array decoded by
        /// GetUnicode; a failed call or a reported length of 0 or 1 yields an empty string.
        /// </summary>
        internal static string FPDFStructElementAttrGetStringValue(FpdfStructelementAttrT struct_attribute, string name)
        {
            lock (LockString)
            {
                ulong len;
                // The value handle is looked up once and reused for both native calls, so they
                // read the same entry.
                var value = Internal.FPDF_StructElementAttrGetValue(struct_attribute, name);
                if (Internal.FPDF_StructElementAttrGetStringValue(value, null, 0, out len) && len > 1)
                {
                    var buf = new byte[len];
                    if (Internal.FPDF_StructElementAttrGetStringValue(value, buf, len, out len))
                    {
                        return GetUnicode(buf, true);
                    }
                    return "";
                }
                return "";
            }
        }

        /// <summary>
        /// Blob bytes go through the same GetUnicode decoding as string values, so the caller
        /// receives text built from the blob bytes rather than a byte array; an empty or failed
        /// read yields an empty string.
        /// </summary>
        internal static string FPDFStructElementAttrGetBlobValue(FpdfStructelementAttrT struct_attribute, string name)
        {
            lock (LockString)
            {
                ulong len;
                var value = Internal.FPDF_StructElementAttrGetValue(struct_attribute, name);
                if (Internal.FPDF_StructElementAttrGetBlobValue(value, null, 0, out len) && len > 1)
                {
                    var buf = new byte[len];
                    if (Internal.FPDF_StructElementAttrGetBlobValue(value, buf, len, out len))
                    {
                        return GetUnicode(buf, true);
                    }
                    return "";
                }
                return "";
            }
        }

        /// <summary>
        /// Valid indexes for FPDFStructElementGetMarkedContentIdAtIndex run from zero to this count
        /// minus one.
        /// </summary>
        internal static int FPDFStructElementGetMarkedContentIdCount(FpdfStructelementT struct_element)
        {
            lock (LockString)
            {
                return Internal.FPDF_StructElementGetMarkedContentIdCount(struct_element);
            }
        }

        /// <summary>
        /// index is passed through unchecked; keep it below
        /// FPDFStructElementGetMarkedContentIdCount.
        /// </summary>
        internal static int FPDFStructElementGetMarkedContentIdAtIndex(FpdfStructelementT struct_element, int index)
        {
            lock (LockString)
            {
                return Internal.FPDF_StructElementGetMarkedContentIdAtIndex(struct_element, index);
            }
        }

        /// <summary>
        /// Returns a native pointer to the default TrueType font map; the managed side only carries
        /// it as an IntPtr and does not read it here.
        /// </summary>
        internal static IntPtr FPDFGetDefaultTTFMap()
        {
            lock (LockString)
            {
                return Internal.FPDF_GetDefaultTTFMap();
            }
        }

        /// <summary>
        /// Registers face under charset with the native mapper object passed in; all three
        /// arguments go through unchanged.
        /// </summary>
        internal static void FPDFAddInstalledFont(IntPtr mapper, [MarshalAs(UnmanagedType.LPStr)] string face, uint charset)
        {
            lock (LockString)
            {
                Internal.FPDF_AddInstalledFont(mapper, face, charset);
            }
        }

        /// <summary>
        /// Installs pFontInfo as the native system font source; FPDFGetDefaultSystemFontInfo below
        /// is one way to obtain such a pointer.
        /// </summary>
        internal static void FPDFSetSystemFontInfo(IntPtr pFontInfo)
        {
            lock (LockString)
            {
                Internal.FPDF_SetSystemFontInfo(pFontInfo);
            }
        }

        /// <summary>
        /// HandleProcessCorruptedStateExceptions lets this method's catch block receive an
        /// AccessViolationException raised by the native call on .NET Framework, where such
        /// exceptions are otherwise not delivered to managed catch blocks; the catch only passes it
        /// on to the caller, still inside the lock.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal static IntPtr FPDFGetDefaultSystemFontInfo()
        {
            lock (LockString)
            {
                try
                {
                    return Internal.FPDF_GetDefaultSystemFontInfo();
                }
                catch (AccessViolationException e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Pairs with FPDFGetDefaultSystemFontInfo; pass only a pointer obtained from it.
        /// </summary>
        internal static void FPDFFreeDefaultSystemFontInfo(IntPtr pFontInfo)
        {
            lock (LockString)
            {
                Internal.FPDF_FreeDefaultSystemFontInfo(pFontInfo);
            }
        }

        #region FPDF_TEXT.H
        /// <summary>
        /// Builds the text page that the FPDFText* and FPDFLink* calls in this region read from;
        /// FPDFTextClosePage releases it.
        /// </summary>
        internal static FpdfTextpageT FPDFTextLoadPage(FpdfPageT page)
        {
            lock (LockString)
            {
                return Internal.FPDFTextLoadPage(page);
            }
        }

        internal static void FPDFTextClosePage(FpdfTextpageT text_page)
        {
            lock (LockString)
            {
                Internal.FPDFTextClosePage(text_page);
            }
        }

        /// <summary>
        /// Character indexes accepted by the per-character getters below run from zero to this
        /// count minus one.
        /// </summary>
        internal static int FPDFTextCountChars(FpdfTextpageT text_page)
        {
            lock (LockString)
            {
                return Internal.FPDFTextCountChars(text_page);
            }
        }

        /// <summary>
        /// The result is a single C# char, so each index yields one UTF-16 code unit.
        /// </summary>
        internal static char FPDFTextGetUnicode(FpdfTextpageT text_page, int index)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetUnicode(text_page, index);
            }
        }

        /// <summary>
        /// Like the two calls after it, returns the native int flag unchanged instead of converting
        /// it to bool, so callers compare against the native return values themselves.
        /// </summary>
        internal static int FPDFTextIsGenerated(FpdfTextpageT text_page, int index)
        {
            lock (LockString)
            {
                return Internal.FPDFTextIsGenerated(text_page, index);
            }
        }

        internal static int FPDFTextIsHyphen(FpdfTextpageT text_page, int index)
        {
            lock (LockString)
            {
                return Internal.FPDFTextIsHyphen(text_page, index);
            }
        }

        internal static int FPDFTextHasUnicodeMapError(FpdfTextpageT text_page, int index)
        {
            lock (LockString)
            {
                return Internal.FPDFTextHasUnicodeMapError(text_page, index);
            }
        }

        /// <summary>
        /// Font size of the character at index, returned as the native double.
        /// </summary>
        internal static double FPDFTextGetFontSize(FpdfTextpageT text_page, int index)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetFontSize(text_page, index);
            }
        }

        /// <summary>
        /// Two calls: the first, with a null buffer and size 0, returns the byte length of the font
        /// name and sets flag; the second fills a buffer of that length. For example, a reported
        /// length of 10 gives a 10-byte buffer decoded to the name, while 0 or 1 skips the second
        /// call.
        /// </summary>
        internal static string FPDFTextGetFontInfo(FpdfTextpageT text_page, int index, out PdfFxfontFlags flags)
        {
            int flag;
            lock (LockString)
            {
                var len = Internal.FPDFTextGetFontInfo(text_page, index, null, 0, out flag);
                // A length of 0 or 1 means no usable name, so flags is set to None and null is
                // returned, unlike the attribute getters above that return an empty string.
                if (len > 1)
                {
                    var buf = new byte[len];
                    // The second call fills buf and refreshes flag; only this second flag value is
                    // converted to PdfFxfontFlags.
                    Internal.FPDFTextGetFontInfo(text_page, index, buf, len, out flag);
                    flags = flag.ToEnum<PdfFxfontFlags>();
                    // Name bytes are decoded as GB2312 through AnsiToString; on .NET Core and
                    // later, Encoding.GetEncoding throws for this name unless a code-pages
                    // encoding provider has been registered.
                    return AnsiToString(buf, Encoding.GetEncoding("GB2312"));
                }
                flags = PdfFxfontFlags.None;
                return null;
            }
        }

        /// <summary>
        /// Font weight of the character at index as the native int.
        /// </summary>
        internal static int FPDFTextGetFontWeight(FpdfTextpageT text_page, int index)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetFontWeight(text_page, index);
            }
        }

        /// <summary>
        /// Text render mode of the character at index as the native uint.
        /// </summary>
        internal static uint FPDFTextGetTextRenderMode(FpdfTextpageT text_page, int index)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetTextRenderMode(text_page, index);
            }
        }

        /// <summary>
        /// Each colour channel arrives as a separate uint in R, G, B and A; the bool says whether
        /// the native side could read the colour.
        /// </summary>
        internal static bool FPDFTextGetFillColor(FpdfTextpageT text_page, int index, out uint R, out uint G, out uint B,
            out uint A)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetFillColor(text_page, index, out R, out G, out B, out A);
            }
        }

        /// <summary>
        /// Same shape as FPDFTextGetFillColor, reading the stroke colour instead.
        /// </summary>
        internal static bool FPDFTextGetStrokeColor(FpdfTextpageT text_page, int index, out uint R, out uint G, out uint B,
            out uint A)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetStrokeColor(text_page, index, out R, out G, out B, out A);
            }
        }

        /// <summary>
        /// Rotation of the character at index as a float, passed through from native.
        /// </summary>
        internal static float FPDFTextGetCharAngle(FpdfTextpageT text_page, int index)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetCharAngle(text_page, index);
            }
        }

        /// <summary>
        /// The out order is left, right, bottom, top, which differs from FPDFTextGetRect and
        /// FPDFLinkGetRect (left, top, right, bottom); mixing them up swaps coordinates.
        /// </summary>
        internal static bool FPDFTextGetCharBox(FpdfTextpageT text_page, int index, out double left, out double right, out double bottom,
           out double top)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetCharBox(text_page, index, out left, out right, out bottom, out top);
            }
        }

        internal static bool FPDFTextGetLooseCharBox(FpdfTextpageT text_page, int index, FSRectF rect)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetLooseCharBox(text_page, index, rect);
            }
        }

        internal static bool FPDFTextGetMatrix(FpdfTextpageT text_page, int index, FSMatrix matrix)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetMatrix(text_page, index, matrix);
            }
        }

        /// <summary>
        /// x and y receive the origin of the character at index in page coordinates.
        /// </summary>
        internal static bool FPDFTextGetCharOrigin(FpdfTextpageT text_page, int index, out double x, out double y)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetCharOrigin(text_page, index, out x, out y);
            }
        }

        /// <summary>
        /// Hit-tests the point (x, y) with the given tolerance in each direction; the returned int
        /// is the native character index or the native not-found value, passed through.
        /// </summary>
        internal static int FPDFTextGetCharIndexAtPos(FpdfTextpageT text_page, double x, double y, double xTolerance, double yTolerance)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetCharIndexAtPos(text_page, x, y, xTolerance, yTolerance);
            }
        }

        /// <summary>
        /// The caller owns and sizes result; the native call writes up to count characters from
        /// start_index into it, and its int return is passed back unchanged.
        /// </summary>
        internal static int FPDFTextGetText(FpdfTextpageT text_page, int start_index, int count, byte[] result)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetText(text_page, start_index, count, result);
            }
        }

        /// <summary>
        /// Computes the rectangles covering count characters from start_index; FPDFTextGetRect then
        /// reads those rectangles by index, so call this first and keep rect_index below its
        /// result.
        /// </summary>
        internal static int FPDFTextCountRects(FpdfTextpageT text_page, int start_index, int count)
        {
            lock (LockString)
            {
                return Internal.FPDFTextCountRects(text_page, start_index, count);
            }
        }

        /// <summary>
        /// The out order is left, top, right, bottom.
        /// </summary>
        internal static bool FPDFTextGetRect(FpdfTextpageT text_page, int rect_index, out double left, out double top,
            out double right, out double bottom)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetRect(text_page, rect_index, out left, out top, out right, out bottom);
            }
        }

        /// <summary>
        /// Wraps the native bounded-text call in a delegate that receives GetUtf16String's buffer
        /// by ref and its length and returns the native count as int; GetUtf16String drives that
        /// delegate with 2 and false as its extra arguments.
        /// </summary>
        internal static string FPDFTextGetBoundedText(FpdfTextpageT text_page, double left, double top, double right, double bottom)
        {
            lock (LockString)
            {
                return GetUtf16String(
                    (ref byte buffer, int len) =>
                        (int)Internal.FPDFTextGetBoundedText(text_page, left, top, right, bottom,
                            out buffer, (uint)len), 2, false);
            }
        }

        /// <summary>
        /// Starts a search for findwhat from start_index using the native flag bits in flags; the
        /// handle feeds FPDFTextFindNext, FPDFTextFindPrev, FPDFTextGetSchResultIndex and
        /// FPDFTextGetSchCount, and FPDFTextFindClose releases it.
        /// </summary>
        internal static FpdfSchhandleT FPDFTextFindStart(FpdfTextpageT text_page, [MarshalAs(UnmanagedType.LPWStr)] string findwhat,
            uint flags, int start_index)
        {
            lock (LockString)
            {
                return Internal.FPDFTextFindStart(text_page, findwhat, flags, start_index);
            }
        }

        /// <summary>
        /// Moves to the next match; true means a match was found, after which
        /// FPDFTextGetSchResultIndex and FPDFTextGetSchCount describe it.
        /// </summary>
        internal static bool FPDFTextFindNext(FpdfSchhandleT handle)
        {
            lock (LockString)
            {
                return Internal.FPDFTextFindNext(handle);
            }
        }

        /// <summary>
        /// Moves backward the same way FPDFTextFindNext moves forward.
        /// </summary>
        internal static bool FPDFTextFindPrev(FpdfSchhandleT handle)
        {
            lock (LockString)
            {
                return Internal.FPDFTextFindPrev(handle);
            }
        }

        /// <summary>
        /// Start character index of the current match in the text page.
        /// </summary>
        internal static int FPDFTextGetSchResultIndex(FpdfSchhandleT handle)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetSchResultIndex(handle);
            }
        }

        /// <summary>
        /// Character count of the current match; together with the start index it gives the range
        /// to pass to FPDFTextGetText or FPDFTextCountRects.
        /// </summary>
        internal static int FPDFTextGetSchCount(FpdfSchhandleT handle)
        {
            lock (LockString)
            {
                return Internal.FPDFTextGetSchCount(handle);
            }
        }

        /// <summary>
        /// Releases the search handle; do not pass it to the find calls afterwards.
        /// </summary>
        internal static void FPDFTextFindClose(FpdfSchhandleT handle)
        {
            lock (LockString)
            {
                Internal.FPDFTextFindClose(handle);
            }
        }

        /// <summary>
        /// Detects web links in the text of text_page and returns a link page for the FPDFLink*
        /// calls below; FPDFLinkCloseWebLinks releases it.
        /// </summary>
        internal static FpdfPagelinkT FPDFLinkLoadWebLinks(FpdfTextpageT text_page)
        {
            lock (LockString)
            {
                return Internal.FPDFLinkLoadWebLinks(text_page);
            }
        }

        /// <summary>
        /// Link indexes run from zero to this count minus one.
        /// </summary>
        internal static int FPDFLinkCountWebLinks(FpdfPagelinkT link_page)
        {
            lock (LockString)
            {
                return Internal.FPDFLinkCountWebLinks(link_page);
            }
        }

        internal static string FPDFLinkGetURL(FpdfPagelinkT link_page, int link_index)
        {
            lock (LockString)
            {
                // Same delegate pattern as FPDFTextGetBoundedText, but GetUtf16String is called
                // with true as its last argument instead of false.
                return GetUtf16String((ref byte buffer, int len) => (int)Internal.FPDFLinkGetURL(link_page, link_index, out buffer, (uint)len), 2, true);
            }
        }

        /// <summary>
        /// Number of rectangles for one link; it bounds rect_index in FPDFLinkGetRect.
        /// </summary>
        internal static int FPDFLinkCountRects(FpdfPagelinkT link_page, int link_index)
        {
            lock (LockString)
            {
                return Internal.FPDFLinkCountRects(link_page, link_index);
            }
        }

        /// <summary>
        /// rect_index is counted per link and stays below FPDFLinkCountRects for the same
        /// link_index; the out order is left, top, right, bottom.
        /// </summary>
        internal static bool FPDFLinkGetRect(FpdfPagelinkT link_page, int link_index, int rect_index, out double left,
            out double top,
            out double right, out double bottom)
        {
            lock (LockString)
            {
                return
                    Internal.FPDFLinkGetRect(link_page, link_index, rect_index, out left, out top, out right, out bottom);
            }
        }

        /// <summary>
        /// start_char_index and char_count refer to characters of the text page the links were
        /// loaded from, so they can be handed to the FPDFText* calls.
        /// </summary>
        internal static bool FPDFLinkGetTextRange(FpdfPagelinkT link_page, int link_index, out int start_char_index,
            out int char_count)
        {
            lock (LockString)
            {
                return Internal.FPDFLinkGetTextRange(link_page, link_index, out start_char_index, out char_count);
            }
        }

        /// <summary>
        /// Releases the link page from FPDFLinkLoadWebLinks.
        /// </summary>
        internal static void FPDFLinkCloseWebLinks(FpdfPagelinkT link_page)
        {
            lock (LockString)
            {
                Internal.FPDFLinkCloseWebLinks(link_page);
            }
        }

        /// <summary>
        /// GetHandlerByte supplies the buffer and length to the delegate, which forwards them to
        /// the native decoded-thumbnail call and returns its count as int.
        /// </summary>
        internal static byte[] FPDFPageGetDecodedThumbnailData(FpdfPageT page)
        {
            lock (LockString)
            {
                return GetHandlerByte(
                    (ref byte buffer, int len) => (int)Internal.FPDFPageGetDecodedThumbnailData(page, out buffer, (uint)len));
            }
        }

        /// <summary>
        /// Same pattern as the decoded variant, but returns the thumbnail's raw stream bytes.
        /// </summary>
        internal static byte[] FPDFPageGetRawThumbnailData(FpdfPageT page)
        {
            lock (LockString)
            {
                return GetHandlerByte(
                    (ref byte buffer, int len) => (int)Internal.FPDFPageGetRawThumbnailData(page, out buffer, (uint)len));
            }
        }

        /// <summary>
        /// Returns the thumbnail as a native bitmap handle.
        /// </summary>
        internal static FpdfBitmapT FPDFPageGetThumbnailAsBitmap(FpdfPageT page)
        {
            lock (LockString)
            {
                return Internal.FPDFPageGetThumbnailAsBitmap(page);
            }
        }
        #endregion FPDF_TEXT.H End

        #region FPDF_TRANSFORMPAGE.H
        /// <summary>
        /// Takes left, bottom, right, top in that order, as do the four box setters after it and
        /// the box getters below.
        /// </summary>
        internal static void FPDFPageSetMediaBox(FpdfPageT page, float left, float bottom, float right,
            float top)
        {
            lock (LockString)
            {
                Internal.FPDFPageSetMediaBox(page, left, bottom, right, top);
            }
        }

        internal static void FPDFPageSetCropBox(FpdfPageT page, float left, float bottom, float right,
            float top)
        {
            lock (LockString)
            {
                Internal.FPDFPageSetCropBox(page, left, bottom, right, top);
            }
        }

        internal static void FPDFPageSetBleedBox(FpdfPageT page, float left, float bottom, float right,
            float top)
        {
            lock (LockString)
            {
                Internal.FPDFPageSetBleedBox(page, left, bottom, right, top);
            }
        }

        internal static void FPDFPageSetTrimBox(FpdfPageT page, float left, float bottom, float right,
            float top)
        {
            lock (LockString)
            {
                Internal.FPDFPageSetTrimBox(page, left, bottom, right, top);
            }
        }

        internal static void FPDFPageSetArtBox(FpdfPageT page, float left, float bottom, float right,
            float top)
        {
            lock (LockString)
            {
                Internal.FPDFPageSetArtBox(page, left, bottom, right, top);
            }
        }

        /// <summary>
        /// Returns whether the box could be read; on false the out values should not be used.
        /// </summary>
        internal static bool FPDFPageGetMediaBox(FpdfPageT page, out float left, out float bottom, out float right,
            out float top)
        {
            lock (LockString)
            {
                return Internal.FPDFPageGetMediaBox(page, out left, out bottom, out right, out top);
            }
        }

        internal static bool FPDFPageGetCropBox(FpdfPageT page, out float left, out float bottom, out float right,
            out float top)
        {
            lock (LockString)
            {
                return Internal.FPDFPageGetCropBox(page, out left, out bottom, out right, out top);
            }
        }

        internal static bool FPDFPageGetBleedBox(FpdfPageT page, out float left, out float bottom, out float right,
            out float top)
        {
            lock (LockString)
            {
                return Internal.FPDFPageGetBleedBox(page, out left, out bottom, out right, out top);
            }
        }

        internal static bool FPDFPageGetTrimBox(FpdfPageT page, out float left, out float bottom, out float right,
            out float top)
        {
            lock (LockString)
            {
                return Internal.FPDFPageGetTrimBox(page, out left, out bottom, out right, out top);
            }
        }

        internal static bool FPDFPageGetArtBox(FpdfPageT page, out float left, out float bottom, out float right,
            out float top)
        {
            lock (LockString)
            {
                return Internal.FPDFPageGetArtBox(page, out left, out bottom, out right, out top);
            }
        }

        /// <summary>
        /// Applies matrix to the page contents and clips with clipRect; returns the native success
        /// flag.
        /// </summary>
        internal static bool FPDFPageTransFormWithClip(FpdfPageT page, FSMatrix matrix, FSRectF clipRect)
        {
            lock (LockString)
            {
                return Internal.FPDFPageTransFormWithClip(page, matrix, clipRect);
            }
        }

        /// <summary>
        /// a through f are the six coefficients of the affine matrix [a b c d e f] applied to the
        /// object's clip path.
        /// </summary>
        internal static void FPDFPageObjTransformClipPath(FpdfPageobjectT page_object, double a, double b, double c,
            double d,
            double e, double f)
        {
            lock (LockString)
            {
                Internal.FPDFPageObjTransformClipPath(page_object, a, b, c, d, e, f);
            }
        }

        /// <summary>
        /// Returns the clip path of page_object; FPDFClipPathCountPaths and the two calls after it
        /// index into it.
        /// </summary>
        internal static FpdfClippathT FPDFPageObjGetClipPath(FpdfPageobjectT page_object)
        {
            lock (LockString)
            {
                return Internal.FPDFPageObjGetClipPath(page_object);
            }
        }

        internal static int FPDFClipPathCountPaths(FpdfClippathT clip_path)
        {
            lock (LockString)
            {
                return Internal.FPDFClipPathCountPaths(clip_path);
            }
        }

        /// <summary>
        /// path_index stays below FPDFClipPathCountPaths; the result bounds segment_index in
        /// FPDFClipPathGetPathSegment.
        /// </summary>
        internal static int FPDFClipPathCountPathSegments(FpdfClippathT clip_path, int path_index)
        {
            lock (LockString)
            {
                return Internal.FPDFClipPathCountPathSegments(clip_path, path_index);
            }
        }

        internal static FpdfPathsegmentT FPDFClipPathGetPathSegment(FpdfClippathT clip_path, int path_index,
            int segment_index)
        {
            lock (LockString)
            {
                return Internal.FPDFClipPathGetPathSegment(clip_path, path_index, segment_index);
            }
        }

        /// <summary>
        /// Creates a rectangular clip path from the four edges; pair it with FPDFDestroyClipPath.
        /// </summary>
        internal static FpdfClippathT FPDFCreateClipPath(float left, float bottom, float right, float top)
        {
            lock (LockString)
            {
                return Internal.FPDF_CreateClipPath(left, bottom, right, top);
            }
        }

        internal static void FPDFDestroyClipPath(FpdfClippathT clipPath)
        {
            lock (LockString)
            {
                Internal.FPDF_DestroyClipPath(clipPath);
            }
        }

        /// <summary>
        /// Inserts clipPath into the content of page.
        /// </summary>
        internal static void FPDFPageInsertClipPath(FpdfPageT page, FpdfClippathT clipPath)
        {
            lock (LockString)
            {
                Internal.FPDFPageInsertClipPath(page, clipPath);
            }
        }

        #endregion FPDF_TRANSFORMPAGE.H End

        /// <summary>
        /// Block reader for native custom loading: native code asks for size bytes at position and
        /// gets 1 on success or 0 on failure. It runs without LockString and reads through a
        /// temporary managed array before copying into the native buffer.
        /// </summary>
        private static int FPDF_GetBlock(IntPtr param, ulong position, IntPtr buffer, ulong size)
        {
            // param carries the integer id of a registered stream; an unknown id returns 0, which
            // signals failure to the native reader.
            var pdfFile = StreamManager.Get((int)param);
            if (pdfFile == null)
            {
                return 0;
            }

            var data = new byte[size];
            // Setting Position moves the shared stream, so every block request seeks first and
            // does not depend on earlier reads.
            pdfFile.Position = (long)position;
            // Example: position 1000 and size 500 on a 1200-byte stream gives a Read of 200 bytes,
            // not 500, so 0 is returned and nothing is copied.
            if (pdfFile.Read(data, 0, (int)size) != (int)size)
            {
                return 0;
            }

            // Copies into the native buffer only after all size bytes were read.
            Marshal.Copy(data, 0, buffer, (int)size);

            return 1;
        }

        /// <summary>
        /// Block writer: marshals the FPDF_FILEWRITE structure behind fileWrite to find which
        /// managed stream to write to, copies size bytes from data into a managed array and writes
        /// them. It returns 0 when the stream is missing or the write throws, otherwise size as an
        /// int; it runs without LockString.
        /// </summary>
        private static int FPDF_SaveBlock(IntPtr fileWrite, IntPtr data, ulong size)
        {
            var fileWriteStruct = new FPDF_FILEWRITE();
            // This overload fills an existing object, so FPDF_FILEWRITE has to be a reference
            // type; only its Stream field is used, as the StreamManager id.
            Marshal.PtrToStructure(fileWrite, fileWriteStruct);

            var outputStream = StreamManager.Get((int)fileWriteStruct.Stream);
            if (outputStream == null)
            {
                return 0;
            }

            var buffer = new byte[size];
            Marshal.Copy(data, buffer, 0, (int)size);

            // A write exception becomes a 0 return instead of propagating into native code.
            try
            {
                outputStream.Write(buffer, 0, (int)size);
            }
            catch (Exception)
            {
                return 0;
            }

            // Reports the full size as written, cast to int.
            return (int)size;
        }

        /// <summary>
        /// Passes config to native initialization under the lock.
        /// </summary>
        internal static void FPDFInitLibraryWithConfig(FpdfLibraryConfig config)
        {
            lock (LockString)
            {
                Internal.FPDF_InitLibraryWithConfig(config);
            }
        }

        /// <summary>
        /// Runs without LockString. Any exception from FPDF_InitLibrary leads to FPDF_AddRef
        /// instead; an exception from that second call is not caught.
        /// </summary>
        internal static void FPDFInitLibrary()
        {
            try
            {
                Internal.FPDF_InitLibrary();
            }
            catch
            {
                Internal.FPDF_AddRef();
            }
        }

        /// <summary>
        /// Any exception from FPDF_DestroyLibrary falls back to FPDF_Release inside the same lock,
        /// and exceptions from that call propagate.
        /// </summary>
        internal static void FPDFDestroyLibrary()
        {
            lock (LockString)
            {
                try
                {
                    Internal.FPDF_DestroyLibrary();
                }
                catch
                {
                    Internal.FPDF_Release();
                }
            }
        }

        /// <summary>
        /// policy and enable go to native unchanged.
        /// </summary>
        internal static void FPDFSetSandBoxPolicy(uint policy, bool enable)
        {
            lock (LockString)
            {
                Internal.FPDF_SetSandBoxPolicy(policy, enable);
            }
        }

        /// <summary>
        /// Opens the file at file_path with password; the returned handle is what the page,
        /// permission and version calls below take.
        /// </summary>
        internal static FpdfDocumentT FPDFLoadDocument(string file_path, string password)
        {
            lock (LockString)
            {
                return Internal.FPDF_LoadDocument(file_path, password);
            }
        }

        /// <summary>
        /// size is the byte count passed to native alongside data_buf.
        /// </summary>
        internal static FpdfDocumentT FPDFLoadMemDocument([MarshalAs(UnmanagedType.LPArray)] byte[] data_buf, int size,
            string password)
        {
            lock (LockString)
            {
                return Internal.FPDF_LoadMemDocument(data_buf, size, password);
            }
        }

        internal static FpdfDocumentT FPDFLoadMemDocument64([MarshalAs(UnmanagedType.LPArray)] byte[] data_buf, int size,
            string password)
        {
            lock (LockString)
            {
                // size is widened to ulong for the 64-bit native entry point, but the managed
                // parameter is still an int.
                return Internal.FPDF_LoadMemDocument64(data_buf, (ulong)size, password);
            }
        }

        /// <summary>
        /// Loads a document whose bytes come from a managed stream through a native callback
        /// instead of a path or array. The stream's Length becomes m_FileLen and m_GetBlock points
        /// at _getBlockDelegate; input itself is not passed to native code, so the callback has to
        /// find the stream from m_Param alone.
        /// </summary>
        internal static FpdfDocumentT FPDFLoadCustomDocument(Stream input, string password, int id)
        {
            // id becomes m_Param; FPDF_GetBlock casts it back to int, so with that reader id 7
            // arrives as (IntPtr)7 and is looked up with StreamManager.Get(7).
            var pFileAccess = new FPDF_FILEACCESS
            {
                m_FileLen = (ulong)input.Length,
                m_GetBlock = Marshal.GetFunctionPointerForDelegate(_getBlockDelegate),
                m_Param = (IntPtr)id
            };

            // Only the native load runs under the lock; the FPDF_FILEACCESS setup before it
            // touches no native state.
            lock (LockString)
            {
                return Internal.FPDF_LoadCustomDocument(pFileAccess, password);
            }
        }

        /// <summary>
        /// fileVersion holds the native version number when true is returned.
        /// </summary>
        internal static bool FPDFGetFileVersion(FpdfDocumentT doc, out int fileVersion)
        {
            lock (LockString)
            {
                return Internal.FPDF_GetFileVersion(doc, out fileVersion);
            }
        }

        /// <summary>
        /// Returns the native error code of the last failed call, so read it right after the
        /// failure.
        /// </summary>
        internal static uint FPDFGetLastError()
        {
            lock (LockString)
            {
                return Internal.FPDF_GetLastError();
            }
        }

        internal static bool FPDFDocumentHasValidCrossReferenceTable(FpdfDocumentT document)
        {
            lock (LockString)
            {
                return Internal.FPDF_DocumentHasValidCrossReferenceTable(document);
            }
        }

        /// <summary>
        /// Two calls: with a count of 0 the native function returns how many trailer end offsets
        /// exist, then a uint array of that size is filled and copied into ints. For example, a
        /// count of 2 gives a two-element int array; a count of 0 returns null rather than an empty
        /// array.
        /// </summary>
        internal static int[] FPDFGetTrailerEnds(FpdfDocumentT document)
        {
            lock (LockString)
            {
                uint needLength, result;
                // result is only a placeholder buffer for the size query; its value is not used.
                needLength = Internal.FPDF_GetTrailerEnds(document, out result, 0);
                if (needLength > 0)
                {
                    uint[] buf = new uint[needLength];
                    // out buf[0] hands native the address of the first element, so the array is
                    // filled in place up to needLength entries.
                    Internal.FPDF_GetTrailerEnds(document, out buf[0], needLength);
                    var ret = new int[needLength];
                    for (var i = 0; i < buf.Length; i++)
                        ret[i] = (int)buf[i];

                    return ret;
                }

                return null;
            }
        }

        internal static uint FPDFGetDocPermissions(FpdfDocumentT document)
        {
            lock (LockString)
            {
                return Internal.FPDF_GetDocPermissions(document);
            }
        }

        internal static int FPDFGetDocUserPermissions(FpdfDocumentT document)
        {
            lock (LockString)
            {
                // The native permission value is cast to int before it is returned.
                return (int)Internal.FPDF_GetDocUserPermissions(document);
            }
        }

        internal static int FPDFGetSecurityHandlerRevision(FpdfDocumentT document)
        {
            lock (LockString)
            {
                return Internal.FPDF_GetSecurityHandlerRevision(document);
            }
        }

        internal static int FPDFGetPageCount(FpdfDocumentT document)
        {
            lock (LockString)
            {
                return Internal.FPDF_GetPageCount(document);
            }
        }

        /// <summary>
        /// page_index is zero-based, from 0 to FPDFGetPageCount minus one.
        /// </summary>
        internal static FpdfPageT FPDFLoadPage(FpdfDocumentT document, int page_index)
        {
            lock (LockString)
            {
                return Internal.FPDF_LoadPage(document, page_index);
            }
        }

        /// <summary>
        /// FPDFGetPageWidthF and FPDFGetPageHeightF return float; FPDFGetPageWidth and
        /// FPDFGetPageHeight return the double form of the same measures.
        /// </summary>
        internal static float FPDFGetPageWidthF(FpdfPageT page)
        {
            lock (LockString)
            {
                return Internal.FPDF_GetPageWidthF(page);
            }
        }

        internal static double FPDFGetPageWidth(FpdfPageT page)
        {
            lock (LockString)
            {
                return Internal.FPDF_GetPageWidth(page);
            }
        }

        internal static float FPDFGetPageHeightF(FpdfPageT page)
        {
            lock (LockString)
            {
                return Internal.FPDF_GetPageHeightF(page);
            }
        }

        internal static double FPDFGetPageHeight(FpdfPageT page)
        {
            lock (LockString)
            {
                return Internal.FPDF_GetPageHeight(page);
            }
        }

        /// <summary>
        /// rect goes straight to the native bounding-box call; the bool is its success flag.
        /// </summary>
        internal static bool FPDFGetPageBoundingBox(FpdfPageT page, FSRectF rect)
        {
            lock (LockString)
            {
                return Internal.FPDF_GetPageBoundingBox(page, rect);
            }
        }

    }
}
