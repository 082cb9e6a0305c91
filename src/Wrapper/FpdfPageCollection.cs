using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pdfium.Net.Native.Pdfium;

namespace Pdfium.Net.Wrapper
{
    /// <summary>
    /// Class implementing a collection of fpdf pages
    /// </summary>
    public class FpdfPageCollection : IDisposable, IEnumerable<PdfPage>
    {
        private readonly PdfDocument _doc;
        /// <summary>
        /// This cache runs parallel to the document's pages: slot i holds the wrapper for page i,
        /// or null until loaded. Every insert and remove keeps it aligned with the document and
        /// renumbers the cached pages.
        /// </summary>
        private readonly List<PdfPage> _pages;

        internal FpdfPageCollection(PdfDocument doc)
        {
            _doc = doc;
            _pages = new List<PdfPage>();
            // Every slot starts null, and pages load lazily through the indexer.
            for (int i = 0; i < doc.PageCount; i++)
                _pages.Add(null);
        }

        /// <summary>
        /// Gets the number of pages that are in this document
        /// </summary>
        public int Count
        {
            // This reads the document, not the cache; the two agree only while page changes go
            // through this collection or the document's import methods.
            get { return _doc.PageCount; }
        }

        /// <summary>
        /// Gets the page at the specified zero based index
        /// </summary>
        /// <param name="index">Page index</param>
        /// <returns>Page at the specified zero based index</returns>
        public PdfPage this[int index]
        {
            get
            {
                // Only the upper bound is checked here; a negative index is rejected by the List
                // indexer with ArgumentOutOfRangeException.
                if (index >= _pages.Count)
                    throw new ArgumentOutOfRangeException("index");

                // A disposed wrapper is replaced by a fresh load, so a page disposed elsewhere is
                // reopened on its next access.
                if (_pages[index] == null || _pages[index].IsDisposed)
                    _pages[index] = _doc.LoadPage(index);

                return _pages[index];
            }
        }

        IEnumerator<PdfPage> IEnumerable<PdfPage>.GetEnumerator()
        {
            int index = 0;
            // Every yielded page gets loaded. The count is re-read at each step, so changes made
            // during iteration shift what comes next.
            while (index < _pages.Count)
                yield return this[index++];
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            int index = 0;
            while (index < _pages.Count)
                yield return this[index++];
        }

        /// <summary>
        /// Imports pages into this document from the given source document.
        /// </summary>
        /// <param name="index">The page index, zero based, at which the first new page will be inssterted</param>
        /// <param name="sourceDocument">The source document from where pages will be imported</param>
        /// <param name="srcPageIndices">Page numbers, zero based, that are to be imported. If none is provided, then all pages will be imported</param>
        /// <returns><c>true</c> is successfully imprted; else <c>false</c></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public bool Insert(int index, PdfDocument sourceDocument, params int[] srcPageIndices)
        {
            bool result = false;
            // An index equal to the current count appends at the end.
            if (index <= _pages.Count)
            {
                string pagesText = null;
                if (srcPageIndices != null && srcPageIndices.Length > 0)
                    pagesText = string.Join(",", srcPageIndices.Select(p => (p + 1).ToString(CultureInfo.InvariantCulture)));

                // A null page string asks the native import for every source page.
                result = NativeMethods.FPDFImportPages(_doc.Handle, sourceDocument.Handle, pagesText, index);
                if (result)
                {
                    // The number of placeholders must match what was imported: the given indices,
                    // or all source pages when none were given.
                    int importedCount = pagesText != null ? srcPageIndices.Length : sourceDocument.PageCount;
                    // Imported pages are not loaded here; they get null slots and load on first
                    // access.
                    _pages.InsertRange(index, Enumerable.Repeat<PdfPage>(null, importedCount));
                    // Cached pages at or after index have moved up, so their Index is rewritten to
                    // match their new slot.
                    for (int i = index; i < _pages.Count; i++)
                        if (_pages[i] != null)
                            _pages[i].Index = i;
                }
            }
            else
                throw new ArgumentOutOfRangeException("index");

            return result;
        }

        /// <summary>
        /// Gives count pages imported at index unloaded slots and renumbers the cached pages after
        /// them.
        /// </summary>
        internal void InsertSlots(int index, int count)
        {
            _pages.InsertRange(index, Enumerable.Repeat<PdfPage>(null, count));
            for (int i = index; i < _pages.Count; i++)
                if (_pages[i] != null)
                    _pages[i].Index = i;
        }

        /// <summary>
        /// Imports pages into this document from the given source document inserting in this document at the end.
        /// </summary>
        /// <param name="sourceDocument">The source document from where pages will be imported</param>
        /// <param name="srcPageIndices">Page numbers, zero based, that are to be imported. If none is provided, then all pages will be imported</param>
        /// <returns><c>true</c> is successfully imprted; else <c>false</c></returns>
        public bool Add(PdfDocument sourceDocument, params int[] srcPageIndices)
        {
            return Insert(Count, sourceDocument, srcPageIndices);
        }

        /// <summary>
        /// Creates a new page in the document with the given width and height and inserts it at the given index
        /// </summary>
        /// <param name="index">The page index, zero based, at which page is inserted</param>
        /// <param name="width">Width in points of the page to be created</param>
        /// <param name="height">Height in points of the page to be created</param>
        /// <returns>Returns a PdfPage object refrencing the newly created page</returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public PdfPage Insert(int index, double width, double height)
        {
            PdfPage newPage;
            if (index <= _pages.Count)
            {
                // Unlike imported pages, a new page is cached at once.
                newPage = _doc.CreateNewPage(index, width, height);
                _pages.Insert(index, newPage);
                for (int i = index; i < _pages.Count; i++)
                    if (_pages[i] != null)
                        _pages[i].Index = i;
            }
            else
                throw new ArgumentOutOfRangeException("index");

            return newPage;
        }

        /// <summary>
        /// Creates a new page in the document with the given width and height and inserts it at the end
        /// </summary>
        /// <param name="width">Width in points of the page to be created</param>
        /// <param name="height">Height in points of the page to be created</param>
        /// <returns>Returns a PdfPage object refrencing the newly created page</returns>
        public PdfPage Add(double width, double height)
        {
            return Insert(Count, width, height);
        }

        /// <summary>
        /// Removes the page at the specified index
        /// </summary>
        /// <param name="index">The zero based index of the page to be deleted</param>
        public void RemoveAt(int index)
        {
            if (index < _pages.Count)
            {
                // The cached page is disposed before the native deletion, while its handle still
                // refers to a page in the document.
                if (_pages[index] != null)
                    _pages[index].Dispose();

                _pages.RemoveAt(index);
                for (int i = index; i < _pages.Count; i++)
                    if (_pages[i] != null)
                        _pages[i].Index = i;
            }
            _doc.PageDelete(index);
        }

        /// <summary>
        /// Removes the page at the specified index
        /// </summary>
        /// <param name="page">The page to be removed</param>
        public void Remove(PdfPage page)
        {
            // This relies on page.Index being kept current by the renumbering loops.
            RemoveAt(page.Index);
        }

        /// <summary>
        /// Closes the pages in this collection, freeing the resources
        /// </summary>
        public void Clear()
        {
            Dispose();
        }

        /// <summary>
        /// Disposes-off the pages in this collection freeing up the management resources
        /// </summary>
        public void Dispose()
        {
            // Only loaded pages are disposed and null slots are skipped; the document itself is
            // not disposed, so every slot stays, unloaded, and loads again on its next access.
            for (int i = 0; i < _pages.Count; i++)
            {
                _pages[i]?.Dispose();
                _pages[i] = null;
            }
        }
    }
}
