/*
 * Wraps one native PDFium page object and passes most calls straight to NativeMethods with its
 * handle. Results are converted on the way back: enums through ToEnum and ToUint, out parameters
 * into FSRectF, FSSizeF, Color or PointF. A failed getter either throws PdfException or returns
 * null or a default, depending on the method. Marks, bitmaps, fonts, path segments and clip paths
 * come back as their own wrappers built from the returned handles. Children read from a form
 * object are marked as not owned, so only objects this wrapper owns are destroyed on an explicit
 * Dispose.
 */
using System;
using System.Drawing;
using System.IO;
using Pdfium.Net.Extension;
using Pdfium.Net.Native;
using Pdfium.Net.Native.Enums;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary> Data abstraction for pdf pageobject </summary>
    public class PdfPageobject : NativeWrapper<FpdfPageobjectT>
    {
        #region " Construction "

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="handle"></param>
        internal static PdfPageobject Load(FpdfPageobjectT handle) { return new PdfPageobject(handle); }

        /// <summary>
        /// Wraps the given native handle.
        /// </summary>
        private PdfPageobject(FpdfPageobjectT handle)
            : base(handle) { }

        /// <summary>
        /// Instance that represents a null object.
        /// </summary>
        public static PdfPageobject Null = new PdfPageobject(FpdfPageobjectT.Null);

        /// <summary>
        /// False for a child of a form object: the form owns it, so Dispose leaves it alone.
        /// </summary>
        private bool _owned = true;
        #endregion

        /// <summary>
        ///  Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        #region " Methods "

        /// <summary>
        /// Builds a new path object starting at (x, y) and wraps it through Load, so the wrapper
        /// counts as owned and an explicit Dispose destroys the native object.
        /// </summary>
        public static PdfPageobject CreateNewPath(float x, float y)
        {
            return Load(NativeMethods.FPDFPageObjCreateNewPath(x, y));
        }

        /// <summary>
        /// Same as CreateNewPath, except the native call builds a rectangle path from (x, y) with
        /// width w and height h.
        /// </summary>
        public static PdfPageobject CreateNewRect(float x, float y, float w, float h)
        {
            return Load(NativeMethods.FPDFPageObjCreateNewRect(x, y, w, h));
        }

        /// <summary>
        /// The byte count sent to the native call is the array length cast to uint; a null array
        /// throws NullReferenceException before any native call.
        /// </summary>
        public bool TextSetCharcodes(byte[] charcodes)
        {
            return NativeMethods.FPDFTextSetCharcodes(Handle, charcodes, (uint)charcodes.Length);
        }

        public bool TextSetText(string text)
        {
            return NativeMethods.FPDFTextSetText(Handle, text);
        }

        public PdfTextRenderMode TextObjGetTextRenderMode()
        {
            // The native value is converted to PdfTextRenderMode through ToEnum, and
            // TextObjSetTextRenderMode converts back with ToUint, so both directions use the same
            // numeric values.
            return NativeMethods.FPDFTextObjGetTextRenderMode(Handle)
                .ToEnum<PdfTextRenderMode>();
        }

        public bool TextObjSetTextRenderMode(PdfTextRenderMode render_mode)
        {
            return NativeMethods.FPDFTextObjSetTextRenderMode(Handle, render_mode.ToUint());
        }

        public void PageObjTransform(double a,
                                double b,
                                double c,
                                double d,
                                double e,
                                double f)
        {
            // The native call returns nothing, so a failed transform gives no sign here.
            NativeMethods.FPDFPageObjTransform(Handle, a, b, c, d, e, f);
        }

        public FSMatrix PageObjGetMatrix()
        {
            // The matrix starts as all zeros and is handed to the native getter to be filled; on
            // failure null is returned, so callers must check for null.
            FSMatrix matrix = new FSMatrix(0, 0, 0, 0, 0, 0);
            if (NativeMethods.FPDFPageObjGetMatrix(Handle, matrix))
            {
                return matrix;
            }
            else
            {
                return null;
            }
        }

        public bool PageObjSetMatrix(FSMatrix matrix)
        {
            return NativeMethods.FPDFPageObjSetMatrix(Handle, matrix);
        }

        /// <summary>
        /// Unlike PageObjSetMatrix, combines the arguments with the current matrix: e and f act on
        /// the translation, and a, b, c, d act on the 2x2 part. A group whose values are all zero
        /// is skipped, so SetMatrix(0, 0, 0, 0, 5, 0) only changes the translation. Returns false
        /// and changes nothing when the current matrix cannot be read.
        /// </summary>
        public bool SetMatrix(float a, float b, float c, float d, float e, float f)
        {
            FSMatrix curMatrix = new FSMatrix(0, 0, 0, 0, 0, 0);
            if (NativeMethods.FPDFPageObjGetMatrix(Handle, curMatrix))
            {
                // The result starts as a copy of the current matrix, so a skipped group keeps its
                // current values.
                FSMatrix m = new FSMatrix( curMatrix.A, curMatrix.B, curMatrix.C, curMatrix.D, curMatrix.E, curMatrix.F );

                if (e != 0 || f != 0)
                {
                    float[,] matTranslate = new[,]{
                        { 1, 0, 0 },
                        { 0, 1, 0 },
                        { e, f, 1 }};

                    // The row [E, F, 1] is multiplied by a translation matrix whose bottom row is
                    // e, f, 1. In a row-by-column product this gives [E + e, F + f, 1], so E = 10,
                    // F = 20, e = 5, f = -5 yields new E and F of 15 and 15.
                    var transResult =  MatrixExpansion.AsymmetricalMultiply(new[,]{ { curMatrix.E, curMatrix.F, 1} }, matTranslate);
                    m.E = transResult[0, 0];
                    m.F = transResult[0, 1];
                }

                if (a != 0 || b != 0 || c != 0 || d != 0)
                {
                    float[,] mat1 = new[,]{
                { a, b, 0},
                { c, d, 0},
                { 0, 0, 1} };

                    float[,] mat2 = new[,]{
                { curMatrix.A, curMatrix.B, 0 },
                { curMatrix.C, curMatrix.D, 0 },
                { 0, 0, 1 }};
                    // The current 2x2 part is on the left and the new one on the right. With
                    // current A = D = 2 and new a = d = 0.5 (all others 0), a row-by-column
                    // product gives A = D = 1. E and F are not multiplied by this part.
                    var transResult = MatrixExpansion.Multiply(mat2, mat1);
                    m.A = transResult[0, 0];
                    m.B = transResult[0, 1];
                    m.C = transResult[1, 0];
                    m.D = transResult[1, 1];
                }

                // The caller receives the native setter's result for the combined matrix.
                return PageObjSetMatrix(m);
            }

            return false;
        }

        public int PageObjCountMarks()
        {
            return NativeMethods.FPDFPageObjCountMarks(Handle);
        }

        public PdfPageobjectmark PageObjGetMark(int index)
        {
            // A negative index is cast to uint and wraps to a large value; the returned handle is
            // wrapped unchecked, so callers can test IsNull on the result.
            return PdfPageobjectmark.Load(NativeMethods.FPDFPageObjGetMark(Handle, (uint)index));
        }


        public PdfPageobjectmark PageObjAddMark(string name)
        {
            return PdfPageobjectmark.Load(NativeMethods.FPDFPageObjAddMark(Handle, name));
        }

        public bool PageObjRemoveMark(PdfPageobjectmark mark)
        {
            return NativeMethods.FPDFPageObjRemoveMark(Handle, mark.Handle);
        }

        public PdfPageObjType PageObjGetObjType()
        {
            return NativeMethods.FPDFPageObjGetType(Handle).ToEnum<PdfPageObjType>();
        }

        public byte[] ImageObjGetImageDataDecoded()
        {
            return NativeMethods.FPDFImageObjGetImageDataDecoded(Handle);
        }

        public byte[] ImageObjGetImageDataRaw()
        {
            return NativeMethods.FPDFImageObjGetImageDataRaw(Handle);
        }

        public PdfBitmap ImageObjGetBitmap()
        {
            return PdfBitmap.Load(NativeMethods.FPDFImageObjGetBitmap(Handle));
        }

        public string TextObjGetText(PdfTextpage text_page)
        {
            return NativeMethods.FPDFTextObjGetText(Handle, text_page.Handle);
        }

        public bool PageObjHasTransparency()
        {
            return NativeMethods.FPDFPageObjHasTransparency(Handle);
        }

        public bool PageObjMarkRemoveParam(PdfPageobjectmark mark,
                                           string key)
        {
            return NativeMethods.FPDFPageObjMarkRemoveParam(Handle, mark.Handle, key);
        }

        public bool ImageObjSetMatrix(double a,
                                      double b,
                                      double c,
                                      double d,
                                      double e,
                                      double f)
        {
            return NativeMethods.FPDFImageObjSetMatrix(Handle, a, b, c, d, e, f);
        }

        /// <summary> Loads the JPEG in input into this image object; the data is copied during the call. </summary>
        public bool ImageObjLoadJpegFileInline(Stream input)
        {
            // Registers the stream with StreamManager to obtain an id, which is sent to the native
            // loader together with the stream; no page array is passed (null, 0).
            var id = StreamManager.Register(input);
            try
            {
                return NativeMethods.FPDFImageObjLoadJpegFileInline(null, 0, Handle, input, id);
            }
            finally
            {
                // The finally block unregisters the id whether the load succeeds, fails or throws,
                // so StreamManager does not keep the stream after the call.
                StreamManager.Unregister(id);
            }
        }

        public int ImageObjGetImageFilterCount()
        {
            return NativeMethods.FPDFImageObjGetImageFilterCount(Handle);
        }

        public string ImageObjGetImageFilter(int index)
        {
            return NativeMethods.FPDFImageObjGetImageFilter(Handle, index);
        }

        public bool ImageObjGetImageMetadata(PdfPage page,
                                             FpdfImageObjMetaData metadata)
        {
            return NativeMethods.FPDFImageObjGetImageMetadata(Handle, page.Handle, metadata);
        }

        public FSSizeF ImageObjGetImagePixelSize()
        {
            // Width and height become an FSSizeF; a failed call throws PdfException instead of
            // returning an empty size.
            if ( NativeMethods.FPDFImageObjGetImagePixelSize(Handle, out var width, out var height) )
            {
                return new FSSizeF(width, height);
            }
            else
            {
                throw new PdfException(); 
            }
        }

        public FSRectF PageObjGetBounds()
        {
            // The native call fills left, bottom, right, top in that order, while FSRectF takes
            // left, top, right, bottom, so the values are reordered here; a failed call throws
            // PdfException.
            if (NativeMethods.FPDFPageObjGetBounds(Handle, out var left, out var bottom, out var right, out var top))
            {
                return new FSRectF(left, top, right, bottom);
            }
            else throw new PdfException(); 
        }

        public bool PageObjGetRotatedBounds(FSQuadPointsF quad_points)
        {
            // The caller supplies quad_points for the native call to fill; the bool reports
            // success.
            return NativeMethods.FPDFPageObjGetRotatedBounds(Handle, quad_points);
        }

        public void PageObjSetBlendMode(string blend_mode)
        {
            NativeMethods.FPDFPageObjSetBlendMode(Handle, blend_mode);
        }

        public bool PageObjSetStrokeColor(int R,
                                          int G,
                                          int B,
                                          int A)
        {
            return NativeMethods.FPDFPageObjSetStrokeColor(Handle, R, G, B, A);
        }

        public Color PageObjGetStrokeColor()
        {
            // Components come out as R, G, B, A and are passed to Color.FromArgb in A, R, G, B
            // order. FromArgb throws ArgumentException for any value outside 0 to 255, and a
            // failed native call throws PdfException.
            if (NativeMethods.FPDFPageObjGetStrokeColor(Handle, out var R, out var G, out var B, out var A))
            {
                return Color.FromArgb(A, R, G, B);
            }
            else throw new PdfException(); 
        }

        public bool PageObjSetStrokeWidth(float width)
        {
            return NativeMethods.FPDFPageObjSetStrokeWidth(Handle, width);
        }

        public float PageObjGetStrokeWidth()
        {
            // Because failure throws, a returned 0 is a real width and not an error value.
            if (NativeMethods.FPDFPageObjGetStrokeWidth(Handle, out var width)) return width;
            throw new PdfException(); 
        }

        public PdfLineJoin PageObjGetLineJoin()
        {
            return NativeMethods.FPDFPageObjGetLineJoin(Handle)
                .ToEnum<PdfLineJoin>();
        }

        public int PageObjSetLineJoin(PdfLineJoin line_join)
        {
            // Returns the native int result unchanged, unlike the bool setters in this class;
            // PageObjSetLineCap does the same.
            return NativeMethods.FPDFPageObjSetLineJoin(Handle, line_join.ToUint());
        }

        public PdfLineCap PageObjGetLineCap()
        {
            return NativeMethods.FPDFPageObjGetLineCap(Handle)
                .ToEnum<PdfLineCap>();
        }

        public int PageObjSetLineCap(PdfLineCap line_cap)
        {
            return NativeMethods.FPDFPageObjSetLineCap(Handle, line_cap.ToUint());
        }

        public bool PageObjSetFillColor(int R,
                                        int G,
                                        int B,
                                        int A)
        {
            return NativeMethods.FPDFPageObjSetFillColor(Handle, R, G, B, A);
        }

        public Color PageObjGetFillColor()
        {
            // Same component reordering and failure rules as PageObjGetStrokeColor.
            if (NativeMethods.FPDFPageObjGetFillColor(Handle, out var R, out var G, out var B, out var A))
            {
                return Color.FromArgb(A, R, G, B);
            }
            else throw new PdfException(); 
        }

        public float PageObjGetDashPhase()
        {
            if (NativeMethods.FPDFPageObjGetDashPhase(Handle, out var phase))
                return phase;
            else throw new PdfException(); 
        }

        public bool PageObjSetDashPhase(float phase)
        {
            return NativeMethods.FPDFPageObjSetDashPhase(Handle, phase);
        }

        public int PageObjGetDashCount()
        {
            return NativeMethods.FPDFPageObjGetDashCount(Handle);
        }

        public float[] PageObjGetDashArray()
        {
            // Reads the count first to size the buffer. Math.Max keeps a negative count from
            // sizing the array, and any count of 0 or less returns null without calling the native
            // getter. A count of 4 fills and returns a 4-element array, or null if the native call
            // fails.
            var count = PageObjGetDashCount();
            var array = new float[Math.Max(count, 0)];
            if (count > 0 && NativeMethods.FPDFPageObjGetDashArray(Handle, array, count))
            {
                return array;
            }
            else return null;
        }

        public bool PageObjSetDashArray(float[] dash_array,
                                        float phase)
        {
            // The element count sent is dash_array.Length, so a null array throws before reaching
            // the native call.
            return NativeMethods.FPDFPageObjSetDashArray(Handle, dash_array, dash_array.Length, phase);
        }

        public int PathCountSegments()
        {
            return NativeMethods.FPDFPathCountSegments(Handle);
        }

        public PdfPathsegment PathGetPathSegment(int index)
        {
            return PdfPathsegment.Load(NativeMethods.FPDFPathGetPathSegment(Handle, index));
        }

        public bool PathMoveTo(float x, float y)
        {
            return NativeMethods.FPDFPathMoveTo(Handle, x, y);
        }

        public bool PathLineTo(float x, float y)
        {
            return NativeMethods.FPDFPathLineTo(Handle, x, y);
        }

        public bool PathBezierTo(float x1,
                                 float y1,
                                 float x2,
                                 float y2,
                                 float x3,
                                 float y3)
        {
            return NativeMethods.FPDFPathBezierTo(Handle, x1, y1, x2, y2, x3, y3);
        }

        public bool PathClose()
        {
            return NativeMethods.FPDFPathClose(Handle);
        }

        public bool PathSetDrawMode(PdfFillMode fillmode,
                                    int stroke)
        {
            return NativeMethods.FPDFPathSetDrawMode(Handle, fillmode.ToUint(), stroke);
        }

        public bool PathGetDrawMode(out PdfFillMode fillmode,
                                    out int stroke)
        {
            uint fillmode_int;
            // On success the uint fill mode is mapped to PdfFillMode. On failure fillmode is set
            // to PdfFillMode.None, so the out parameter is always assigned, while stroke keeps
            // whatever the native call wrote.
            var result = NativeMethods.FPDFPathGetDrawMode(Handle, out fillmode_int, out stroke);
            if ( result )
            {
                fillmode = fillmode_int.ToEnum<PdfFillMode>();
                return true;
            }
            else
            {
                fillmode = PdfFillMode.None;
                return false;
            }
        }

        public float TextObjGetFontSize()
        {
            // Throws PdfException on failure instead of returning a default size.
            if (NativeMethods.FPDFTextObjGetFontSize(Handle, out var size)) return size;
            throw new PdfException(); 
        }

        public PdfFont TextObjGetFont()
        {
            return PdfFont.Load(NativeMethods.FPDFTextObjGetFont(Handle), false);
        }

        public int FormObjCountObjects()
        {
            // Gives the number of children; indices from 0 to this count minus one are the ones to
            // pass to FormObjGetObject.
            return NativeMethods.FPDFFormObjCountObjects(Handle);
        }

        public PdfPageobject FormObjGetObject(int index)
        {
            // A negative index wraps to a large unsigned value. The form object owns the child, so
            // the returned wrapper does not destroy it when disposed.
            return new PdfPageobject(NativeMethods.FPDFFormObjGetObject(Handle, (uint)index)) { _owned = false };
        }

        public void PageObjTransformClipPath(double a,
                                             double b,
                                             double c,
                                             double d,
                                             double e,
                                             double f)
        {
            NativeMethods.FPDFPageObjTransformClipPath(Handle, a, b, c, d, e, f);
        }

        public PdfClippath PageObjGetClipPath()
        {
            return PdfClippath.Load(NativeMethods.FPDFPageObjGetClipPath(Handle));
        }

        #endregion

        #region " Destruct "

        /// <summary>
        /// Perform managed and unmanaged object cleanup.
        /// </summary>
        /// <param name="disposing">
        /// Specify True to release both managed and un-managed resources or
        ///  False to realease un-managed resources only.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The native object is destroyed only on an explicit Dispose, never from a finalizer
            // pass, and never when a form object owns it.
            if (disposing && _owned)
            {
                NativeMethods.FPDFPageObjDestroy(Handle);
            }
            base.Dispose(true);
        }
        #endregion
    }
}
