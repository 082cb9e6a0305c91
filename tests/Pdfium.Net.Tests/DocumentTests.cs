/*
 * Checks the document wrapper end to end: loading by path, bytes, stream and password, saving and
 * copying, inserting and importing pages, merging, deleting, rotating, n-up and disposal. Most
 * tests build their input with Make, turn it into bytes with Bytes and reload those bytes, so each
 * check runs on a file that was written and read back. Widths reads sizes from the native document
 * by index, while Pages reads through cached page objects. Several tests compare both views to
 * prove that the cache and the native page order stay in step.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Pdfium.Net.Native;
using Pdfium.Net.Native.Enums;
using Pdfium.Net.Wrapper;
using Xunit;

namespace Pdfium.Net.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// The fixture opens with both its user and owner passwords. Loaded with no password or a
        /// wrong one, it comes back as a null document.
        /// </summary>
        private static readonly string Protected = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "doc-protected.pdf");

        // A document whose pages have the given widths (height 50), each page showing its own width as text.
        private static PdfDocument Make(params int[] widths)
        {
            var doc = PdfDocument.CreateNew();
            var font = doc.TextLoadStandardFont("Helvetica");
            foreach (var w in widths)
            {
                var page = doc.Pages.Add(w, 50);
                var text = doc.PageObjCreateTextObj(font, 12);
                text.TextSetText("W" + w);
                text.PageObjTransform(1, 0, 0, 1, 5, 20);
                page.InsertObject(text);
                // GenerateContent writes the inserted text object into the page's content; without
                // it the saved bytes would not carry the text that Search looks for.
                page.GenerateContent();
            }
            return doc;
        }

        private static byte[] Bytes(PdfDocument doc)
        {
            var stream = new MemoryStream();
            doc.Save(stream);
            return stream.ToArray();
        }

        private static int[] Widths(PdfDocument doc)
        {
            // Goes through the native index lookup rather than Pages and truncates each width to
            // int, so a 100.0-point page gives 100.
            return Enumerable.Range(0, doc.PageCount).Select(i => (int)doc.GetPageSizeByIndexF(i).Width).ToArray();
        }

        private static string TempFile(byte[] bytes)
        {
            // GetTempFileName creates an empty file and returns its name. The bytes overwrite that
            // file, and callers delete it when done.
            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, bytes);
            return path;
        }

        [Fact]
        public void LoadFromPathBytesStreamAndCreateNew()
        {
            byte[] bytes;
            using (var doc = Make(100, 200))
                bytes = Bytes(doc);
            var path = TempFile(bytes);
            using (var doc = PdfDocument.Load(path))
                Assert.Equal(new[] { 100, 200 }, Widths(doc));
            using (var doc = PdfDocument.Load(bytes))
                Assert.Equal(new[] { 100, 200 }, Widths(doc));
            // Appends 100 zero bytes. Passing bytes.Length as the length makes Load parse only the
            // real file, so the widths match the unpadded load.
            var padded = bytes.Concat(new byte[100]).ToArray();
            using (var doc = PdfDocument.Load(padded, bytes.Length))
                Assert.Equal(new[] { 100, 200 }, Widths(doc));
            using (var stream = new MemoryStream(bytes))
            using (var doc = PdfDocument.Load(stream))
            {
                Assert.Equal(2, doc.PageCount);
                // The search shows that page content was read from the stream, not just the page
                // count: W200 appears once.
                Assert.Equal(1, doc.Search("W200", true, true).Items.Count);
            }
            using (var doc = PdfDocument.CreateNew())
                Assert.Equal(0, doc.PageCount);
            File.Delete(path);
            // Once the file is deleted, loading that path is expected to throw
            // ArgumentNullException, the same type as for a null stream.
            Assert.Throws<ArgumentNullException>(() => PdfDocument.Load(path));
            Assert.Throws<ArgumentNullException>(() => PdfDocument.Load((Stream)null));
        }

        [Fact]
        public void PasswordOpensProtectedDocumentOnEveryPath()
        {
            // The user password opens the file through the path overload, the owner password
            // through the bytes overload, and the user password again through the stream overload.
            using (var doc = PdfDocument.Load(Protected, "user"))
                Assert.Equal(300, doc.GetPageSizeByIndex(0).Width);
            using (var doc = PdfDocument.Load(File.ReadAllBytes(Protected), password: "owner"))
                Assert.Equal(1, doc.Search("Secret", true, true).Items.Count);
            using (var stream = File.OpenRead(Protected))
            using (var doc = PdfDocument.Load(stream, "user"))
                Assert.Equal(1, doc.PageCount);
            // A wrong password does not throw. The document is null, reports zero pages, and must
            // still dispose in its using block.
            using (var doc = PdfDocument.Load(Protected, "wrong"))
            {
                Assert.True(doc.IsNull);
                Assert.Equal(0, doc.PageCount);
            }
            using (var doc = PdfDocument.Load(Protected))
                Assert.True(doc.IsNull);
        }

        [Fact]
        public void BytesStayValidWhileTheDocumentIsOpen()
        {
            // PDFium reads the buffer lazily, so it must not move or be collected after Load.
            var docs = Enumerable.Range(0, 20).Select(i =>
            {
                using (var source = Make(100 + i))
                    return PdfDocument.Load(Bytes(source));
            }).ToList();
            for (var i = 0; i < 5; i++)
            {
                // Forced collections plus 4000 fresh arrays of 1 to 900 bytes of 0xFF would refill
                // or move freed memory, so a buffer that was not kept alive would show up as
                // failed searches below.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                var junk = Enumerable.Range(0, 4000).Select(n => Enumerable.Repeat((byte)0xFF, n % 900 + 1).ToArray()).ToList();
            }
            for (var i = 0; i < docs.Count; i++)
            {
                // Each document must still find its own label. The documents are disposed here
                // because nothing else closes them.
                Assert.Equal(1, docs[i].Search("W" + (100 + i), true, true).Items.Count);
                docs[i].Dispose();
            }
        }

        [Fact]
        public void SaveToPathStreamAndCopyWithVersion()
        {
            using (var doc = Make(100, 200, 300))
            {
                var path = Path.GetTempFileName();
                // Saving to a path and reloading checks both the page order and the text of the
                // last page.
                doc.Save(path);
                using (var again = PdfDocument.Load(path))
                {
                    Assert.Equal(new[] { 100, 200, 300 }, Widths(again));
                    Assert.Equal(1, again.Search("W300", true, true).Items.Count);
                }
                File.Delete(path);

                using (var again = PdfDocument.Load(Bytes(doc)))
                    Assert.Equal(new[] { 100, 200, 300 }, Widths(again));

                var copy = new MemoryStream();
                // Version 17 makes the copy start with %PDF-1.7, which is read back from its first
                // 8 ASCII bytes. No_Incremental asks for a full rewrite.
                Assert.True(doc.SaveAsCopy(copy, PdfSaveFlags.No_Incremental, 17));
                Assert.StartsWith("%PDF-1.7", Encoding.ASCII.GetString(copy.ToArray(), 0, 8));
                using (var again = PdfDocument.Load(copy.ToArray()))
                    Assert.Equal(new[] { 100, 200, 300 }, Widths(again));
                Assert.Throws<ArgumentNullException>(() => doc.Save((Stream)null));
            }
        }

        [Fact]
        public void PagesAddInsertIndexAndSizes()
        {
            using (var doc = PdfDocument.CreateNew())
            {
                // Trace: Add gives [100], Insert(0) gives [200, 100] and Insert(1) gives [200,
                // 300, 100]. The page object made first therefore ends at index 2, and its cached
                // Index must follow.
                var last = doc.Pages.Add(100, 50);
                var first = doc.Pages.Insert(0, 200, 60);
                var middle = doc.Pages.Insert(1, 300, 70);
                Assert.Equal(new[] { 0, 1, 2 }, new[] { first.Index, middle.Index, last.Index });
                Assert.Same(last, doc.Pages[2]);
                Assert.Equal(new[] { 200, 300, 100 }, doc.Pages.Select(p => (int)p.Width).ToArray());
                Assert.Equal(3, doc.Pages.Count);
                var size = doc.GetPageSizeByIndex(2);
                Assert.Equal(100, size.Width);
                Assert.Equal(50, size.Height);
                Assert.Equal(70, doc.GetPageSizeByIndexF(1).Height);

                // With three pages, index 3 is out of range. The F lookup returns null, the plain
                // lookup throws PdfException and the indexer throws ArgumentOutOfRangeException.
                // Insert accepts 0 to 3, so 4 is refused.
                Assert.Null(doc.GetPageSizeByIndexF(3));
                Assert.Throws<PdfException>(() => doc.GetPageSizeByIndex(3));
                Assert.Throws<ArgumentOutOfRangeException>(() => doc.Pages[3]);
                Assert.Throws<ArgumentOutOfRangeException>(() => doc.Pages.Insert(4, 10, 10));

                // A page disposed by the caller is loaded again on its next access.
                middle.Dispose();
                Assert.Equal(300, doc.Pages[1].Width);
                // NotSame proves that a fresh wrapper replaced the disposed one rather than the
                // old object being handed back.
                Assert.NotSame(middle, doc.Pages[1]);

                // Clear closes the loaded pages but keeps the document's pages reachable.
                doc.Pages.Clear();
                Assert.True(last.IsDisposed);
                Assert.Equal(100, doc.Pages[2].Width);
                // After Clear the document still holds three pages, so the next added page gets
                // index 3.
                Assert.Equal(3, doc.Pages.Add(40, 40).Index);
            }
        }

        [Fact]
        public void ImportPagesKeepsCachedIndexInStep()
        {
            using (var src = Make(300, 400, 500))
            using (var doc = Make(100, 200))
            {
                // p1 is the width-200 page at index 1, so every insert ahead of it must shift its
                // cached Index.
                var p1 = doc.Pages[1];
                // The result shows source pages 2 and 0 (widths 500 and 300) inserted in that
                // order at position 1. This pushes p1 from 1 to 3.
                Assert.True(doc.Pages.Insert(1, src, 2, 0));
                Assert.Equal(new[] { 100, 500, 300, 200 }, Widths(doc));
                Assert.Same(p1, doc.Pages[3]);
                Assert.Equal(3, p1.Index);

                // Add with only a source appends all three of its pages, giving seven. Insert at 8
                // is past the end of those seven.
                Assert.True(doc.Pages.Add(src));
                Assert.Equal(new[] { 100, 500, 300, 200, 300, 400, 500 }, Widths(doc));
                Assert.Equal(7, doc.Pages.Count());
                Assert.Throws<ArgumentOutOfRangeException>(() => doc.Pages.Insert(8, src));

                // With no position given, the single page lands at the front. The range 2-3 counts
                // from one, so the source pages of width 400 and 500 go to the end. p1 moves from
                // 3 to 4 because one page went in ahead of it.
                Assert.True(doc.ImportPagesByIndex(src, new[] { 1 }));
                Assert.True(doc.ImportPages(src, "2-3", doc.PageCount));
                Assert.Equal(new[] { 400, 100, 500, 300, 200, 300, 400, 500, 400, 500 }, Widths(doc));
                Assert.Same(p1, doc.Pages[4]);
                Assert.Equal(4, p1.Index);
                // Both page views agree after the three imports, and the page moved to the front
                // is found when searching page 0 alone.
                Assert.Equal(new[] { 400, 100, 500, 300, 200, 300, 400, 500, 400, 500 }, doc.Pages.Select(p => (int)p.Width).ToArray());
                Assert.Equal(1, doc.Search("W400", true, true, 0, 0).Items.Count);
            }
        }

        [Fact]
        public void MergePageAppendsEveryPageOfEachFile()
        {
            // Each source is disposed inside Select once it is written to a temp file. ToArray
            // runs the selection at once, so all three files exist before merging.
            var files = new[] { Make(100), Make(200, 300), Make(400) }.Select(d => { using (d) return TempFile(Bytes(d)); }).ToArray();
            using (var merged = PdfDocument.MergePage(files))
            {
                // Files merge in argument order with every page of each, so the widths read 100,
                // then 200 and 300, then 400.
                Assert.Equal(new[] { 100, 200, 300, 400 }, Widths(merged));
                Assert.Equal(new[] { 100, 200, 300, 400 }, merged.Pages.Select(p => (int)p.Width).ToArray());
            }
            using (var single = PdfDocument.MergePage(files[1]))
                Assert.Equal(2, single.PageCount);
            // Merging no files is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => PdfDocument.MergePage());
            foreach (var f in files)
                File.Delete(f);
        }

        [Fact]
        public void DeleteAndRotateSurviveSaveAndReload()
        {
            using (var doc = Make(100, 200, 300, 400, 500))
            {
                // Trace on [100, 200, 300, 400, 500]: deleting index 0 moves p300 to 1.
                // RemoveAt(1) removes p300 itself and disposes it, moving p500 from 3 to 2.
                // Remove(p500) then leaves [200, 400].
                var p300 = doc.Pages[2];
                var p500 = doc.Pages[4];
                doc.DeletePage(0);
                Assert.Equal(1, p300.Index);
                doc.Pages.RemoveAt(1);
                Assert.True(p300.IsDisposed);
                Assert.Equal(2, p500.Index);
                doc.Pages.Remove(p500);
                Assert.Equal(new[] { 200, 400 }, Widths(doc));

                // The rotation is stored in the page and must come back after the save, while page
                // 0 stays unrotated.
                doc.RotatePage(1, PdfRotation.Rotate90);
                Assert.Equal(PdfRotation.Rotate90, doc.Pages[1].Rotation);
                using (var again = PdfDocument.Load(Bytes(doc)))
                {
                    Assert.Equal(PdfRotation.Rotate0, again.Pages[0].Rotation);
                    Assert.Equal(PdfRotation.Rotate90, again.Pages[1].Rotation);
                    // Width and height read the rotated page.
                    Assert.Equal(new[] { 200, 50 }, again.Pages.Select(p => (int)p.Width).ToArray());
                    // The second page is 400 by 50. Turned 90 degrees, it reads 50 wide and 400
                    // high, and its text is still found when searching that page alone.
                    Assert.Equal(400, again.Pages[1].Height);
                    Assert.Equal(1, again.Search("W400", true, true, 1, 1).Items.Count);
                }
            }
        }

        [Fact]
        public void NUpXObjectAndViewerPreferences()
        {
            using (var stream = new MemoryStream())
            {
                using (var source = Make(100, 100, 100))
                    source.Save(stream);
                // The document is loaded from the stream and disposed by hand before the stream's
                // using block ends, so the stream outlives it.
                var doc = PdfDocument.Load(stream);
                var old = doc.Pages[0];
                var oldForm = doc.PdfForm;
                // ImportNPagesToOne returns the same object but swaps its content. Three source
                // pages at 2 by 1 per sheet give 2 sheets of 400 by 200. The old page and form
                // wrappers are disposed and a new form is set up.
                Assert.Same(doc, doc.ImportNPagesToOne(400, 200, 2, 1));
                Assert.True(old.IsDisposed);
                Assert.True(oldForm.IsDisposed);
                Assert.False(doc.PdfForm.IsNull);
                Assert.Equal(2, doc.PageCount);
                Assert.Equal(new[] { 400, 400 }, doc.Pages.Select(p => (int)p.Width).ToArray());
                Assert.Equal(200, doc.Pages[1].Height);
                // Sheet 0 holds the first two source pages, each labelled W100, so searching it
                // finds two hits.
                Assert.Equal(2, doc.Search("W100", true, true, 0, 0).Items.Count);
                doc.Dispose();
            }

            using (var src = Make(250))
            using (var doc = Make(100))
            using (var xobject = doc.NewXObjectFromPage(src, 0))
            {
                Assert.False(xobject.IsNull);
                // Page index 5 does not exist in the one-page source, so the call yields a null
                // XObject rather than an exception.
                Assert.True(doc.NewXObjectFromPage(src, 5).IsNull);
            }

            using (var prefs = PdfDocument.Load(Protected, "user"))
            using (var doc = PdfDocument.CreateNew())
            {
                // The receiver takes the argument's preferences. Copying from the new, empty
                // document fails and leaves the default of one copy; copying from the fixture
                // succeeds and brings its three copies.
                Assert.False(prefs.CopyViewerPreferences(doc));
                Assert.Equal(1, doc.VIEWERREFGetNumCopies());
                Assert.True(doc.CopyViewerPreferences(prefs));
                Assert.Equal(3, doc.VIEWERREFGetNumCopies());
            }
        }

        [Fact]
        public void DisposeReleasesPagesBookmarksFormAndDocument()
        {
            byte[] bytes;
            using (var doc = Make(100, 200))
                bytes = Bytes(doc);
            var stream = new MemoryStream(bytes);
            // The stream stays open past the Dispose below so that it can be loaded a second time.
            var loaded = PdfDocument.Load(stream);
            var page = loaded.Pages[1];
            Assert.Empty(loaded.Bookmarks);
            Assert.NotNull(loaded.PdfForm);
            // Dispose closes the loaded page, sets the form to null and marks the document
            // disposed. Calling it a second time must not throw.
            loaded.Dispose();
            Assert.True(page.IsDisposed);
            Assert.True(loaded.IsDisposed);
            Assert.Null(loaded.PdfForm);
            loaded.Dispose();

            // The stream is free for another load once the first document is gone.
            using (var again = PdfDocument.Load(stream))
                Assert.Equal(1, again.Search("W200", true, true).Items.Count);
        }
    }
}
