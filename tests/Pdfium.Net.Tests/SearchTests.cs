/*
 * Tests text search and hit-testing on a two-page document of three Helvetica lines. Build makes
 * the document in memory, and most tests save and reload it so search runs on the parsed file.
 * Matches are checked as a compact page, span and text string, or through their pages, texts and
 * spans; expected indices and positions follow from the glyph layout noted on Build.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Pdfium.Net.Wrapper;
using Xunit;

namespace Pdfium.Net.Tests
{
    public class SearchTests
    {
        // Page 0: "Hello world" (baseline y 60) and "hello Helloween" (y 20); page 1: "Hello!".
        // Helvetica 20 pt from x 10: "Hello " spans x 10 to 61.12, "world" 61.12 to 112.26.
        private static PdfDocument Build(out PdfPageobject first)
        {
            var document = PdfDocument.CreateNew();
            document.Pages.Add(200, 100);
            document.Pages.Add(200, 100);
            var font = document.TextLoadStandardFont("Helvetica");
            first = null;
            foreach (var (page, text, y) in new[] { (0, "Hello world", 60), (0, "hello Helloween", 20), (1, "Hello!", 60) })
            {
                var obj = document.PageObjCreateTextObj(font, 20);
                obj.TextSetText(text);
                obj.PageObjTransform(1, 0, 0, 1, 10, y);
                document.Pages[page].InsertObject(obj);
                // first keeps the first text object created, "Hello world", for the text-object
                // test.
                first = first ?? obj;
            }
            // Content is generated once per page, after all its objects are inserted.
            Assert.True(document.Pages[0].GenerateContent());
            Assert.True(document.Pages[1].GenerateContent());
            return document;
        }

        private static PdfDocument BuildAndReload()
        {
            using (var document = Build(out _))
            {
                // The document is saved into memory and loaded fresh from the bytes; the built one
                // is disposed on leaving the using.
                var saved = new MemoryStream();
                document.Save(saved);
                return PdfDocument.Load(saved.ToArray());
            }
        }

        private static string Describe(TextMatches matches)
        {
            // Each match prints as page, span page, start index, length and matched text, joined
            // by semicolons, so one string compare checks both order and positions.
            return string.Join(";", matches.Items.Select(m =>
                $"{m.Page}:{m.TextSpan.Page}:{m.TextSpan.Index}:{m.TextSpan.Count}:{m.Text}"));
        }

        [Fact]
        public void SearchFindsEveryMatchInPageOrder()
        {
            using (var document = BuildAndReload())
            {
                // Match case plus whole word drops "hello" and "Helloween", leaving the word
                // "Hello" at index 0 on each page.
                var all = document.Search("Hello", true, true);
                Assert.Equal(0, all.StartPage);
                Assert.Equal(1, all.EndPage);
                Assert.Equal("0:0:0:5:Hello;1:1:0:5:Hello", Describe(all));

                // Starting at page 1 skips page 0's match.
                Assert.Equal("1:1:0:5:Hello", Describe(document.Search("Hello", true, true, 1)));
                // With neither flag page 0 yields "Hello", "hello" and the "Hello" in "Helloween",
                // page 1 its "Hello", 4 in all in page order.
                var range = document.Search("hello", false, false, 0, 1);
                Assert.Equal(4, range.Items.Count);
                Assert.Equal(new[] { 0, 0, 0, 1 }, range.Items.Select(m => m.Page));
                Assert.Equal(new[] { "Hello", "hello", "Hello", "Hello" }, range.Items.Select(m => m.Text));
            }
        }

        [Fact]
        public void SearchFlagsAndDirection()
        {
            using (var document = BuildAndReload())
            {
                // matchCase drops "Hello", wholeWord drops "Helloween", both together keep one.
                Assert.Equal(3, document.Search("hello", false, false, 0).Items.Count);
                Assert.Equal(new[] { "hello" }, document.Search("hello", true, false, 0).Items.Select(m => m.Text));
                Assert.Equal(2, document.Search("hello", false, true, 0).Items.Count);
                Assert.Single(document.Search("hello", true, true, 0).Items);

                // Backwards: the same matches on each page, from the end of the page to its start.
                var forward = document.Search("hello", false, false, 0, 1, true).Items.Select(m => m.TextSpan).ToList();
                var backward = document.Search("hello", false, false, 0, 1, false).Items.Select(m => m.TextSpan).ToList();
                // Page 0's three spans come back reversed, while page 1's single span stays last,
                // so pages are still visited in ascending order.
                Assert.Equal(forward.Take(3).Reverse().Concat(forward.Skip(3)), backward);
            }
        }

        [Fact]
        public void EmptyOrNullTextGivesEmptyResultWithoutLoadingAPage()
        {
            using (var document = BuildAndReload())
            {
                // Pages 5 to 9 do not exist: loading any of them would throw.
                var none = document.Search(null, false, false, 5, 9);
                // Null text returns no items, with StartPage kept as given.
                Assert.Empty(none.Items);
                Assert.Equal(5, none.StartPage);
                Assert.Empty(document.Search("", true, true).Items);
            }
        }

        [Fact]
        public void PageTextAndTextObjectText()
        {
            using (var document = BuildAndReload())
            {
                var text = document.Pages[0].PageText;
                // GetText takes a start index and a count: (0, 11) is the whole first line, (6, 5)
                // the "world" after "Hello ".
                Assert.Equal("Hello world", text.GetText(0, 11));
                Assert.Equal("world", text.GetText(6, 5));
                Assert.Equal("Hello", document.Pages[1].PageText.GetText(0, 5));
            }
            using (var document = Build(out var first))
            {
                // The text object is read on the unsaved built document, through page 0's text
                // page.
                Assert.Equal("Hello world", first.TextObjGetText(document.Pages[0].PageText));
            }
        }

        [Fact]
        public void CharacterIndexAtPosition()
        {
            using (var document = BuildAndReload())
            {
                // Points are in page units with y up, so y 65 sits just above the baseline at 60:
                // x 15 hits the "H" starting at 10, x 68 the "w" starting at 61.12, index 6, and
                // (180, 90) is past all text, giving -1.
                Assert.Equal(0, document.GetCharacterIndexAtPosition(0, new PointF(15, 65), 1, 1));
                Assert.Equal(6, document.GetCharacterIndexAtPosition(0, new PointF(68, 65), 1, 1));
                Assert.Equal(-1, document.GetCharacterIndexAtPosition(0, new PointF(180, 90), 1, 1));
            }
        }

        [Fact]
        public void WordAtPosition()
        {
            using (var document = BuildAndReload())
            {
                // x 95 falls inside "world", 61.12 to 112.26, so the span starts at index 6 with
                // count 5.
                Assert.True(document.GetWordAtPosition(0, new PointF(95, 65), 1, 1, out var span));
                Assert.Equal(new PageTextSpan(0, 6, 5), span);
                Assert.True(document.GetWordAtPosition(0, new PointF(15, 65), 1, 1, out span));
                Assert.Equal(new PageTextSpan(0, 0, 5), span);
                // Page 1 holds "Hello!": the word runs from the page's first character to the "!".
                Assert.True(document.GetWordAtPosition(1, new PointF(30, 65), 1, 1, out span));
                Assert.Equal(new PageTextSpan(1, 0, 5), span);

                // No character, or a punctuation mark, at the point.
                Assert.False(document.GetWordAtPosition(0, new PointF(180, 90), 1, 1, out span));
                // A failed lookup leaves span at its default value.
                Assert.Equal(new PageTextSpan(), span);
                // On page 1 "Hello" ends at 10 + 45.56 = 55.56 and "!" runs to 61.12, so x 58 hits
                // character 5, the "!", where no word is found.
                Assert.Equal(5, document.GetCharacterIndexAtPosition(1, new PointF(58, 65), 1, 1));
                Assert.False(document.GetWordAtPosition(1, new PointF(58, 65), 1, 1, out span));
            }
        }
    }
}
