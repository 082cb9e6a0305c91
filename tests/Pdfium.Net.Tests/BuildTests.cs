/*
 * Builds a one-page document from scratch, places text on it, renders it to a bitmap, then saves
 * and reloads it. Creating, generating content, rendering, saving and loading are all checked in
 * one pass.
 */
using System.Drawing;
using System.IO;
using Pdfium.Net.Wrapper;
using Xunit;

namespace Pdfium.Net.Tests
{
    public class BuildTests
    {
        [Fact]
        public void LoadRenderSaveAndLoadAgain()
        {
            using (var document = PdfDocument.CreateNew())
            {
                document.Pages.Add(200, 100);
                var font = document.TextLoadStandardFont("Helvetica");
                var text = document.PageObjCreateTextObj(font, 40);
                text.TextSetText("Hello");
                // The matrix (1 0 0 1 10 30) keeps the text's size and angle and moves its origin
                // to x 10, y 30.
                text.PageObjTransform(1, 0, 0, 1, 10, 30);
                document.Pages[0].InsertObject(text);
                Assert.True(document.Pages[0].GenerateContent());

                Assert.Equal(1, document.PageCount);
                // At 72 by 72, one point is one pixel, so the 200-point page renders 200 pixels
                // wide.
                using (var image = (Bitmap)document.Render(0, 72, 72, false))
                {
                    Assert.Equal(200, image.Width);
                    Assert.Equal(255, image.GetPixel(190, 10).R);
                }

                var saved = new MemoryStream();
                document.Save(saved);
                using (var again = PdfDocument.Load(saved.ToArray()))
                {
                    Assert.Equal(1, again.PageCount);
                    Assert.Single(again.Search("Hello", true, true).Items);
                }
            }
        }
    }
}
