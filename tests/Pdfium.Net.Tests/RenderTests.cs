/*
 * Renders a small synthetic document through each drawing entry point and checks the output by
 * counting dark pixels where the text should land and demanding pure white where the page is
 * empty. Every test builds its pages with MakeDocument and probes bitmaps with Dark and White, so
 * expected regions derive from the layout that helper fixes. The printing tests send real jobs to
 * the CUPS PDF queue, or capture a print preview, then reread or inspect the result the same way.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using Pdfium.Net.Native.Enums;
using Pdfium.Net.Wrapper;
using Xunit;

namespace Pdfium.Net.Tests
{
    public class RenderTests
    {
        // Pages of 200 by 100 points with "Hello" at 40 points, its baseline at (10, 30): at 72 dpi
        // the text covers about x 10..100, y 40..70 of the image, the right half stays white.
        private static PdfDocument MakeDocument(int pages, int width = 200, int height = 100)
        {
            var document = PdfDocument.CreateNew();
            // One font handle is loaded before the loop and shared by every page's text object.
            var font = document.TextLoadStandardFont("Helvetica");
            for (var i = 0; i < pages; i++)
            {
                var page = document.Pages.Add(width, height);
                var text = document.PageObjCreateTextObj(font, 40);
                text.TextSetText("Hello");
                // The matrix only translates, so the text origin sits at (10, 30) in page points
                // with y measured upwards, which is image y 70 at 72 dpi.
                text.PageObjTransform(1, 0, 0, 1, 10, 30);
                page.InsertObject(text);
                // GenerateContent writes the inserted object into the page content; the assert
                // stops here if that fails rather than letting later renders see a blank page.
                Assert.True(page.GenerateContent());
            }
            return document;
        }

        private static int Dark(Image image, Rectangle area)
        {
            // Only a Bitmap offers GetPixel; any other Image type fails this cast.
            var bitmap = (Bitmap)image;
            // Clipping to the bitmap lets a region reach past the edge: only its inside pixels
            // count. A pixel is dark when its brightness is below one half, so pale grey edge
            // pixels are not counted.
            area.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            var count = 0;
            for (var y = area.Top; y < area.Bottom; y++)
                for (var x = area.Left; x < area.Right; x++)
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f) count++;
            return count;
        }

        private static bool White(Image image, Rectangle area)
        {
            // Unlike Dark the area is not clipped, so callers must pass a region inside the image
            // or GetPixel throws.
            var bitmap = (Bitmap)image;
            for (var y = area.Top; y < area.Bottom; y++)
                for (var x = area.Left; x < area.Right; x++)
                    if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) return false;
            return true;
        }

        /// <summary>
        /// TextArea pads the text box x 10..100, y 40..70 by five pixels each way; EmptyArea is the
        /// right 80 points, x 120..200.
        /// </summary>
        private static readonly Rectangle TextArea = new Rectangle(5, 35, 100, 40);
        private static readonly Rectangle EmptyArea = new Rectangle(120, 0, 80, 100);

        [Fact]
        public void RenderOverloadsDrawDarkTextOnWhite()
        {
            using (var document = MakeDocument(1))
            using (var byDpi = document.Render(0, 96, 96, false))
            using (var bySize = document.Render(0, 400, 200, 144, 144, true))
            using (var byFlags = document.Render(0, 200, 100, 72, 72, PdfRenderFlags.Annotations))
            {
                // The dpi overload keeps the page's point size, 200 by 100, and only records 96 as
                // the image's resolution.
                Assert.Equal(new Size(200, 100), byDpi.Size);
                Assert.Equal(96, byDpi.HorizontalResolution);
                Assert.True(Dark(byDpi, TextArea) > 300);
                Assert.True(White(byDpi, EmptyArea));
                // Here the size overload scales by 400 / 200 = 2, so the probes double: TextArea
                // becomes (10, 70, 200, 80) and the threshold 300 × 4 = 1200.
                Assert.Equal(new Size(400, 200), bySize.Size);
                Assert.True(Dark(bySize, new Rectangle(10, 70, 200, 80)) > 1200);
                Assert.True(White(bySize, new Rectangle(240, 0, 160, 200)));
                // The page holds no annotations, so the Annotations flag leaves the output like
                // the plain render.
                Assert.True(Dark(byFlags, TextArea) > 300);
                Assert.True(White(byFlags, EmptyArea));
            }
        }

        [Fact]
        public void ClippedRenderShowsOnlyItsAreaAndRotationTurnsThePage()
        {
            using (var document = MakeDocument(1))
            using (var clipText = document.Render(0, 200, 100, 10, 40, 90, 30, 72, 72, PdfRotation.Rotate0, PdfRenderFlags.NONE))
            using (var clipEmpty = document.Render(0, 200, 100, 120, 0, 80, 100, 72, 72, PdfRotation.Rotate0, PdfRenderFlags.NONE))
            using (var turned = document.Render(0, 100, 200, 0, 0, 100, 200, 72, 72, PdfRotation.Rotate90, PdfRenderFlags.NONE))
            using (var upsideDown = document.Pages[0].Render(200, 100, 72, 72, PdfRotation.Rotate180, PdfRenderFlags.NONE))
            using (var quarter = document.Pages[0].Render(200, 100, 72, 72, PdfRotation.Rotate270, PdfRenderFlags.NONE))
            {
                // The clip rectangle (10, 40, 90, 30) is exactly the text box, and the output
                // takes the clip's size.
                Assert.Equal(new Size(90, 30), clipText.Size);
                Assert.True(Dark(clipText, new Rectangle(0, 0, 90, 30)) > 300);
                Assert.Equal(new Size(80, 100), clipEmpty.Size);
                Assert.True(White(clipEmpty, new Rectangle(0, 0, 80, 100)));
                // A quarter turn clockwise puts the text's top edge on the right, reading downwards.
                Assert.Equal(new Size(100, 200), turned.Size);
                // Rotate90 maps a pixel (x, y) to (100 − y, x): text at x 10..100, y 40..70 moves
                // to x 30..60, y 10..100, and the blank x 120..200 becomes y 120..200.
                Assert.True(Dark(turned, new Rectangle(25, 5, 40, 100)) > 300);
                Assert.True(White(turned, new Rectangle(0, 120, 100, 80)));
                // Rotate180 maps (x, y) to (200 − x, 100 − y): text at x 100..190, y 30..60, the
                // blank part at x 0..80.
                Assert.True(Dark(upsideDown, new Rectangle(95, 25, 100, 40)) > 300);
                Assert.True(White(upsideDown, new Rectangle(0, 0, 80, 100)));
                Assert.Equal(new Size(100, 200), quarter.Size);
                // Rotate270 maps (x, y) to (y, 200 − x): text at x 40..70, y 100..190, the blank
                // part at y 0..80.
                Assert.True(Dark(quarter, new Rectangle(35, 95, 40, 100)) > 300);
                Assert.True(White(quarter, new Rectangle(0, 0, 100, 80)));
            }
        }

        [Fact]
        public void RenderStreamHoldsAnImage()
        {
            using (var document = MakeDocument(1))
            using (var whole = document.RenderStream(0, 72, 72, false))
            using (var clipped = document.RenderStream(0, 200, 100, 10, 40, 90, 30, 72, 72, PdfRotation.Rotate0, PdfRenderFlags.NONE))
            using (var wholeImage = Image.FromStream(whole))
            using (var clippedImage = Image.FromStream(clipped))
            {
                Assert.Equal(new Size(200, 100), wholeImage.Size);
                Assert.True(Dark(wholeImage, TextArea) > 300);
                Assert.True(White(wholeImage, EmptyArea));
                Assert.Equal(new Size(90, 30), clippedImage.Size);
                Assert.True(Dark(clippedImage, new Rectangle(0, 0, 90, 30)) > 300);
            }
        }

        [Fact]
        public void RenderIntoGraphicsFillsOnlyTheBounds()
        {
            using (var document = MakeDocument(1))
            using (var target = new Bitmap(300, 300))
            using (var graphics = Graphics.FromImage(target))
            {
                // Red marks every pixel the render must leave alone.
                graphics.Clear(Color.Red);
                document.Render(0, graphics, 72, 72, new Rectangle(50, 100, 200, 100), PdfRotation.Rotate0, false);
                // The page lands at (50, 100) at 72 dpi, so TextArea shifts by that offset: (5,
                // 35) becomes (55, 135).
                Assert.True(Dark(target, new Rectangle(55, 135, 100, 40)) > 300);
                // x 170..245 is the page's empty right part, painted white over the red.
                Assert.True(White(target, new Rectangle(170, 105, 75, 90)));
                // (40, 150) lies left of the bounds and (150, 210) below them, so both keep the
                // red.
                Assert.Equal(Color.Red.ToArgb(), target.GetPixel(40, 150).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), target.GetPixel(150, 210).ToArgb());
            }
        }

        [Fact]
        public void FFLDrawDrawsTheFormFieldIntoABitmap()
        {
            // One text field over (20, 20)-(180, 80) of a 200 by 100 page, its appearance a black box.
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "render-form.pdf");
            using (var document = PdfDocument.Load(path))
            using (var bitmap = PdfBitmap.Create(200, 100, false))
            {
                var page = document.Pages[0];
                // The field box (20, 20)-(180, 80) shrunk by ten pixels a side, so all 140 × 40 =
                // 5600 of its pixels must be dark.
                var field = new Rectangle(30, 30, 140, 40);
                using (var plain = page.Render(200, 100, 72, 72, PdfRotation.Rotate0, PdfRenderFlags.NONE))
                {
                    // Without the Annotations flag the field is not drawn and the whole page stays
                    // white.
                    Assert.True(White(plain, new Rectangle(0, 0, 200, 100)));
                }
                // Filling first makes every pixel FFLDraw leaves untouched read as white.
                bitmap.FillRect(0, 0, 200, 100, Color.White);
                document.PdfForm.FFLDraw(bitmap, page, 0, 0, 200, 100, PdfRotation.Rotate0, PdfRenderFlags.NONE);
                using (var drawn = (Bitmap)bitmap.ToImage())
                using (var withFields = (Bitmap)document.Render(0, 200, 100, 72, 72, PdfRenderFlags.Annotations))
                {
                    Assert.Equal(field.Width * field.Height, Dark(drawn, field));
                    // The strip y 0..15 lies above the field.
                    Assert.True(White(drawn, new Rectangle(0, 0, 200, 15)));
                    // With Annotations the render draws the fields the same way, highlight included.
                    Assert.Equal(drawn.GetPixel(100, 50), withFields.GetPixel(100, 50));
                    Assert.True(White(withFields, new Rectangle(0, 0, 200, 15)));
                }
            }
        }

        [Fact]
        public void PrintingPutsEveryPageOnItsOwnSheet()
        {
            // The printer is the CUPS PDF queue; the job lands as a new PDF in ~/PDF. Mono does not
            // hand DocumentName to CUPS (every job is "Untitled"), so the new file is the job.
            // AllPages prints the 3 pages, SomePages 2 to 2 only the second, known by a black box
            // on its right fifth.
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
            using (var document = MakeDocument(3))
            {
                // The box covers x 160..200 of the 200 wide page and goes only onto the second
                // page.
                var box = PdfPageobject.CreateNewRect(160, 0, 40, 100);
                box.PathSetDrawMode(PdfFillMode.Alternate, 0);
                document.Pages[1].InsertObject(box);
                // The first pass prints all pages, the second only the second page.
                foreach (var some in new[] { false, true })
                {
                    // Files already present are remembered so the job's file is the one not among
                    // them.
                    var before = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
                    using (var print = document.CreatePrintDocument())
                    {
                        print.DocumentName = "render-test-" + Guid.NewGuid().ToString("N");
                        if (some)
                        {
                            print.PrinterSettings.PrintRange = PrintRange.SomePages;
                            // Page numbers count from 1, so 2 selects the second page, the one
                            // with the box.
                            print.PrinterSettings.FromPage = print.PrinterSettings.ToPage = 2;
                        }
                        print.Print();
                    }
                    PdfDocument result = null;
                    string printed = null;
                    // length starts at -1, so a newly found file never matches on its first poll
                    // and is read at the earliest on the second, one second in.
                    long length = -1;
                    var clock = Stopwatch.StartNew();
                    // After 30 seconds the loop gives up, result stays null and the assert below
                    // fails.
                    while (result == null && clock.Elapsed < TimeSpan.FromSeconds(30))
                    {
                        // The file is read once its length has stayed the same for half a second.
                        Thread.Sleep(500);
                        printed = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Except(before).FirstOrDefault() : null;
                        var now = printed == null ? -1 : new FileInfo(printed).Length;
                        // ReadAllBytes closes the file again, so it can be deleted below.
                        if (now > 0 && now == length) result = PdfDocument.Load(File.ReadAllBytes(printed));
                        length = now;
                    }
                    Assert.NotNull(result);
                    using (result)
                    {
                        Assert.Equal(some ? 1 : 3, result.PageCount);
                        for (var i = 0; i < result.PageCount; i++)
                        {
                            var size = result.Pages[i].PageSize;
                            // Each page renders at its own point size at 72 dpi, one pixel per
                            // point.
                            using (var image = result.Render(i, (int)size.Width, (int)size.Height, 72, 72, false))
                            {
                                // The page fills the sheet's width: "Hello" on its left half, on the
                                // right only page 2's box.
                                var w = image.Width;
                                Assert.True(Dark(image, new Rectangle(0, 0, w / 2, image.Height)) > 1000);
                                // The right quarter from x 3w/4 lies right of "Hello" and inside
                                // the box's right fifth, so it has dark pixels only on the box
                                // page: the single page of the SomePages job or index 1 of the
                                // full job.
                                Assert.Equal(some || i == 1, Dark(image, new Rectangle(w * 3 / 4, 0, w / 4, image.Height)) > 0);
                            }
                        }
                    }
                    // Deleting the job file leaves the folder as it was found.
                    File.Delete(printed);
                }
            }
        }

        /// <summary>
        /// CutMargin scales by 1169 / 200 = 5.845 so the page fills the sheet's height, and the
        /// baseline 30 points up is 170 down, 170 × 5.845 ≈ 994. ShrinkToMargin has bounds 827 −
        /// 400 = 427 by 1169 − 400 = 769 and scale min(427 / 100, 769 / 200) = 3.845.
        /// </summary>
        [Fact]
        public void PrintModesPlaceThePageOnTheSheet()
        {
            // A 100 by 200 point page on an A4 sheet of 827 by 1169 hundredths of an inch, drawn
            // into preview images at 1/100 inch a pixel.
            using (var document = MakeDocument(1, 100, 200))
            using (var cut = Preview(document.CreatePrintDocument(PdfPrintMode.CutMargin)))
            using (var shrunk = Preview(document.CreatePrintDocument(new PdfPrintSettings(PdfPrintMode.ShrinkToMargin, new Margins(200, 200, 200, 200)))))
            {
                // CutMargin: the page spans the sheet's height (scale 5.845), the text's foot at y 994.
                Assert.True(Dark(cut, new Rectangle(150, 900, 450, 90)) > 5000);
                // ShrinkToMargin: the page fits the 427 by 769 margin bounds (scale 3.845), text at y 742..854.
                Assert.True(Dark(shrunk, new Rectangle(250, 740, 350, 115)) > 5000);
                // Below y 870 lie only the rest of the white page and the bottom margin.
                Assert.Equal(0, Dark(shrunk, new Rectangle(0, 870, 827, 299)));
                // Left of x 250 lie the 200 margin and the page's blank left edge.
                Assert.Equal(0, Dark(shrunk, new Rectangle(0, 0, 250, 1169)));
            }
            // A 300 by 200 page, black all over: for it Mono keeps the sheet portrait but turns
            // MarginBounds, yet ShrinkToMargin fits it whole in the 627 wide margin area, y 376..793.
            using (var document = MakeDocument(1, 300, 200))
            {
                // The rectangle covers the whole page, so every drawn page pixel is dark.
                var black = PdfPageobject.CreateNewRect(0, 0, 300, 200);
                black.PathSetDrawMode(PdfFillMode.Alternate, 0);
                document.Pages[0].InsertObject(black);
                using (var wide = Preview(document.CreatePrintDocument(PdfPrintMode.ShrinkToMargin)))
                {
                    // The width sets the scale, 627 / 300 = 2.09, so 200 points become 418 pixels;
                    // the probe is inset two pixels on each side and every one of its 623 × 414
                    // pixels must be dark.
                    Assert.Equal(623 * 414, Dark(wide, new Rectangle(102, 378, 623, 414)));
                    // Strips 100 wide on each side, outside x 100..727, hold no dark pixel.
                    Assert.Equal(0, Dark(wide, new Rectangle(0, 0, 100, 1169)) + Dark(wide, new Rectangle(727, 0, 100, 1169)));
                }
            }
        }

        private static Image Preview(PrintDocument print)
        {
            // A PreviewPrintController captures each printed page as an image instead of sending
            // it to a printer.
            var controller = new PreviewPrintController();
            print.PrintController = controller;
            print.Print();
            var pages = controller.GetPreviewPageInfo();
            // The one-page document must give exactly one preview sheet.
            Assert.Single(pages);
            // The image goes to the caller, whose using disposes it.
            return pages[0].Image;
        }
    }
}
