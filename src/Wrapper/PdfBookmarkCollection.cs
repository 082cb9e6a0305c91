using System.Collections.ObjectModel;

namespace Pdfium.Net.Wrapper
{
    /// <summary> The bookmarks of one level of the outline, in document order. </summary>
    public class PdfBookmarkCollection : Collection<PdfBookmark>
    {
        private readonly PdfDocument _document;

        public PdfBookmarkCollection(PdfDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Adds first and its following siblings to bookmarks, each with its children loaded
        /// the same way.
        /// </summary>
        internal void LoadBookmarks(PdfBookmarkCollection bookmarks, PdfBookmark first)
        {
            for (var bookmark = first; !bookmark.IsNull; bookmark = _document.BookmarkGetNextSibling(bookmark))
            {
                bookmarks.Add(bookmark);
                var child = _document.BookmarkGetFirstChild(bookmark);
                if (!child.IsNull)
                {
                    bookmark.Children = new PdfBookmarkCollection(_document);
                    LoadBookmarks(bookmark.Children, child);
                }
            }
        }
    }
}
