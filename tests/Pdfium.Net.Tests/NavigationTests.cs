/*
 * Checks navigation reads against a fixed three-page fixture: the outline tree, named
 * destinations, link annotations and URLs found in page text. Each test opens its own copy of the
 * file, resolves handles to page indices through DestGetDestPageIndex, and also probes indices and
 * names that do not exist.
 */
using System;
using System.IO;
using System.Linq;
using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium.Structs;
using Pdfium.Net.Wrapper;
using Xunit;

namespace Pdfium.Net.Tests
{
    public class NavigationTests
    {
        // Three pages. Outline: Chapter 1 (p0) > Section 1.1 (p1) > Detail 1.1.1 (p2); Chapter 2
        // (named dest Chapter2, p2). Named dests Chapter1 (p0), Chapter2 (p2). Page 0 holds the
        // text "see https://example.com/docs for more" and three links: /Dest p2, /URI, /GoTo p1
        // with two quads.
        private static PdfDocument Open()
        {
            // The fixture is resolved against the test output directory, so the Data folder must
            // be copied next to the test assembly.
            return PdfDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "links-navigation.pdf"));
        }

        [Fact]
        public void BookmarksGiveTheOutlineTreeAndLeadToPages()
        {
            var document = Open();
            var bookmarks = document.Bookmarks;
            // The Bookmarks property is built once and cached, so reading it again returns the
            // same list instance.
            Assert.Same(bookmarks, document.Bookmarks);
            Assert.Equal(new[] { "Chapter 1", "Chapter 2" }, bookmarks.Select(b => b.Title));
            var section = Assert.Single(bookmarks[0].Children);
            Assert.Equal("Section 1.1", section.Title);
            Assert.Equal("Detail 1.1.1", Assert.Single(section.Children).Title);
            // A bookmark without children reports null Children rather than an empty list.
            Assert.Null(bookmarks[1].Children);

            // BookmarkFind matches by title, and the destination it leads to resolves to page
            // index 1.
            Assert.Equal(1, document.DestGetDestPageIndex(document.BookmarkGetDest(document.BookmarkFind("Section 1.1"))));
            // An unknown title gives a handle whose IsNull is true, not a null reference.
            Assert.True(document.BookmarkFind("No such title").IsNull);
            // A null parent asks for the first top-level bookmark, which is Chapter 1.
            var first = document.BookmarkGetFirstChild(null);
            // The first child of Chapter 1 is Section 1.1, and its first child is Detail 1.1.1.
            Assert.Equal("Detail 1.1.1", document.BookmarkGetFirstChild(document.BookmarkGetFirstChild(first)).Title);
            var second = document.BookmarkGetNextSibling(first);
            // Chapter 2 names its destination; the name resolves through the /Names tree.
            Assert.Equal(2, document.DestGetDestPageIndex(document.BookmarkGetDest(second)));
            // Chapter 2 is the last top-level entry, so its next sibling is a null handle.
            Assert.True(document.BookmarkGetNextSibling(second).IsNull);

            // Disposing the document disposes bookmark wrappers taken from it and clears the
            // cached list that was read earlier.
            document.Dispose();
            Assert.True(section.IsDisposed);
            Assert.Empty(bookmarks);
            // A new document with no outline yields an empty bookmark list.
            using (var empty = PdfDocument.CreateNew())
            {
                Assert.Empty(empty.Bookmarks);
            }
        }

        [Fact]
        public void NamedDestinationsGiveNamesAndPages()
        {
            using (var document = Open())
            {
                Assert.Equal(2, document.CountNamedDests());
                Assert.Equal(2, document.DestGetDestPageIndex(document.GetNamedDestByName("Chapter2")));
                // Named destinations are indexed in the order Chapter1 then Chapter2, and the out
                // parameter receives each name.
                Assert.Equal(0, document.DestGetDestPageIndex(document.GetNamedDest(0, out var name)));
                Assert.Equal("Chapter1", name);
                Assert.Equal(2, document.DestGetDestPageIndex(document.GetNamedDest(1, out name)));
                Assert.Equal("Chapter2", name);

                Assert.True(document.GetNamedDestByName("Missing").IsNull);
                // Index 2 is one past the count of 2, so it returns a null handle and an empty
                // name.
                Assert.True(document.GetNamedDest(2, out name).IsNull);
                Assert.Equal("", name);
            }
        }

        [Fact]
        public void LinkAnnotationsGiveDestinationsActionsAndAreas()
        {
            using (var document = Open())
            {
                var links = document.Pages[0].GetLinks();
                Assert.Equal(3, links.Count);

                var internalLink = links[0];
                Assert.Equal(2, document.DestGetDestPageIndex(document.LinkGetDest(internalLink)));
                Assert.True(internalLink.GetAction().IsNull);
                var rect = new FSRectF();
                Assert.True(internalLink.GetAnnotRect(rect));
                // GetAnnotRect fills the rectangle in PDF space, where Top is greater than Bottom:
                // here 40 above 10.
                Assert.Equal(new[] { 10f, 40f, 60f, 10f }, new[] { rect.Left, rect.Top, rect.Right, rect.Bottom });
                // A link without quad points reports a count of zero.
                Assert.Equal(0, internalLink.QuadPointsCount());

                var uri = links[1].GetAction();
                Assert.Equal("https://example.org/uri", document.ActionGetURIPath(uri));
                // The URI link has no direct destination, and a URI action has no destination
                // either.
                Assert.True(document.LinkGetDest(links[1]).IsNull);
                Assert.True(document.ActionGetDest(uri).IsNull);

                var goTo = links[2].GetAction();
                Assert.Equal(1, document.DestGetDestPageIndex(document.ActionGetDest(goTo)));
                // A GoTo action has no URI, so the URI path comes back as an empty string.
                Assert.Equal("", document.ActionGetURIPath(goTo));
                Assert.Equal(2, links[2].QuadPointsCount());
                var quad = new FSQuadPointsF();
                // Quad indices start at 0, so index 1 is the second of the two quads.
                Assert.True(links[2].GetQuadPoints(1, quad));
                Assert.Equal(new[] { 180f, 40f, 230f, 40f, 180f, 10f, 230f, 10f },
                    new[] { quad.X1, quad.Y1, quad.X2, quad.Y2, quad.X3, quad.Y3, quad.X4, quad.Y4 });
                // Index 2 is past the two quads, so the call reports false.
                Assert.False(links[2].GetQuadPoints(2, quad));

                Assert.Empty(document.Pages[1].GetLinks());
            }
        }

        [Fact]
        public void WebLinksFindUrlsInPageText()
        {
            using (var document = Open())
            {
                var page = document.Pages[0];
                using (var webLinks = page.LoadWebLinks())
                {
                    Assert.Equal(1, webLinks.WebLinksCount());
                    Assert.Equal("https://example.com/docs", webLinks.GetURL(0));
                    // Start and count are character indices into the page text, so GetText over
                    // that range returns the URL itself.
                    Assert.True(webLinks.GetTextRange(0, out var start, out var count));
                    Assert.Equal("https://example.com/docs", page.PageText.GetText(start, count));

                    Assert.Equal(1, webLinks.CountRects(0));
                    var rect = webLinks.GetRect(0, 0);
                    // Ranges are used because the rectangle comes from glyph positions, which
                    // depend on font metrics.
                    Assert.InRange(rect.Left, 25f, 40f);
                    Assert.InRange(rect.Right, 140f, 180f);
                    Assert.True(rect.Top > rect.Bottom && rect.Bottom > 140f && rect.Top < 165f);

                    // Link index 1 is past the single link found, so the URL is empty, there are
                    // no rectangles and there is no text range.
                    Assert.Equal("", webLinks.GetURL(1));
                    Assert.Equal(0, webLinks.CountRects(1));
                    Assert.False(webLinks.GetTextRange(1, out _, out _));
                    // Rectangle index 1 is out of range for a link with one rectangle, and unlike
                    // the other lookups this one throws.
                    Assert.Throws<PdfException>(() => webLinks.GetRect(0, 1));
                }
                using (var none = document.Pages[1].LoadWebLinks())
                {
                    Assert.Equal(0, none.WebLinksCount());
                }
            }
        }
    }
}
