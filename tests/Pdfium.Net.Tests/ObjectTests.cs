/*
 * Exercises creating, editing and reading page objects: fonts, text, paths, rectangles, images,
 * forms taken from other pages, and content marks. Most tests build objects in a new document,
 * call GenerateContent to write them into the page stream, then save and load the document again
 * through Reload. Assertions therefore check what reached the file, not only the in-memory
 * objects. Rendering at 72 DPI maps one PDF point to one pixel, so rendered pixels can be checked
 * at known coordinates.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Pdfium.Net.Native.Enums;
using Pdfium.Net.Native.Pdfium.Structs;
using Pdfium.Net.Wrapper;
using Xunit;

namespace Pdfium.Net.Tests
{
    public class ObjectTests
    {
        /// <summary>
        /// The font-based tests need this TrueType file to exist on the machine running them.
        /// </summary>
        private const string DejaVu = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
        private static readonly string ImagePdf = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "objects-image.pdf");

        /// <summary>
        /// Saving to memory and loading the bytes again gives a separate document that only holds
        /// what was written out.
        /// </summary>
        private static PdfDocument Reload(PdfDocument document)
        {
            var saved = new MemoryStream();
            document.Save(saved);
            return PdfDocument.Load(saved.ToArray());
        }

        private static void AddText(PdfDocument document, PdfFont font, string text)
        {
            // The new text object uses size 20 and is added to page 0, so the document needs at
            // least one page.
            var obj = document.PageObjCreateTextObj(font, 20);
            obj.TextSetText(text);
            document.Pages[0].InsertObject(obj);
        }

        /// <summary>
        /// Returns the matrix in A..F order so that whole matrices can be compared as arrays.
        /// </summary>
        private static float[] Values(FSMatrix m) => new[] { m.A, m.B, m.C, m.D, m.E, m.F };

        [Fact]
        public void LoadFontOnceReuseAndListFonts()
        {
            using (var document = PdfDocument.CreateNew())
            {
                document.Pages.Add(300, 200);
                // A missing file raises ArgumentException, and that failure leaves the document
                // free to load a font afterwards.
                Assert.Throws<ArgumentException>(() => document.LoadFont("/no/such/font.ttf"));
                document.LoadFont(DejaVu);
                // Loading a font a second time into the same document raises
                // InvalidOperationException.
                Assert.Throws<InvalidOperationException>(() => document.LoadFont(DejaVu));
                var helvetica = document.TextLoadStandardFont("Helvetica");
                // FontT is the font held by the document after LoadFont, so texts one and three
                // share it.
                AddText(document, document.FontT, "one");
                AddText(document, helvetica, "two");
                AddText(document, document.FontT, "three");
                Assert.True(document.Pages[0].GenerateContent());
                // The two distinct fonts are listed once each despite three text objects, and
                // names are sorted because the listing order is not fixed.
                Assert.Equal(new[] { "DejaVuSans", "Helvetica" }, document.GetFonts().Select(f => f.FontName).OrderBy(n => n));

                using (var again = Reload(document))
                {
                    again.LoadFont(DejaVu, PdfFontTypes.TrueType, true);
                    // In the reloaded document, which already holds this font, the loaded FontT is
                    // not flagged IsPdfium; in the fresh document below it is.
                    Assert.False(again.FontT.IsPdfium);
                    Assert.Equal("DejaVuSans", again.FontT.FontName);
                }
                using (var other = PdfDocument.CreateNew())
                {
                    other.LoadFont(DejaVu, PdfFontTypes.TrueType, true);
                    Assert.True(other.FontT.IsPdfium);
                    other.LoadFont(helvetica);
                    // Passing an existing font object makes FontT that very instance.
                    Assert.Same(helvetica, other.FontT);
                }
            }
        }

        [Fact]
        public void FontReadsAndGlyphPath()
        {
            using (var document = PdfDocument.CreateNew())
            {
                document.LoadFont(DejaVu);
                var font = document.FontT;
                Assert.Equal("DejaVuSans", font.FontName);
                // The embedded font data has the same byte length as the file on disk.
                Assert.Equal(new FileInfo(DejaVu).Length, font.FontData.Length);
                Assert.NotEqual(0, font.IsEmbedded);
                // Bit value 32 is the Nonsymbolic flag of a PDF font descriptor.
                Assert.Equal(32, font.Flags & 32);
                Assert.InRange(font.Weight, 300, 500);
                Assert.Equal(0, font.ItalicAngle);
                // Ascent and descent scale with the size argument, so at size 10 they fall within
                // a few units of the em.
                Assert.InRange(font.GetAscent(10), 7f, 10f);
                Assert.InRange(font.GetDescent(10), -3f, -1f);
                Assert.True(font.GetGlyphWidth('W', 10) > font.GetGlyphWidth('i', 10));
                // Different widths show that the Cyrillic character is not measured as the
                // question-mark glyph.
                Assert.NotEqual(font.GetGlyphWidth('?', 10), font.GetGlyphWidth('\u0416', 10));

                var path = font.GetGlyphPath('o', 10);
                var segments = Enumerable.Range(0, path.GlyphSegmentsCount()).Select(path.GetGlyphPathSegment).ToList();
                Assert.True(segments.Count > 4);
                // PDFium's segment types are 2 for a move, 0 for a line and 1 for a Bezier point,
                // so the outline starts with a move.
                Assert.Equal(2, segments[0].PathSegmentGetType());
                Assert.Contains(segments, g => g.PathSegmentGetType() == 1);
                // At size 10 every point of the glyph outline stays within roughly 0..7
                // horizontally and -1..7 vertically.
                Assert.All(segments.Select(g => g.PathSegmentGetPoint()), p => Assert.True(p.X >= 0 && p.X <= 7 && p.Y >= -1 && p.Y <= 7));
            }
        }

        [Fact]
        public void WaterMarkEveryPage()
        {
            using (var document = PdfDocument.CreateNew())
            {
                document.Pages.Add(300, 400);
                document.Pages.Add(300, 400);
                // An empty watermark text returns false before any font is needed.
                Assert.False(document.WaterMark("", 20, Color.Red));
                // Without a loaded font, a non-empty watermark throws.
                Assert.Throws<ArgumentException>(() => document.WaterMark("DRAFT", 20, Color.Red));
                document.LoadFont(DejaVu);
                Assert.True(document.WaterMark("DRAFT", 20, Color.Red));
                using (var again = Reload(document))
                {
                    for (var p = 0; p < 2; p++)
                    {
                        var page = again.Pages[p];
                        // After reload each page holds six objects, with the watermark text last
                        // at index 5.
                        Assert.Equal(6, page.CountObjects());
                        Assert.Equal("DRAFT", page.GetObject(5).TextObjGetText(page.PageText));
                        Assert.NotEmpty(again.Search("DRAFT", true, true, p).Items);
                    }
                    using (var image = (Bitmap)again.Render(0, 300, 400, 72, 72, PdfRenderFlags.NONE))
                    {
                        // Scans every pixel of the 300x400 render and counts strongly red ones.
                        // More than 100 of them shows that the watermark was drawn.
                        var red = Enumerable.Range(0, 300 * 400).Select(i => image.GetPixel(i % 300, i / 300)).Count(c => c.R > 200 && c.G < 100);
                        Assert.True(red > 100);
                    }
                }
            }
        }

        [Fact]
        public void CreatedObjectsReadBackWhatWasSet()
        {
            using (var document = PdfDocument.CreateNew())
            {
                var page = document.Pages.Add(200, 200);
                var text = document.PageObjCreateTextObj("Helvetica", 12);
                // The character codes are the raw bytes 'H' and 'i', read back below as "Hi" after
                // reload.
                Assert.True(text.TextSetCharcodes(new[] { (byte)'H', (byte)'i' }));
                text.TextObjSetTextRenderMode(PdfTextRenderMode.FillStroke);
                Assert.Equal(PdfTextRenderMode.FillStroke, text.TextObjGetTextRenderMode());
                Assert.Equal(12f, text.TextObjGetFontSize());
                Assert.Equal("Helvetica", text.TextObjGetFont().FontName);
                text.PageObjTransform(2, 0, 0, 2, 10, 20);
                // Starting from identity, PageObjTransform leaves exactly the given matrix.
                Assert.Equal(new[] { 2f, 0, 0, 2, 10, 20 }, Values(text.PageObjGetMatrix()));
                text.SetMatrix(3, 0, 0, 3, 5, -3);
                // SetMatrix here multiplies the scale and adds the offset: 2*3=6, 10+5=15,
                // 20+(-3)=17.
                Assert.Equal(new[] { 6f, 0, 0, 6, 15, 17 }, Values(text.PageObjGetMatrix()));
                text.PageObjSetMatrix(new FSMatrix(1, 0, 0, 1, 50, 60));
                // PageObjSetMatrix replaces the matrix outright rather than combining it.
                Assert.Equal(new[] { 1f, 0, 0, 1, 50, 60 }, Values(text.PageObjGetMatrix()));
                page.InsertObject(text);

                var path = PdfPageobject.CreateNewPath(10, 10);
                path.PathLineTo(100, 10);
                path.PathBezierTo(100, 50, 50, 100, 10, 100);
                path.PathClose();
                path.PathSetDrawMode(PdfFillMode.Winding, 1);
                Assert.True(path.PathGetDrawMode(out var fill, out var stroke) && fill == PdfFillMode.Winding && stroke == 1);
                path.PageObjSetStrokeColor(0, 128, 0, 255);
                path.PageObjSetFillColor(255, 0, 0, 128);
                path.PageObjSetStrokeWidth(3);
                Assert.Equal(3f, path.PageObjGetStrokeWidth());
                Assert.NotEqual(0, path.PageObjSetLineJoin(PdfLineJoin.Round));
                Assert.Equal(PdfLineJoin.Round, path.PageObjGetLineJoin());
                Assert.NotEqual(0, path.PageObjSetLineCap(PdfLineCap.ProjectingSquare));
                Assert.Equal(PdfLineCap.ProjectingSquare, path.PageObjGetLineCap());
                path.PageObjSetDashArray(new[] { 4f, 2f, 1f }, 1);
                Assert.Equal(new[] { 4f, 2f, 1f }, path.PageObjGetDashArray());
                path.PageObjSetDashPhase(2);
                Assert.Equal(2f, path.PageObjGetDashPhase());
                Assert.Equal(5, path.PathCountSegments());
                // The five segments are the move to (10,10), the line to (100,10) and three Bezier
                // points; PathClose adds no segment.
                Assert.Equal(new[] { 2, 0, 1, 1, 1 }, Enumerable.Range(0, 5).Select(i => path.PathGetPathSegment(i).PathSegmentGetType()));
                Assert.Equal(new PointF(100, 10), path.PathGetPathSegment(1).PathSegmentGetPoint());
                path.PageObjSetBlendMode("Multiply");
                // A Multiply blend mode alone makes the object count as having transparency.
                Assert.True(path.PageObjHasTransparency());
                page.InsertObject(path);

                // The arguments are x, y, width and height, so the bounds read back below are left
                // 20, bottom 30, right 60 and top 80.
                var rect = PdfPageobject.CreateNewRect(20, 30, 40, 50);
                rect.PathSetDrawMode(PdfFillMode.Alternate, 0);
                page.InsertObject(rect);

                var image = document.PageObjNewImageObj();
                Assert.Equal(PdfPageObjType.Image, image.PageObjGetObjType());
                // The matrix maps the unit square: (0,0) goes to (40,6), (1,0) to (40,36) and
                // (1,1) to (20,36), which are the first three corners checked below.
                image.ImageObjSetMatrix(0, 30, -20, 0, 40, 6);
                Assert.Equal(new[] { 0f, 30, -20, 0, 40, 6 }, Values(image.PageObjGetMatrix()));
                var quad = new FSQuadPointsF();
                Assert.True(image.PageObjGetRotatedBounds(quad));
                Assert.Equal(new[] { 40f, 6, 40, 36, 20, 36 }, new[] { quad.X1, quad.Y1, quad.X2, quad.Y2, quad.X3, quad.Y3 });
                // The image object is disposed without being inserted, so the reloaded page holds
                // only three objects.
                image.Dispose();
                Assert.True(page.GenerateContent());

                using (var again = Reload(document))
                {
                    var loaded = again.Pages[0];
                    Assert.Equal(3, loaded.CountObjects());
                    Assert.Equal("Hi", loaded.GetObject(0).TextObjGetText(loaded.PageText));
                    var kept = loaded.GetObject(1);
                    // After reload the fill keeps its alpha of 128 and the stroke its alpha of
                    // 255.
                    Assert.Equal(Color.FromArgb(128, 255, 0, 0), kept.PageObjGetFillColor());
                    Assert.Equal(Color.FromArgb(255, 0, 128, 0), kept.PageObjGetStrokeColor());
                    var bounds = loaded.GetObject(2).PageObjGetBounds();
                    Assert.Equal(new[] { 20f, 80, 60, 30 }, new[] { bounds.Left, bounds.Top, bounds.Right, bounds.Bottom });
                }
            }
        }

        [Fact]
        public void PagePlacedOnAnotherPageAsXObject()
        {
            using (var source = PdfDocument.CreateNew())
            using (var target = PdfDocument.CreateNew())
            {
                var from = source.Pages.Add(100, 50);
                // The source rectangle covers x 0..100 and y 30..50 of the 100x50 page.
                var rect = PdfPageobject.CreateNewRect(0, 30, 100, 20);
                rect.PageObjSetFillColor(255, 0, 0, 255);
                rect.PathSetDrawMode(PdfFillMode.Alternate, 0);
                from.InsertObject(rect);
                AddText(source, source.TextLoadStandardFont("Helvetica"), "Imported");
                Assert.True(from.GenerateContent());

                var page = target.Pages.Add(300, 300);
                // The XObject is disposed after the form is built from it; the form inserted into
                // the page is still saved and rendered.
                using (var xobject = target.NewXObjectFromPage(source, 0))
                {
                    var form = xobject.NewFormObjectFromXObject();
                    // Moving by (150,200) places the red band at x 150..250 and y 230..250. On the
                    // 300-high render that is rows 50..70, so (200,60) is red and (100,60) lies
                    // outside it.
                    form.PageObjTransform(1, 0, 0, 1, 150, 200);
                    page.InsertObject(form);
                }
                Assert.True(page.GenerateContent());

                using (var again = Reload(target))
                {
                    Assert.Equal(PdfPageObjType.Form, again.Pages[0].GetObject(0).PageObjGetObjType());
                    // The imported text is still found by search, so it travels inside the form.
                    Assert.Single(again.Search("Imported", true, true, 0).Items);
                    using (var image = (Bitmap)again.Render(0, 300, 300, 72, 72, PdfRenderFlags.NONE))
                    {
                        Assert.Equal(Color.Red.ToArgb(), image.GetPixel(200, 60).ToArgb());
                        Assert.Equal(Color.White.ToArgb(), image.GetPixel(100, 60).ToArgb());
                    }
                }
            }
        }

        [Fact]
        public void JpegLoadedIntoNewImageObject()
        {
            var jpeg = new MemoryStream();
            using (var bitmap = new Bitmap(8, 4))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.Red);
                    // The 8x4 bitmap is red on its left half and blue on its right half.
                    graphics.FillRectangle(Brushes.Blue, 4, 0, 4, 4);
                }
                bitmap.Save(jpeg, ImageFormat.Jpeg);
            }
            using (var document = PdfDocument.CreateNew())
            {
                var page = document.Pages.Add(100, 100);
                var image = document.PageObjNewImageObj();
                Assert.True(image.ImageObjLoadJpegFileInline(jpeg));
                // Scaling to 80x40 at (10,20) covers x 10..90 and y 20..60, which is render rows
                // 40..80. The pixels at x 25 and x 75 fall in the red and blue halves, and row 30
                // lies above the image.
                image.ImageObjSetMatrix(80, 0, 0, 40, 10, 20);
                page.InsertObject(image);
                Assert.True(page.GenerateContent());

                using (var again = Reload(document))
                {
                    var loaded = again.Pages[0].GetObject(0);
                    Assert.Equal("DCTDecode", loaded.ImageObjGetImageFilter(0));
                    var size = loaded.ImageObjGetImagePixelSize();
                    Assert.Equal(new[] { 8f, 4 }, new[] { size.Width, size.Height });
                    using (var render = (Bitmap)again.Render(0, 100, 100, 72, 72, PdfRenderFlags.NONE))
                    {
                        var left = render.GetPixel(25, 60);
                        var right = render.GetPixel(75, 60);
                        // Thresholds are used instead of exact colours because JPEG compression
                        // shifts pixel values.
                        Assert.True(left.R > 200 && left.B < 80 && right.B > 200 && right.R < 80);
                        Assert.Equal(Color.White.ToArgb(), render.GetPixel(50, 30).ToArgb());
                    }
                }
            }
        }

        [Fact]
        public void ObjectsReadFromPdf()
        {
            using (var document = PdfDocument.Load(ImagePdf))
            {
                var page = document.Pages[0];
                Assert.Equal(2, page.CountObjects());
                var image = page.GetObject(0);
                Assert.Equal(PdfPageObjType.Image, image.PageObjGetObjType());
                Assert.Equal(1, image.ImageObjGetImageFilterCount());
                Assert.Equal("ASCIIHexDecode", image.ImageObjGetImageFilter(0));
                // The 28 raw bytes are the hex-encoded stream, and decoding yields 12 bytes for
                // 2x2 pixels at 3 bytes each.
                Assert.Equal(28, image.ImageObjGetImageDataRaw().Length);
                Assert.Equal(new byte[] { 255, 0, 0, 0, 255, 0, 0, 0, 255, 255, 255, 255 }, image.ImageObjGetImageDataDecoded());
                var size = image.ImageObjGetImagePixelSize();
                Assert.Equal(4f, size.Width * size.Height);
                var metadata = new FpdfImageObjMetaData();
                Assert.True(image.ImageObjGetImageMetadata(page, metadata));
                Assert.Equal(new uint[] { 2, 2, 24 }, new[] { metadata.Width, metadata.Height, metadata.BitsPerPixel });
                // Two pixels drawn 40 points wide (the rendered width in RenderedObjectBitmaps)
                // give 2 / (40/72) = 3.6 DPI.
                Assert.Equal(3.6, metadata.HorizontalDpi, 3);
                using (var bitmap = image.ImageObjGetBitmap())
                using (var pixels = bitmap.ToImage())
                {
                    Assert.Equal(Color.Red.ToArgb(), pixels.GetPixel(0, 0).ToArgb());
                    // The decoded rows are red, green, then blue, white, so pixel (0,1) is blue.
                    Assert.Equal(Color.Blue.ToArgb(), pixels.GetPixel(0, 1).ToArgb());
                }

                var clip = image.PageObjGetClipPath();
                Assert.Equal(1, clip.ClipPathCountPaths());
                Assert.True(clip.ClipPathCountPathSegments(0) >= 4);
                Assert.Equal(2, clip.ClipPathGetPathSegment(0, 0).PathSegmentGetType());
                // The third point of the clip path is (30,100).
                Assert.Equal(new PointF(30, 100), clip.ClipPathGetPathSegment(0, 2).PathSegmentGetPoint());
                // A path index past the single clip path returns -1.
                Assert.Equal(-1, clip.ClipPathCountPathSegments(1));

                var form = page.GetObject(1);
                Assert.Equal(PdfPageObjType.Form, form.PageObjGetObjType());
                Assert.Equal(1, form.FormObjCountObjects());
                // The form owns its child: disposing the wrapper leaves the child in place.
                form.FormObjGetObject(0).Dispose();
                Assert.Equal(1, form.FormObjCountObjects());
                var child = form.FormObjGetObject(0);
                Assert.Equal(PdfPageObjType.Path, child.PageObjGetObjType());
                Assert.Equal(Color.Blue.ToArgb(), child.PageObjGetFillColor().ToArgb());
                // A negative index gives a null handle, not an exception.
                Assert.True(form.FormObjGetObject(-1).IsNull);
            }
        }

        [Fact]
        public void MarksAndParams()
        {
            using (var document = PdfDocument.CreateNew())
            {
                var page = document.Pages.Add(100, 100);
                var rect = PdfPageobject.CreateNewRect(10, 10, 20, 20);
                rect.PathSetDrawMode(PdfFillMode.Alternate, 0);
                var mark = rect.PageObjAddMark("Stamp");
                Assert.True(document.MarkSetIntParam(rect, mark, "n", 7));
                Assert.True(document.MarkSetStringParam(rect, mark, "s", "hello"));
                var blob = Marshal.StringToHGlobalAnsi("blob");
                // The ANSI bytes are freed right after the call, and after reload the parameter
                // still reads back as "blob".
                Assert.True(document.MarkSetBlobParam(rect, mark, "b", blob, 4));
                Marshal.FreeHGlobal(blob);
                rect.PageObjAddMark("Other");
                page.InsertObject(rect);
                Assert.True(page.GenerateContent());

                using (var again = Reload(document))
                {
                    var obj = again.Pages[0].GetObject(0);
                    Assert.Equal(2, obj.PageObjCountMarks());
                    var read = obj.PageObjGetMark(0);
                    Assert.Equal("Stamp", read.GetName());
                    Assert.Equal(3, read.ParamsCount());
                    // Keys are sorted because the order of parameters within a mark is not fixed.
                    Assert.Equal(new[] { "b", "n", "s" }, Enumerable.Range(0, 3).Select(read.GetParamKey).OrderBy(k => k));
                    // Type 2 is PDFium's number object type, matching the integer stored under
                    // "n".
                    Assert.Equal(2, read.GetParamValueType("n"));
                    Assert.Equal(7, read.GetParamIntValue("n"));
                    Assert.Equal("hello", read.GetParamStringValue("s"));
                    Assert.Equal("blob", read.GetParamBlobValue("b"));
                    // Asking for a string from a number parameter gives an empty string.
                    Assert.Equal("", read.GetParamStringValue("n"));
                    Assert.True(obj.PageObjGetMark(-1).IsNull);
                    // Removing the first mark leaves "Other" at index 0.
                    Assert.True(obj.PageObjRemoveMark(read));
                    Assert.Equal(1, obj.PageObjCountMarks());
                    Assert.Equal("Other", obj.PageObjGetMark(0).GetName());
                }
            }
        }

        [Fact]
        public void RenderedObjectBitmaps()
        {
            using (var document = PdfDocument.Load(ImagePdf))
            {
                var page = document.Pages[0];
                using (var bitmap = document.ImageObjGetRenderedBitmap(page, page.GetObject(0)))
                {
                    // The image object renders at its 40-point display width, not at its 2-pixel
                    // source size.
                    Assert.Equal(40, bitmap.Width);
                }
                var text = document.PageObjCreateTextObj("Helvetica", 20);
                text.TextSetText("Hi");
                page.InsertObject(text);
                // The scale argument 2 enlarges the 20-point text, and the height is checked as a
                // range because it depends on glyph metrics.
                using (var bitmap = document.TextObjGetRenderedBitmap(page, text, 2))
                {
                    Assert.False(bitmap.IsNull);
                    Assert.InRange(bitmap.Height, 20, 60);
                }
                // Passing an image object where a text object is expected returns a null bitmap
                // handle.
                Assert.True(document.TextObjGetRenderedBitmap(page, page.GetObject(0), 1).IsNull);
            }
        }
    }
}
