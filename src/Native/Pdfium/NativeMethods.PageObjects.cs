/*
 * Wraps PDFium's page-object calls for marks, images, paths, colors, text, fonts, form objects and
 * flattening. Each wrapper locks NativeMethods.LockString and forwards to the matching
 * NativeMethods.Internal declaration, so no two of these wrappers run PDFium at the same time.
 * Most methods pass their arguments and results through unchanged. Methods that return text or
 * bytes give a lambda to GetUtf16String, GetUtf8String or GetHandlerByte; that helper passes the
 * lambda a buffer and its length and takes back the size the native call reports, all under the
 * lock. The JPEG loaders instead build an FPDF_FILEACCESS so that PDFium can pull the image data
 * in blocks through _getBlockDelegate.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Native.Pdfium
{
	public partial class NativeMethods
	{
		/// <summary>
		/// FSMatrix maps a point (x, y) to (a·x + c·y + e, b·x + d·y + f). For example, a = d = 2,
		/// e = 10 and b = c = f = 0 move (5, 5) to (20, 10).
		/// </summary>
		internal static bool FPDFPageObjSetMatrix(FpdfPageobjectT page_object, FSMatrix matrix)
        {
          // Every wrapper locks the same LockString object. A C# lock can be re-entered on the
          // same thread, so a wrapper reached while that thread already holds the lock does not
          // deadlock.
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjSetMatrix(page_object, matrix);
        }

        /// <summary>
        /// Applies one six-value matrix to every annotation on page, so annotations can follow
        /// content that has been moved. With a = d = 1, b = c = e = 0 and f = 100, each annotation
        /// shifts up 100 units.
        /// </summary>
        internal static void FPDFPageTransformAnnots(FpdfPageT page, double a, double b, double c, double d, double e, double f)
        {
            lock (NativeMethods.LockString)
                NativeMethods.Internal.FPDFPageTransformAnnots(page, a, b, c, d, e, f);
        }

        /// <summary>
        /// The new image object belongs to document but holds no image data until
        /// FPDFImageObjLoadJpegFile, FPDFImageObjLoadJpegFileInline or FPDFImageObjSetBitmap fills
        /// it.
        /// </summary>
        internal static FpdfPageobjectT FPDFPageObjNewImageObj(FpdfDocumentT document)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjNewImageObj(document);
        }

        internal static int FPDFPageObjCountMarks(FpdfPageobjectT page_object)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjCountMarks(page_object);
        }

        /// <summary>
        /// Valid indexes run from 0 to FPDFPageObjCountMarks minus 1. The returned handle is then
        /// used with the FPDFPageObjMark getters and setters below.
        /// </summary>
        internal static FpdfPageobjectmarkT FPDFPageObjGetMark(FpdfPageobjectT page_object, uint index)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjGetMark(page_object, index);
        }

        /// <summary>
        /// Adds a new content mark with this name and returns its handle; parameters are then
        /// attached with the Set*Param wrappers.
        /// </summary>
        internal static FpdfPageobjectmarkT FPDFPageObjAddMark(FpdfPageobjectT page_object, string name)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjAddMark(page_object, name);
        }

        /// <summary>
        /// After removal the mark handle is no longer valid and must not be passed to the mark
        /// getters or setters.
        /// </summary>
        internal static bool FPDFPageObjRemoveMark(FpdfPageobjectT page_object, FpdfPageobjectmarkT mark)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjRemoveMark(page_object, mark);
        }

        internal static string FPDFPageObjMarkGetName(FpdfPageobjectmarkT mark)
        {
          // The lock is held across both native calls. The size learned by the first call must
          // still be valid when the second call fills the buffer.
          // The helper asks for the size (in bytes of UTF-16LE) and then fills the buffer. A failed
          // call counts as size 0, so a failed read gives an empty string like an empty name.
          lock (NativeMethods.LockString)
            return NativeMethods.GetUtf16String((ref byte buffer, int length) => NativeMethods.Internal.FPDFPageObjMarkGetName(mark, ref buffer, (ulong)length, out var out_buflen) ? (int)out_buflen : 0, 1, true);
        }

	    /// <summary>
	    /// Parameter keys for FPDFPageObjMarkGetParamKey are indexed from 0 to this count minus 1.
	    /// </summary>
	    internal static int FPDFPageObjMarkCountParams(FpdfPageobjectmarkT mark)
		{
		    lock (NativeMethods.LockString)
				return NativeMethods.Internal.FPDFPageObjMarkCountParams(mark);
		}

        internal static string FPDFPageObjMarkGetParamKey(FpdfPageobjectmarkT mark, uint index)
        {
          // This uses the same size-query-then-fill pattern as the mark name; any failure yields
          // an empty string.
          lock (NativeMethods.LockString)
            return NativeMethods.GetUtf16String((ref byte buffer, int length) => NativeMethods.Internal.FPDFPageObjMarkGetParamKey(mark, index, ref buffer, (ulong)length, out var out_buflen) ? (int)out_buflen : 0, 1, true);
        }

	    /// <summary>
	    /// Returns the PDFium object type code of the value under key, which tells the caller
	    /// whether to read it with the Int, String or Blob getter.
	    /// </summary>
	    internal static int FPDFPageObjMarkGetParamValueType(FpdfPageobjectmarkT mark, string key)
		{
		    lock (NativeMethods.LockString)
				return NativeMethods.Internal.FPDFPageObjMarkGetParamValueType(mark, key);
		}

	    /// <summary>
	    /// out_value is meaningful only when the call returns true, that is, when key exists and
	    /// holds an integer.
	    /// </summary>
	    internal static bool FPDFPageObjMarkGetParamIntValue(FpdfPageobjectmarkT mark, string key, out int out_value)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjMarkGetParamIntValue(mark, key, out out_value);
		}

        internal static string FPDFPageObjMarkGetParamStringValue(FpdfPageobjectmarkT mark, string key)
        {
          // This uses the same two-call pattern, keyed by parameter name instead of index. A
          // missing key or a value of another type gives an empty string.
          lock (NativeMethods.LockString)
            return NativeMethods.GetUtf16String((ref byte buffer, int length) => NativeMethods.Internal.FPDFPageObjMarkGetParamStringValue(mark, key, ref buffer, (ulong)length, out var out_buflen) ? (int)out_buflen : 0, 1, true);
        }

        internal static string FPDFPageObjMarkGetParamBlobValue(FpdfPageobjectmarkT mark, string key)
        {
          // Blob values are read as bytes with the same two-call pattern and decoded as UTF-8
          // text. The result is empty on failure.
          lock (NativeMethods.LockString)
            return NativeMethods.GetUtf8String((ref byte buffer, int length) => NativeMethods.Internal.FPDFPageObjMarkGetParamBlobValue(mark, key, ref buffer, (ulong)length, out var out_buflen) ? (int)out_buflen : 0);
        }

        /// <summary>
        /// The mark setters take document and page_object as well as mark; a false result means the
        /// parameter was not stored.
        /// </summary>
        internal static bool FPDFPageObjMarkSetIntParam(FpdfDocumentT document, FpdfPageobjectT page_object, FpdfPageobjectmarkT mark, string key, int value)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjMarkSetIntParam(document, page_object, mark, key, value);
        }

        internal static bool FPDFPageObjMarkSetStringParam(FpdfDocumentT document, FpdfPageobjectT page_object, FpdfPageobjectmarkT mark, string key, string value)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjMarkSetStringParam(document, page_object, mark, key, value);
        }

        /// <summary>
        /// value points to value_len bytes of unmanaged memory. The caller keeps that memory alive
        /// at least until this call returns, and FPDFPageObjMarkGetParamBlobValue reads the bytes
        /// back.
        /// </summary>
        internal static bool FPDFPageObjMarkSetBlobParam(FpdfDocumentT document, FpdfPageobjectT page_object, FpdfPageobjectmarkT mark, string key, IntPtr value, uint value_len)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjMarkSetBlobParam(document, page_object, mark, key, value, value_len);
        }

        /// <summary>
        /// Only the named parameter is removed; the mark itself stays on page_object.
        /// </summary>
        internal static bool FPDFPageObjMarkRemoveParam(FpdfPageobjectT page_object, FpdfPageobjectmarkT mark, string key)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjMarkRemoveParam(page_object, mark, key);
        }

        /// <summary>
        /// input supplies only its Length here. PDFium reads the JPEG bytes through
        /// _getBlockDelegate, which receives id as its param argument on each block request. pages
        /// and count list loaded pages whose cached copy of a shared image should be cleared. This
        /// variant is not inline, so the data reached through id must stay readable after the call
        /// returns.
        /// </summary>
        internal static bool FPDFImageObjLoadJpegFile(FpdfPageT[] pages, int count, FpdfPageobjectT image_object, Stream input, int id)
		{
		    lock (NativeMethods.LockString)
		    {
                // Marshal.GetFunctionPointerForDelegate does not keep the delegate alive, so
                // _getBlockDelegate must stay reachable for as long as PDFium may call the
                // pointer. m_FileLen bounds how far PDFium may read.
                var file_access = new FPDF_FILEACCESS
                {
                    m_FileLen = (uint)input.Length,
                    m_GetBlock = Marshal.GetFunctionPointerForDelegate(_getBlockDelegate),
                    m_Param = (IntPtr)id
                };

                return NativeMethods.Internal.FPDFImageObjLoadJpegFile(pages, count, image_object, file_access);
		    }
		}

		/// <summary>
		/// Sets up file access the same way as FPDFImageObjLoadJpegFile, but the JPEG content is
		/// copied into the document during the call. The source reached through id can therefore be
		/// released once the call returns.
		/// </summary>
		internal static bool FPDFImageObjLoadJpegFileInline(FpdfPageT[] pages, int count, FpdfPageobjectT image_object, Stream input, int id)
		{
		    lock (NativeMethods.LockString)
		    {
                var file_access = new FPDF_FILEACCESS
                {
                    m_FileLen = (uint)input.Length,
                    m_GetBlock = Marshal.GetFunctionPointerForDelegate(_getBlockDelegate),
                    m_Param = (IntPtr)id
                };

                return NativeMethods.Internal.FPDFImageObjLoadJpegFileInline(pages, count, image_object, file_access);
		    }
		}

	    /// <summary>
	    /// An image fills the unit square, so a = 200, d = 100, b = c = 0, e = 50 and f = 50 draw
	    /// it as a 200 by 100 box with its lower-left corner at (50, 50).
	    /// </summary>
	    internal static bool FPDFImageObjSetMatrix(FpdfPageobjectT image_object, double a, double b, double c, double d, double e, double f)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFImageObjSetMatrix(image_object, a, b, c, d, e, f);
		}

		/// <summary>
		/// Replaces the image content with bitmap. pages and count have the same cache-clearing
		/// role as in the JPEG loaders.
		/// </summary>
		internal static bool FPDFImageObjSetBitmap(FpdfPageT pages, int count, FpdfPageobjectT image_object, FpdfBitmapT bitmap)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFImageObjSetBitmap(pages, count, image_object, bitmap);
		}

	    /// <summary>
	    /// Returns a new bitmap of the image's own pixels, ignoring its matrix and any mask. The
	    /// caller owns the returned handle.
	    /// </summary>
	    internal static FpdfBitmapT FPDFImageObjGetBitmap(FpdfPageobjectT image_object)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFImageObjGetBitmap(image_object);
		}

		/// <summary>
		/// Unlike FPDFImageObjGetBitmap, this renders the image with its matrix and mask applied,
		/// so document and page are needed. The caller owns the result.
		/// </summary>
		internal static FpdfBitmapT FPDFImageObjGetRenderedBitmap(FpdfDocumentT document, FpdfPageT page, FpdfPageobjectT image_object)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFImageObjGetRenderedBitmap(document, page, image_object);
		}

        /// <summary>
        /// The lambda casts the native uint size to int for GetHandlerByte. The bytes are the image
        /// stream after all of its filters have been undone.
        /// </summary>
        internal static byte[] FPDFImageObjGetImageDataDecoded(FpdfPageobjectT image_object)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.GetHandlerByte((ref byte buffer, int length) => (int)NativeMethods.Internal.FPDFImageObjGetImageDataDecoded(image_object, out buffer, (uint)length));
        }

        /// <summary>
        /// Works like the decoded variant, but the bytes are the stream as stored, still encoded by
        /// the filters that FPDFImageObjGetImageFilter names.
        /// </summary>
        internal static byte[] FPDFImageObjGetImageDataRaw(FpdfPageobjectT image_object)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.GetHandlerByte((ref byte buffer, int length) => (int)NativeMethods.Internal.FPDFImageObjGetImageDataRaw(image_object, out buffer, (uint)length));
        }

        /// <summary>
        /// A count of zero means the image stream is stored without filters.
        /// </summary>
        internal static int FPDFImageObjGetImageFilterCount(FpdfPageobjectT image_object)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFImageObjGetImageFilterCount(image_object);
        }

        internal static string FPDFImageObjGetImageFilter(FpdfPageobjectT image_object, int index)
        {
          // The filter name comes back as UTF-8 through the shared string helper. index should
          // fall within the count from FPDFImageObjGetImageFilterCount.
          lock (NativeMethods.LockString)
            return NativeMethods.GetUtf8String((ref byte buffer, int length) => (int)NativeMethods.Internal.FPDFImageObjGetImageFilter(image_object, index, out buffer, (uint)length));
        }

		internal static bool FPDFImageObjGetImageMetadata(FpdfPageobjectT image_object, FpdfPageT page, FpdfImageObjMetaData metadata)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFImageObjGetImageMetadata(image_object, page, metadata);
		}

		/// <summary>
		/// Gives the image's size in pixels regardless of its matrix: a 640 by 480 JPEG reports 640
		/// and 480 however large it is drawn.
		/// </summary>
		internal static bool FPDFImageObjGetImagePixelSize(FpdfPageobjectT image_object, out uint width, out uint height)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFImageObjGetImagePixelSize(image_object, out width, out height);
		}

        /// <summary>
        /// Starts a path object at (x, y) in page coordinates. Segments are then added with
        /// FPDFPathMoveTo, FPDFPathLineTo, FPDFPathBezierTo and FPDFPathClose.
        /// </summary>
        internal static FpdfPageobjectT FPDFPageObjCreateNewPath(float x, float y)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjCreateNewPath(x, y);
        }

        /// <summary>
        /// (x, y) is the lower-left corner. For example, x = 10, y = 20, w = 100 and h = 50 cover
        /// 10 to 110 across and 20 to 70 up.
        /// </summary>
        internal static FpdfPageobjectT FPDFPageObjCreateNewRect(float x, float y, float w, float h)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjCreateNewRect(x, y, w, h);
        }

        /// <summary>
        /// Returns the axis-aligned box around the object after its matrix is applied. For a
        /// rotated object this box is larger than the shape, whereas FPDFPageObjGetRotatedBounds
        /// gives four corner points instead.
        /// </summary>
        internal static bool FPDFPageObjGetBounds(FpdfPageobjectT page_object, out float left, out float bottom, out float right, out float top)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjGetBounds(page_object, out left, out bottom, out right, out top);
        }

        internal static bool FPDFPageObjGetRotatedBounds(FpdfPageobjectT page_object, FSQuadPointsF quad_points)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjGetRotatedBounds(page_object, quad_points);
        }

        /// <summary>
        /// blend_mode is a PDF blend mode name such as Normal or Multiply.
        /// </summary>
        internal static void FPDFPageObjSetBlendMode(FpdfPageobjectT page_object, string blend_mode)
		{
		    lock (NativeMethods.LockString)
				NativeMethods.Internal.FPDFPageObjSetBlendMode(page_object, blend_mode);
		}

        /// <summary>
        /// PDFium expects each color component and alpha in the range 0 to 255; the values are
        /// passed on unchanged.
        /// </summary>
        internal static bool FPDFPageObjSetStrokeColor(FpdfPageobjectT page_object, int R, int G, int B, int A)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjSetStrokeColor(page_object, R, G, B, A);
		}

        internal static bool FPDFPageObjGetStrokeColor(FpdfPageobjectT page_object, out int R, out int G, out int B, out int A)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjGetStrokeColor(page_object, out R, out G, out B, out A);
		}

	    /// <summary>
	    /// width is in page units, the same units as the coordinates given to the path builders.
	    /// </summary>
	    internal static bool FPDFPageObjSetStrokeWidth(FpdfPageobjectT page_object, float width)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjSetStrokeWidth(page_object, width);
		}

	    internal static bool FPDFPageObjGetStrokeWidth(FpdfPageobjectT page_object, out float width)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjGetStrokeWidth(page_object, out width);
		}

        /// <summary>
        /// Returns the PDF line join style: 0 miter, 1 round, 2 bevel.
        /// </summary>
        internal static uint FPDFPageObjGetLineJoin(FpdfPageobjectT page_object)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjGetLineJoin(page_object);
        }

	    /// <summary>
	    /// The int result is nonzero on success.
	    /// </summary>
	    internal static int FPDFPageObjSetLineJoin(FpdfPageobjectT page_object, uint line_join)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjSetLineJoin(page_object, line_join);
		}

        /// <summary>
        /// Returns the PDF line cap style: 0 butt, 1 round, 2 projecting square.
        /// </summary>
        internal static uint FPDFPageObjGetLineCap(FpdfPageobjectT page_object)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjGetLineCap(page_object);
        }

        internal static int FPDFPageObjSetLineCap(FpdfPageobjectT page_object, uint line_cap)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjSetLineCap(page_object, line_cap);
        }

        /// <summary>
        /// This uses the same 0 to 255 component range as the stroke color, applied to the object's
        /// fill.
        /// </summary>
        internal static bool FPDFPageObjSetFillColor(FpdfPageobjectT page_object, int R, int G, int B, int A)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjSetFillColor(page_object, R, G, B, A);
		}

        internal static bool FPDFPageObjGetFillColor(FpdfPageobjectT page_object, out int R, out int G, out int B, out int A)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjGetFillColor(page_object, out R, out G, out B, out A);
		}

	    internal static bool FPDFPageObjGetDashPhase(FpdfPageobjectT page_object, out float phase)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjGetDashPhase(page_object, out phase);
		}

	    internal static bool FPDFPageObjSetDashPhase(FpdfPageobjectT page_object, float phase)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjSetDashPhase(page_object, phase);
		}

	    internal static int FPDFPageObjGetDashCount(FpdfPageobjectT page_object)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjGetDashCount(page_object);
		}

	    /// <summary>
	    /// dash_array must hold at least dash_count floats, usually sized from
	    /// FPDFPageObjGetDashCount.
	    /// </summary>
	    internal static bool FPDFPageObjGetDashArray(FpdfPageobjectT page_object, float[] dash_array, int dash_count)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjGetDashArray(page_object, dash_array, (ulong)dash_count);
		}

	    /// <summary>
	    /// The first dash_count entries of dash_array alternate between on and off lengths,
	    /// starting phase units into the pattern. For example, {3, 2} with phase 1 draws 2 units,
	    /// skips 2, then repeats 3 on and 2 off.
	    /// </summary>
	    internal static bool FPDFPageObjSetDashArray(FpdfPageobjectT page_object, float[] dash_array, int dash_count, float phase)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjSetDashArray(page_object, dash_array, (ulong)dash_count, phase);
		}

	    internal static int FPDFPathCountSegments(FpdfPageobjectT path)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPathCountSegments(path);
		}

	    /// <summary>
	    /// index runs from 0 to FPDFPathCountSegments minus 1. The segment handle is then read with
	    /// FPDFPathSegmentGetPoint, FPDFPathSegmentGetType and FPDFPathSegmentGetClose.
	    /// </summary>
	    internal static FpdfPathsegmentT FPDFPathGetPathSegment(FpdfPageobjectT path, int index)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPathGetPathSegment(path, index);
		}

        /// <summary>
        /// x and y receive the segment's end point.
        /// </summary>
        internal static bool FPDFPathSegmentGetPoint(FpdfPathsegmentT segment, out float x, out float y)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPathSegmentGetPoint(segment, out x, out y);
        }

        /// <summary>
        /// The FPDF_SEGMENT_* type (-1 unknown, 0 line, 1 bezier, 2 move) is passed through unchanged.
        /// </summary>
        internal static int FPDFPathSegmentGetType(FpdfPathsegmentT segment)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPathSegmentGetType(segment);
        }

        /// <summary>
        /// The result is nonzero when this segment closes its subpath.
        /// </summary>
        internal static int FPDFPathSegmentGetClose(FpdfPathsegmentT segment)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPathSegmentGetClose(segment);
        }

        /// <summary>
        /// Starts a new subpath at (x, y) without drawing anything.
        /// </summary>
        internal static bool FPDFPathMoveTo(FpdfPageobjectT path, float x, float y)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPathMoveTo(path, x, y);
        }

        /// <summary>
        /// Adds a straight segment from the current point to (x, y).
        /// </summary>
        internal static bool FPDFPathLineTo(FpdfPageobjectT path, float x, float y)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPathLineTo(path, x, y);
        }

        /// <summary>
        /// (x1, y1) and (x2, y2) are the control points, and (x3, y3) is the end point of a cubic
        /// curve from the current point.
        /// </summary>
        internal static bool FPDFPathBezierTo(FpdfPageobjectT path, float x1, float y1, float x2, float y2, float x3, float y3)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPathBezierTo(path, x1, y1, x2, y2, x3, y3);
        }

        /// <summary>
        /// Closes the current subpath with a line back to its starting point.
        /// </summary>
        internal static bool FPDFPathClose(FpdfPageobjectT path)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPathClose(path);
        }

        /// <summary>
        /// fillmode 0 leaves the path unfilled, 1 fills by the even-odd rule and 2 by the nonzero
        /// winding rule. A nonzero stroke also draws the outline.
        /// </summary>
        internal static bool FPDFPathSetDrawMode(FpdfPageobjectT path, uint fillmode, int stroke)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPathSetDrawMode(path, fillmode, stroke);
        }

        internal static bool FPDFPathGetDrawMode(FpdfPageobjectT path, out uint fillmode, out int stroke)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPathGetDrawMode(path, out fillmode, out stroke);
        }

        /// <summary>
        /// font names a standard font such as Helvetica, and font_size is in text space units.
        /// </summary>
        internal static FpdfPageobjectT FPDFPageObjNewTextObj(FpdfDocumentT document, string font, float font_size)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFPageObjNewTextObj(document, font, font_size);
        }

	    internal static bool FPDFTextSetText(FpdfPageobjectT text_object, [MarshalAs(UnmanagedType.LPWStr)] string text)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFTextSetText(text_object, text);
		}

	    /// <summary>
	    /// Array.ConvertAll widens each byte, so { 0x41, 0x42 } becomes { 65u, 66u }. count is
	    /// passed on unchanged, and a null array throws ArgumentNullException before any native
	    /// call is made.
	    /// </summary>
	    internal static bool FPDFTextSetCharcodes(FpdfPageobjectT text_object, byte[] charcodes, uint count)
		{
		    lock (NativeMethods.LockString)
		        // PDFium takes 32-bit character codes, one for each byte.
		        return NativeMethods.Internal.FPDFTextSetCharcodes(text_object, Array.ConvertAll(charcodes, c => (uint)c), count);
		}

	    /// <summary>
	    /// data holds size bytes of a font file. font_type is 1 for Type 1 or 2 for TrueType, and
	    /// cid asks for the font to be loaded as a CID font.
	    /// </summary>
	    internal static FpdfFontT FPDFTextLoadFont(FpdfDocumentT document, byte[] data, uint size, uint font_type, bool cid)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFTextLoadFont(document, data, size, font_type, cid);
		}

        /// <summary>
        /// font is a standard font name such as Times-Roman; the returned handle is loaded into
        /// document.
        /// </summary>
        internal static FpdfFontT FPDFTextLoadStandardFont(FpdfDocumentT document, string font)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFTextLoadStandardFont(document, font);
        }

	    /// <summary>
	    /// size receives the font size set on the text object.
	    /// </summary>
	    internal static bool FPDFTextObjGetFontSize(FpdfPageobjectT text, out float size)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFTextObjGetFontSize(text, out size);
		}

	    /// <summary>
	    /// Releases a font handle loaded by FPDFTextLoadFont or FPDFTextLoadStandardFont.
	    /// </summary>
	    internal static void FPDFFontClose(FpdfFontT font)
		{
		    lock (NativeMethods.LockString)
				NativeMethods.Internal.FPDFFontClose(font);
		}

        /// <summary>
        /// Unlike FPDFPageObjNewTextObj, this takes a font handle that has already been loaded into
        /// document.
        /// </summary>
        internal static FpdfPageobjectT FPDFPageObjCreateTextObj(FpdfDocumentT document, FpdfFontT font, float font_size)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFPageObjCreateTextObj(document, font, font_size);
		}

	    /// <summary>
	    /// Returns the PDF text rendering mode, for example 0 fill, 1 stroke or 3 invisible.
	    /// </summary>
	    internal static uint FPDFTextObjGetTextRenderMode(FpdfPageobjectT text)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFTextObjGetTextRenderMode(text);
		}

	    internal static bool FPDFTextObjSetTextRenderMode(FpdfPageobjectT text, uint render_mode)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFTextObjSetTextRenderMode(text, render_mode);
		}

        /// <summary>
        /// Here the native call returns the size directly rather than through an out length.
        /// text_page provides the extracted text of the page that holds text_object.
        /// </summary>
        internal static string FPDFTextObjGetText(FpdfPageobjectT text_object, FpdfTextpageT text_page)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.GetUtf16String((ref byte buffer, int length) => (int)NativeMethods.Internal.FPDFTextObjGetText(text_object, text_page, out buffer, (uint)length), 1, true);
        }

        /// <summary>
        /// scale multiplies the rendered size, so 2 gives a bitmap twice as wide and tall as 1. The
        /// caller owns the result.
        /// </summary>
        internal static FpdfBitmapT FPDFTextObjGetRenderedBitmap(FpdfDocumentT document, FpdfPageT page, FpdfPageobjectT text_object, float scale)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFTextObjGetRenderedBitmap(document, page, text_object, scale);
		}

	    /// <summary>
	    /// Returns the font that text holds.
	    /// </summary>
	    internal static FpdfFontT FPDFTextObjGetFont(FpdfPageobjectT text)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFTextObjGetFont(text);
		}

        /// <summary>
        /// The font name is read through GetUtf8String, with the native uint size cast to int.
        /// </summary>
        internal static string FPDFFontGetFontName(FpdfFontT font)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.GetUtf8String((ref byte buffer, int length) => (int)NativeMethods.Internal.FPDFFontGetFontName(font, out buffer, (uint)length));
        }

        internal static byte[] FPDFFontGetFontData(FpdfFontT font)
        {
          lock (NativeMethods.LockString)
          {
            ulong out_buflen;
            // The first call, with a null buffer and length 0, only reports the needed size. A
            // failed call, or a size of 0 or 1, yields null.
            if (NativeMethods.Internal.FPDFFontGetFontData(font, null, 0, out out_buflen) && out_buflen > 1)
            {
              // The second call fills a buffer of exactly the reported size, so a 12000-byte font
              // gives a 12000-byte array. If this fill fails, null is returned.
              byte[] out_buffer = new byte[(int) out_buflen];
              if (NativeMethods.Internal.FPDFFontGetFontData(font, out_buffer, out_buflen, out out_buflen))
                return out_buffer;
              return null;
            }
            return null;
          }
        }

        /// <summary>
        /// Returns 1 when the font is embedded, 0 when it is not and -1 on failure.
        /// </summary>
        internal static int FPDFFontGetIsEmbedded(FpdfFontT font)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFFontGetIsEmbedded(font);
        }

        /// <summary>
        /// Returns the font descriptor flags as a bit set, or -1 on failure.
        /// </summary>
        internal static int FPDFFontGetFlags(FpdfFontT font)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFFontGetFlags(font);
        }

        /// <summary>
        /// Returns the font weight, for example 400 for normal or 700 for bold, or -1 on failure.
        /// </summary>
        internal static int FPDFFontGetWeight(FpdfFontT font)
        {
          lock (NativeMethods.LockString)
            return NativeMethods.Internal.FPDFFontGetWeight(font);
        }

	    /// <summary>
	    /// angle is in degrees counter-clockwise from vertical: 0 for an upright font, negative,
	    /// such as -12, for a font slanting right.
	    /// </summary>
	    internal static bool FPDFFontGetItalicAngle(FpdfFontT font, out int angle)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFFontGetItalicAngle(font, out angle);
		}

	    /// <summary>
	    /// ascent is scaled to font_size, so the same font reports twice the ascent at size 24 as
	    /// at size 12.
	    /// </summary>
	    internal static bool FPDFFontGetAscent(FpdfFontT font, float font_size, out float ascent)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFFontGetAscent(font, font_size, out ascent);
		}

	    internal static bool FPDFFontGetDescent(FpdfFontT font, float font_size, out float descent)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFFontGetDescent(font, font_size, out descent);
		}

        /// <summary>
        /// width is the advance of glyph, scaled to font_size in the same way as ascent and
        /// descent.
        /// </summary>
        internal static bool FPDFFontGetGlyphWidth(FpdfFontT font, char glyph, float font_size, out float width)
        {
	        lock (NativeMethods.LockString)
				return NativeMethods.Internal.FPDFFontGetGlyphWidth(font, glyph, font_size, out width);
        }

	    /// <summary>
	    /// A glyph path is read like a path: count its segments, then fetch each one as an
	    /// FpdfPathsegmentT for the segment getters above.
	    /// </summary>
	    internal static FpdfGlyphpathT FPDFFontGetGlyphPath(FpdfFontT font, char glyph, float font_size)
        {
            lock (NativeMethods.LockString)
			    return NativeMethods.Internal.FPDFFontGetGlyphPath(font, glyph, font_size);
        }

	    internal static int FPDFGlyphPathCountGlyphSegments(FpdfGlyphpathT glyphpath)
		{
            lock (NativeMethods.LockString)
                return NativeMethods.Internal.FPDFGlyphPathCountGlyphSegments(glyphpath);
		}

	    internal static FpdfPathsegmentT FPDFGlyphPathGetGlyphPathSegment(FpdfGlyphpathT glyphpath, int index)
		{
            lock (NativeMethods.LockString)
                return NativeMethods.Internal.FPDFGlyphPathGetGlyphPathSegment(glyphpath, index);
		}

	    /// <summary>
	    /// Counts the direct children of form_object. Children fetched with FPDFFormObjGetObject,
	    /// at indexes 0 to this count minus 1, may themselves be form objects.
	    /// </summary>
	    internal static int FPDFFormObjCountObjects(FpdfPageobjectT form_object)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFFormObjCountObjects(form_object);
		}

	    internal static FpdfPageobjectT FPDFFormObjGetObject(FpdfPageobjectT form_object, uint index)
		{
		    lock (NativeMethods.LockString)
		        return NativeMethods.Internal.FPDFFormObjGetObject(form_object, index);
		}

	    /// <summary>
	    /// nFlag 0 flattens for normal display and 1 for print. The result is 0 on failure, 1 on
	    /// success and 2 when there was nothing to flatten.
	    /// </summary>
	    internal static int FPDFPageFlatten(FpdfPageT page, uint nFlag)
		{
		    lock (NativeMethods.LockString)
				return NativeMethods.Internal.FPDFPageFlatten(page, nFlag);
		}
	}
}
