using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using Pdfium.Net.Native;
using Pdfium.Net.Native.Enums;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Structs;
using Pdfium.Net.Extension;

namespace Pdfium.Net.Wrapper
{
    /// <summary>
    /// Represents the PDFium defined FPDF_DOCUMENT struct.
    /// </summary>
    public class PdfDocument : NativeWrapper<FpdfDocumentT>
    {
        #region private field
        /// <summary>
        /// Holds the StreamManager registration for a stream-loaded document. It stays 0 for
        /// buffer, path and handle loads.
        /// </summary>
        private readonly int _id;
        /// <summary>
        /// _formCallbacks and its pinned handle have to stay alive as long as _form does. All three
        /// are released together in Dispose.
        /// </summary>
        private FpdfFormFillInfo _formCallbacks;
        private GCHandle _formCallbacksHandle;
        /// <summary>
        /// Pins the buffer of a buffer-loaded document: PDFium reads it until the document is
        /// closed. Freed in Dispose.
        /// </summary>
        private GCHandle _bufferHandle;
        private PdfFormHandle _form;
        private PdfBookmarkCollection _bookmarks;
        #endregion
        #region property
        /// <summary>
        /// Get the bookmark for this document.
        /// </summary>
        public PdfBookmarkCollection Bookmarks
        {
            get
            {
                // Loaded on first access and then cached. Passing null asks for the first
                // top-level bookmark. Dispose closes the cached tree and resets it to null.
                if (_bookmarks == null)
                {
                    _bookmarks = new PdfBookmarkCollection(this);
                    _bookmarks.LoadBookmarks(_bookmarks, BookmarkGetFirstChild(null));
                }
                return _bookmarks;
            }
        }
        /// <summary>
        /// The number of pages in this document.
        /// </summary>
        public int PageCount => NativeMethods.FPDFGetPageCount(Handle);

        /// <summary>
        /// Gets the pages of this document.
        /// </summary>
        public FpdfPageCollection Pages { get; private set; }

        /// <summary>
        /// Gets the Pdf loaded font.
        /// </summary>
        public PdfFont FontT { get; private set; }

        /// <summary>
        /// Get pdf form handle
        /// </summary>
        public PdfFormHandle PdfForm => _form;

        #endregion
        #region load method
        /// <summary>
        /// Wraps an existing PDF document handle.
        /// </summary>
        /// <param name="handle">PDF document handle.</param>
        /// <returns>The PDF document instance.</returns>
        internal static PdfDocument Load(FpdfDocumentT handle)
        {
            return new PdfDocument(handle);
        }

        /// <summary>
        /// Used for handles that native calls produced. Initialize sets the handle again and builds
        /// the form environment, as the other constructors do.
        /// </summary>
        private PdfDocument(FpdfDocumentT handle) : base(handle)
        {
            Initialize(handle);
        }


        /// <summary>
        /// load pdf
        /// </summary>
        /// <param name="buffer">pdf raw data</param>
        /// <param name="size">pdf data size</param>
        /// <param name="password">maybe null</param>
        /// <returns></returns>
        public static PdfDocument Load(byte[] buffer, int size = -1, string password = null)
        {
            // Only -1 is replaced by the buffer length. Any other size goes to the native loader
            // unchanged as the number of bytes to read from the start of the buffer.
            if (size == -1)
            {
                size = buffer.Length;
            }
            return new PdfDocument(buffer, size, password);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="path">pdf's path</param>
        /// <param name="password">maybe null</param>
        /// <returns></returns>
        public static PdfDocument Load(string path, string password = null)
        {
            // A missing file is also reported as ArgumentNullException.
            if (path == null || !File.Exists(path))
            {
                throw new ArgumentNullException(nameof(path));
            }
            return new PdfDocument(path, password);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="stream">pdf stream</param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static PdfDocument Load(Stream stream, string password = null)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            return new PdfDocument(stream, password);
        }

        private PdfDocument(Stream stream, string password)
        {
            // Every public load path makes sure the native library is loaded before its first
            // native call.
            PdfLibrary.EnsureLoaded();
            // The stream is registered first because the native loader receives its id. The
            // registration is removed in Dispose, and also in ImportNPagesToOne.
            _id = StreamManager.Register(stream);
            Initialize(LoadCustomDocument(stream, password, _id));
        }
        private PdfDocument(byte[] buffer, int size, string password)
        {
            PdfLibrary.EnsureLoaded();
            _bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            Initialize(LoadMemDocument(buffer, size,password));
        }

        private PdfDocument(string path, string password)
        {
            PdfLibrary.EnsureLoaded();
            Initialize(LoadDocument(path,password));
        }
        private void Initialize(FpdfDocumentT handle)
        {
            SetHandle(handle);
            GetDocPermissions();
            _formCallbacks = new FpdfFormFillInfo();
            // The callback object is pinned so that it keeps one address while the native form
            // environment uses it. The handle is released only in Dispose, after the form is
            // closed.
            _formCallbacksHandle = GCHandle.Alloc(_formCallbacks, GCHandleType.Pinned);
            // Versions 1 and 2 are tried in turn, and the first non-null form handle is kept.
            // Version is written into the same pinned instance before each attempt. If both
            // attempts fail, _form keeps the second, null result and the pages are still built.
            for (var i = 1; i <= 2 ;  i++)
            {
                _formCallbacks.Version = i;
                _form = DOCInitFormFillEnvironment(_formCallbacks);
                if (!_form.IsNull)
                {
                    break;
                }
            }
            // Pages is created only after the handle and the form are set. LoadPage and
            // CreateNewPage hand _form to every page they load.
            Pages = new FpdfPageCollection(this);
        }
        #endregion
        #region create new
        /// <summary>
        /// Create new document.
        /// </summary>
        /// <returns>Returns a handle to the document.</returns>
        public static PdfDocument CreateNew()
        {
            PdfLibrary.EnsureLoaded();
            return Load(NativeMethods.FPDFCreateNewDocument());
        }
        #endregion
        #region IsNull
        /// <summary>
        /// Determines whether this instance is null.
        /// </summary>
        public bool IsNull => this == null || Handle.IsNull;

        #endregion
        #region font method
        /// <summary>
        /// 
        /// </summary>
        /// <param name="fontPath"></param>
        /// <param name="fontTypes"></param>
        /// <param name="isVerification">auto Verification other pages have same font</param>
        public void LoadFont(string fontPath,PdfFontTypes fontTypes = PdfFontTypes.TrueType,bool isVerification = false)
        {
            if (string.IsNullOrEmpty(fontPath) || !File.Exists(fontPath))
            {
                throw new ArgumentException($"{fontPath} not find");
            }
            // This method loads one font per document and throws while FontT holds a loaded font.
            // LoadFont(PdfFont) has no such check.
            if (FontT != null && !FontT.IsNull)
            {
                throw new InvalidOperationException($"{fontPath}LoadFont just only load once");
            }
            byte[] data = null;
            // With isVerification, a font already used by a page is reused when its data has the
            // same byte length as the file. Only the lengths are compared, and the first match in
            // GetFonts order wins.
            if (isVerification)
            {
                data = File.ReadAllBytes(fontPath);
                foreach (var font in GetFonts())
                {
                    if (data.Length == font.FontData.Length)
                    {
                        LoadFont(font);
                        break;
                    }
                }
                // When a matching font was found, the method stops here and the file is never
                // loaded into this document.
                if (FontT != null && !FontT.IsNull)
                {
                    return;
                }
            }
            // The bytes already read for the comparison are reused, so the file is read at most
            // once.
            if (data == null)
            {
                data = File.ReadAllBytes(fontPath);
            }
            // The font is always loaded as CID keyed.
            FontT = TextLoadFont(data, data.Length, fontTypes, true);
            // On failure FontT keeps the null font. That still lets a later LoadFont call pass the
            // once-only check.
            if (FontT.IsNull)
            {
                throw new ArgumentException($"load {fontPath} error");
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="font">other's loaded font</param>
        public void LoadFont(PdfFont font)
        {
            if (font.IsNull)
            {
                throw new ArgumentException($"{font} is null");
            }
            // Replaces any font set before. Dispose closes FontT only when its IsPdfium is set.
            FontT = font;
        }

        /// <summary>
        /// Get All loaded font
        /// </summary>
        /// <returns></returns>
        public List<PdfFont> GetFonts()
        {
            // Walks every page in order and keeps the first font seen for each FontName. Later
            // fonts with an equal name are dropped even when their data differs. A document
            // without pages gives an empty list.
            var fonts = new List<PdfFont>();
            foreach (var page in Pages)
            {
                var pageFonts = page.GetPageFonts();
                foreach (var font in pageFonts)
                {
                    var list = from s in fonts select s.FontName.Equals(font.FontName);
                    if (list.Count(s => s) == 0)
                    {
                        fonts.Add(font);
                    }
                }
            }
            return fonts;
        }

        #endregion
        #region render method

        public Stream RenderStream(int page, float dpiX, float dpiY, bool forPrinting)
        {
            // The page size is truncated to whole pixels. For example, 595.3 by 841.9 becomes 595
            // by 841.
            var size = Pages[page].PageSize;
            return RenderStream(page, (int) size.Width, (int) size.Height, dpiX, dpiY, forPrinting);
        }

        public Stream RenderStream(int page, int width, int height, float dpiX, float dpiY, bool forPrinting)
        {
            return RenderStream(page, width, height, dpiX, dpiY, forPrinting ? PdfRenderFlags.PRINTING : PdfRenderFlags.NONE);
        }

        public Stream RenderStream(int page, int width, int height, float dpiX, float dpiY, PdfRenderFlags flags)
        {
            return Pages[page].RenderStream(width, height, dpiX, dpiY, PdfRotation.Rotate0, flags);
        }
        ///<summary>Renders an area of a loaded document page into a stream.</summary>
        ///<param name="page">Page index</param>
        ///<param name="width">Horizontal size, in pixels, for displaying the page.</param>
        ///<param name="height">Vertical size, in pixels, for displaying the page.</param>
        ///<param name="clipX">Clip value for use for deciding which part of the page to render. Must have value greater than or equal to zero.</param>
        ///<param name="clipY">Clip value for use for deciding which part of the page to render. Must have value greater than or equal to zero.</param>
        ///<param name="clipWidth">Clip value for use for deciding which part of the page to render. Must have value greater than or equal to zero.</param>
        ///<param name="clipHeight">Clip value for use for deciding which part of the page to render. Must have value greater than or equal to zero.</param>
        ///<param name="dpiX">Horizontal resolution, in hexagonal dots per inch.</param>
        ///<param name="dpiY">Vertical resolution, in hexagonal dots per inch.</param>
        ///<param name="rotate">An instance of the <see cref="PdfRotation"/> enumeration.</param>
        ///<param name="flags">An instance of the <see cref="PdfRenderFlags"/> enumeration.</param>
        ///<returns>A stream object describing the page.</returns>
        public Stream RenderStream(int page, int width, int height, int clipX, int clipY, int clipWidth, int clipHeight, int dpiX, int dpiY, PdfRotation rotate, PdfRenderFlags flags)
        {
            return Pages[page].RenderStream(width, height, clipX, clipY, clipWidth, clipHeight, dpiX, dpiY, rotate, flags);
        }


        /// <summary>
        /// Renders a page on a <see cref="T:System.Drawing.Graphics" /> surface taking into account bounds, dpiX, dpiY and rotation..
        /// </summary>
        ///<param name="page">Page index</param>
        /// <param name="graphics">The surface on to which the page will be rendered.</param>
        /// <param name="dpiX">Horizontal resolution, in hexagonal dots per inch, of the target device.</param>
        /// <param name="dpiY">Vertical resolution, in hexagonal dots per inch, of the target device.</param>
        /// <param name="bounds">Page content bounds, relative to the specified surface size.</param>
        /// <param name="rotation">Page content rotation, in a clockwise direction.</param>
        /// <param name="forPrinting">Identifies whether the page is being printed.</param>    
        /// <remarks>
        /// <para>If no alpha channel is detected, then all pixels will have an alpha value of 255. You can specify whether or not this
        /// renderer should handle any images that have an alpha channel by setting the forceUseAlpha flag.
        /// When rendering a page/form field, the boundaries are are normalized so that the requested bounding box fits fully within the specified image surface.
        /// If rotate is not 0, the bounding box is rotated at the center of the bitmap.If the Everything and form data are all transparent.</para>
        /// </remarks>
        public void Render(int page, Graphics graphics, float dpiX, float dpiY, Rectangle bounds, PdfRotation rotation, bool forPrinting)
        {
            Render(page, graphics, dpiX, dpiY, bounds, rotation, forPrinting ? PdfRenderFlags.PRINTING : PdfRenderFlags.NONE);
        }

        /// <summary>
        /// Renders a page on a <see cref="T:System.Drawing.Graphics" /> surface taking into account bounds, dpiX, dpiY and rotation..
        /// </summary>
        /// <param name="page">Page index</param>
        ///<param name="graphics">The surface on to which the page will be rendered.</param>
        /// <param name="dpiX">Horizontal resolution, in hexagonal dots per inch, of the target device.</param>
        /// <param name="dpiY">Vertical resolution, in hexagonal dots per inch, of the target device.</param>
        /// <param name="bounds">Page content bounds, relative to the specified surface size.</param>
        /// <param name="rotation">Page content rotation, in a clockwise direction.</param>
        /// <param name="flags">The System.Drawing.Printing.PrintDocument.
        /// When rendering a page/form field, the boundaries are are normalized so that the requested bounding box fits fully within the specified image surface.
        /// If rotate is not 0, the bounding box is rotated at the center of the bitmap.If the Everything and form data are all transparent.</param>
        public void Render(int page, Graphics graphics, float dpiX, float dpiY, Rectangle bounds, PdfRotation rotation, PdfRenderFlags flags)
        {
            Pages[page].Render(graphics, dpiX, dpiY, bounds, rotation, flags);
        }

        public Image Render(int page, float dpiX, float dpiY, bool forPrinting)
        {
            // The same truncation as in RenderStream applies, so the image can be up to one pixel
            // smaller than the page size in each direction.
            var size = Pages[page].PageSize;
            return Render(page, (int) size.Width, (int) size.Height, dpiX, dpiY, forPrinting);
        }

        public Image Render(int page, int width, int height, float dpiX, float dpiY, bool forPrinting)
        {
            return Render(page, width, height, dpiX, dpiY, forPrinting ? PdfRenderFlags.PRINTING : PdfRenderFlags.NONE);
        }

        public Image Render(int page, int width, int height, float dpiX, float dpiY, PdfRenderFlags flags)
        {
            return Pages[page].Render(width, height, dpiX, dpiY, PdfRotation.Rotate0, flags);
        }

        ///<summary>Renders an area of a loaded document page into a image.</summary>
        ///<param name="page">Page index</param>
        ///<param name="width">Horizontal size, in pixels, for displaying the page.</param>
        ///<param name="height">Vertical size, in pixels, for displaying the page.</param>
        ///<param name="clipX">Clip value for use for deciding which part of the page to render. Must have value greater than or equal to zero.</param>
        ///<param name="clipY">Clip value for use for deciding which part of the page to render. Must have value greater than or equal to zero.</param>
        ///<param name="clipWidth">Clip value for use for deciding which part of the page to render. Must have value greater than or equal to zero.</param>
        ///<param name="clipHeight">Clip value for use for deciding which part of the page to render. Must have value greater than or equal to zero.</param>
        ///<param name="dpiX">Horizontal resolution, in hexagonal dots per inch.</param>
        ///<param name="dpiY">Vertical resolution, in hexagonal dots per inch.</param>
        ///<param name="rotate">An instance of the <see cref="PdfRotation"/> enumeration.</param>
        ///<param name="flags">An instance of the <see cref="PdfRenderFlags"/> enumeration.</param>
        ///<returns>An image of the page.</returns>
        public Image Render(int page, int width, int height, int clipX, int clipY, int clipWidth, int clipHeight, int dpiX, int dpiY, PdfRotation rotate, PdfRenderFlags flags)
        {
            return Pages[page].Render(width, height, clipX, clipY, clipWidth, clipHeight, dpiX, dpiY, rotate, flags);
        }
        #endregion
        #region search method
        /// <summary>
        /// Searches this text document for an exact match in its entire length.
        /// </summary>
        /// <param name="text">The text to search for.</param>
        /// <param name="matchCase">Indicates if the match is case sensitive.</param>
        /// <param name="wholeWord">Indicates if the text should be found as a whole word.</param>
        /// <returns>An instance of the <see cref="TextMatches"/> class containing the search results.</returns>
        public TextMatches Search(string text, bool matchCase, bool wholeWord)
        {
            // endPage is inclusive, so the whole document is 0 to PageCount - 1. An empty document
            // gives -1, and no page is visited.
            return Search(text, matchCase, wholeWord, 0, PageCount - 1, true);
        }

        /// <summary>
        /// Searches the text of a page for an exact match.
        /// </summary>
        /// <param name="text">The text to search for.</param>
        /// <param name="matchCase">Indicates if the match is case sensitive.</param>
        /// <param name="wholeWord">Indicates if the text should be found as a whole word.</param>
        /// <param name="page">Zero-based page index to check for text matches.</param>
        /// <returns>An instance of the <see cref="TextMatches"/> class containing the search results.</returns>
        public TextMatches Search(string text, bool matchCase, bool wholeWord, int page)
        {
            return Search(text, matchCase, wholeWord, page, page, true);
        }

        /// <summary>
        /// Searches the text between two pages for an exact match.
        /// </summary>
        /// <param name="text">The text to search for.</param>
        /// <param name="matchCase">Indicates if the match is case sensitive.</param>
        /// <param name="wholeWord">Indicates if the text should be found as a whole word.</param>
        /// <param name="startPage">Zero-based starting page index to begin text matching.</param>
        /// <param name="endPage">Zero-based ending page index to begin text matching.</param>
        /// <param name="isNext">check if is next position when find next text</param>
        /// <returns>An instance of the <see cref="TextMatches"/> class containing the search results.</returns>
        public TextMatches Search(string text, bool matchCase, bool wholeWord, int startPage, int endPage,
            bool isNext = true)
        {
            // Matches from all pages go into one list, in ascending page order and in find order
            // within a page.
            var matches = new List<TextMatch>();
            // Null or empty text returns an empty result for the requested range without loading
            // any page.
            if (string.IsNullOrEmpty(text))
            {
                return new TextMatches(startPage, endPage, matches);
            }
            // loop thru all pages
            for (var pageNumber = startPage; pageNumber <= endPage; pageNumber++)
            {
                var page = Pages[pageNumber];
                // setup our flags
                PdfSearchFlags flags = 0;
                if (matchCase)
                {
                    flags |= PdfSearchFlags.MatchCase;
                }
                if (wholeWord)
                {
                    flags |= PdfSearchFlags.MatchWholeWord;
                }
                // A forward search starts at character index 0, a backward one at -1 (the end of
                // the page). The text of each match is read back from the page using its index and
                // count.
                var searchHandle = page.PageText.FindStart(text, flags, isNext ? 0 : -1);
                try
                {
                    // get our search results
                    while (isNext ? searchHandle.TextFindNext() : searchHandle.TextFindPrev())
                    {
                        // get the index and count of the match
                        var index = searchHandle.TextGetSchResultIndex();
                        var count = searchHandle.TextGetSchCount();
                        // extract the matched text from the page
                        var result = page.PageText.GetText(index, count);
                        // add the search result
                        matches.Add(new TextMatch(result, new PageTextSpan(pageNumber, index, count), pageNumber));
                    }
                }
                finally
                {
                    // The find handle is closed even when reading a match throws.
                    searchHandle.Close();
                }
            }
            return new TextMatches(startPage, endPage, matches);
        }
        #endregion
        #region save
        /// <summary>
        /// Save document to file
        /// </summary>
        /// <param name="path"></param>
        public void Save(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }
            // File.Create truncates an existing file, and the stream is closed once writing
            // returns.
            using (var fileStream = File.Create(path))
            {
                Save(fileStream);
            }
        }

        /// <summary>
        /// Save document to stream
        /// </summary>
        /// <param name="stream"></param>
        public void Save(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            // Save always writes the whole document, never an incremental update.
            SaveAsCopy(stream,PdfSaveFlags.No_Incremental);
        }


        /// <summary>
        /// Save as another file
        /// </summary>
        /// <param name="pFileWrite"></param>
        /// <param name="flags"></param>
        /// <param name="fileVersion"></param>
        /// <returns></returns>
        public bool SaveAsCopy(Stream pFileWrite, PdfSaveFlags flags, int fileVersion = 0)
        {
            return NativeMethods.FPDFSaveAsCopy(Handle, pFileWrite, flags.ToInt(), fileVersion);
        }
        #endregion
        #region print method
        /// <summary>
        /// Create print document
        /// </summary>
        /// <returns></returns>
        public PrintDocument CreatePrintDocument()
        {
            // The default print mode is CutMargin.
            return CreatePrintDocument(PdfPrintMode.CutMargin);
        }

        /// <summary>
        /// /Create print document, can select your print mode
        /// </summary>
        /// <param name="printMode"></param>
        /// <returns></returns>
        public PrintDocument CreatePrintDocument(PdfPrintMode printMode)
        {
            return CreatePrintDocument(new PdfPrintSettings(printMode, null));
        }

        /// <summary>
        /// Create printDocument
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public PrintDocument CreatePrintDocument(PdfPrintSettings settings)
        {
            return new PdfPrintDocument(this, settings);
        }
        #endregion
        #region merge\delete\rotate page method
        /// <summary>
        /// Merge file to one page
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        public static PdfDocument MergePage(params string[] files)
        {
            // An empty list throws. A single file is returned exactly as loaded.
            if (files.Length == 0)
            {
                throw new ArgumentException("arg: files not be 0 count");
            }
            // The first file's document becomes the result. Every page of each further file, from
            // 0 to PageCount - 1, is appended in file order.
            var doc = Load(files[0]);
            for (var i = 1; i < files.Length; i++)
            {
                var newdoc = Load(files[i]);
                var newpages = new int[newdoc.PageCount];
                for (var j = 0; j < newpages.Length; j++)
                {
                    newpages[j] = j;
                }
                doc.Pages.Add(newdoc, newpages);
                newdoc.Dispose();
            }

            return doc;
        }

        /// <summary>
        /// Delete on page
        /// </summary>
        /// <param name="page"></param>
        public void DeletePage(int page)
        {
            Pages.RemoveAt(page);
        }

        /// <summary>
        /// rotate page
        /// </summary>
        /// <param name="page"></param>
        /// <param name="rotation"></param>
        public void RotatePage(int page, PdfRotation rotation)
        {
            Pages[page].Rotation = rotation;
        }

        #endregion
        #region set water marker 

        public bool WaterMark(string text,float font_size,Color fillColor,
            float rotate = 0,float totleHeight = 100,PdfTextRenderMode render_mode = PdfTextRenderMode.Fill,
            Color? strokeColor = null,float strokeWidth = 0.2f
            )
        {
            // Empty or null text returns false before the font check, so this case needs no loaded
            // font.
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            // FontT is used both to measure the text and to create every text object, so LoadFont
            // has to run first.
            if (FontT == null || FontT.IsNull)
            {
                throw new ArgumentException("LoadFont must be call before  AddString ");
            }

            bool result = false;
            float scaleX = 1, skew = 0, scaleY = 1, offsetX = 0, offsetY = 0;
            float textWidth = 0;
            var blendMode = "Darken";
            // textWidth is the plain sum of the glyph widths at font_size, with no spacing between
            // characters. It serves both as the column step and as the edge margin below.
            foreach (var i in text.ToCharArray())
            {
                textWidth += FontT.GetGlyphWidth(i, font_size);
            }

            var firmRotate = rotate;
            for (var j = 0; j < Pages.Count; j++)
            {
                var page = Pages[j];
                var width = page.Width;
                var height = page.Height;
                if (rotate == 0)
                {
                    // When rotate is 0, a value is derived for each page from its proportions:
                    // atan(Height / Width) * 1.5 / π. A square page gives atan(1) = π/4, so 0.375.
                    // A non-zero rotate is used unchanged on every page.
                    firmRotate = (float)(Math.Atan((page.Height/page.Width))*1.5/Math.PI);
                }
               
                // Both counts are truncated to whole numbers and only bound the loops. The actual
                // stopping point comes from the clamp checks inside them.
                var perLineCount = (int)(width/ textWidth);
                var lineCount = (int) (height/ totleHeight);
                var oddStopRow = false;
                // Rows are laid out on every second line, so offsetY steps by 2 * totleHeight.
                // With height 792 and totleHeight 100, lineCount is 7 and rows land at 0, 200 and
                // 400. The row at 600 is within two heights of the far edge (600 >= 592), so it is
                // moved to 692 and marked, and the next row at 800 ends the loop. The bound
                // lineCount + 2 is what lets that clamped row be reached. A page shorter than two
                // line heights gets a single row at height - totleHeight.
                for (var lineIndex = 0; lineIndex < lineCount + 2; lineIndex+=2)
                {

                    offsetX = 0;
                    offsetY = lineIndex*totleHeight;
                    // The first row that reaches the margin is pulled back to one line height from
                    // the edge. The second row that reaches it stops the rows, so at most one
                    // clamped row is drawn per page.
                    if (offsetY >= height - totleHeight*2)
                    {
                        if (oddStopRow)
                        {
                            break;
                        }
                        offsetY = (float)(height - totleHeight);
                        oddStopRow = true;
                    }
                    // The column clamp flag is reset for every row, so each row may get its own
                    // edge-aligned last column.
                    var oddStopCol = false;
                    // Columns follow the same scheme horizontally, with textWidth as the unit.
                    // With width 612 and textWidth 150, perLineCount is 4 and columns land at 0
                    // and 300. The column at 600 passes the margin (600 >= 312), so it moves to
                    // 462, and the loop then ends at lineCol 6.
                    for (var lineCol = 0; lineCol < perLineCount + 2; lineCol+=2)
                    {
                        offsetX = lineCol*textWidth;
                        if (offsetX >= width - textWidth*2)
                        {
                            if (oddStopCol)
                            {
                                break;
                            }

                            offsetX = (float)(width - textWidth);
                            oddStopCol = true;
                        }

                        

                        // A new text object is created for every grid cell. Each one gets the same
                        // blend mode, render mode, colors, stroke width and text.
                        var obj = PageObjCreateTextObj(FontT, font_size);
                        obj.PageObjSetBlendMode(blendMode);
                        obj.TextObjSetTextRenderMode(render_mode);
                        result = obj.PageObjSetFillColor(fillColor.R, fillColor.G, fillColor.B,fillColor.A);

                        // When no stroke color is given, the fill color is stored back into
                        // strokeColor. From then on, every later object uses it as the stroke as
                        // well.
                        strokeColor = strokeColor ?? fillColor;
                        result = obj.PageObjSetStrokeColor(strokeColor.Value.R,strokeColor.Value.G,strokeColor.Value.B,strokeColor.Value.A);
                        result = obj.PageObjSetStrokeWidth(strokeWidth);
                        result = obj.TextSetText(text);
                        // The matrix is (1, firmRotate, 0, 1, offsetX, offsetY). Only the second
                        // entry and the translation vary between objects.
                        obj.PageObjTransform(scaleX, firmRotate, skew, scaleY, offsetX, offsetY);
                        page.InsertObject(obj);
                    }
                }
                // Content is generated once per page, after all of that page's objects are
                // inserted, so the inserted objects become part of the page content that gets
                // saved.
                result = page.GenerateContent();
            }
            // Only the last page's GenerateContent result is returned, because earlier results are
            // overwritten. A document with no pages returns false.
            return result;
        }
        #endregion

        public Information GetInformation()
        {
            var info = new Information
            {
                Creator = GetMetaText("Creator"),
                Title = GetMetaText("Title"),
                Author = GetMetaText("Author"),
                Subject = GetMetaText("Subject"),
                Keywords = GetMetaText("Keywords"),
                Producer = GetMetaText("Producer"),
                CreationDate = GetMetaTextAsDate("CreationDate"),
                ModificationDate = GetMetaTextAsDate("ModDate"),
                FileVersion = GetFileVersionString()
            };
            return info;
        }

        public int GetCharacterIndexAtPosition(int pageIndex, PointF location, double xTolerance, double yTolerance)
        {
            return Pages[pageIndex].GetCharIndexAtPos(location, xTolerance, yTolerance);
        }

        public bool GetWordAtPosition(int pageIndex, PointF location, double xTolerance, double yTolerance,
            out PageTextSpan span)
        {
            return Pages[pageIndex].GetWordAtPosition(location, xTolerance, yTolerance, out span);
        }
        private DateTime? GetMetaTextAsDate(string tag)
        {
            var metaText = GetMetaText(tag);
            // A tag that is absent or empty yields null.
            if (string.IsNullOrEmpty(metaText))
            {
                return null;
            }
            // Accepts the PDF date form "D:" followed by a four-digit year and then two-digit
            // month, day, hour, minute and second. An optional zone marker may follow, with zone
            // hour and minute separated by apostrophes. The match does not have to start at the
            // beginning of the text.
            var regex = new Regex(@"(?:D:)(?<year>\d\d\d\d)(?<month>\d\d)(?<day>\d\d)(?<hour>\d\d)(?<minute>\d\d)(?<second>\d\d)(?<tz_offset>[+-zZ])?(?<tz_hour>\d\d)?'?(?<tz_minute>\d\d)?'?");
            var match = regex.Match(metaText);
            if (match.Success)
            {
                var year = match.Groups["year"].Value;
                var month = match.Groups["month"].Value;
                var day = match.Groups["day"].Value;
                var hour = match.Groups["hour"].Value;
                var minute = match.Groups["minute"].Value;
                var second = match.Groups["second"].Value;
                var tzOffset = match.Groups["tz_offset"];
                var tzHour = match.Groups["tz_hour"];
                var tzMinute = match.Groups["tz_minute"];

                // The parts are rebuilt as "yyyy-MM-ddTHH:mm:ss.0000000". Z then appends "+0", and
                // a sign appends itself with the hours and minutes, for example "+05:30".
                var result = year + "-" + month + "-" + day + "T" + hour + ":" + minute + ":" + second + ".0000000";
                if (!string.IsNullOrEmpty(tzOffset?.Value))
                {
                    switch (tzOffset.Value.ToUpperInvariant())
                    {
                        case "Z":
                            result += "+0";
                            break;
                        case "+":
                        case "-":
                            result += tzOffset.Value + tzHour + ":" + tzMinute;
                            break;
                    }
                }
                try
                {
                    // DateTime.Parse converts a value that carries an offset to local time. Text
                    // that does not parse, such as a sign with no hours, yields null instead of an
                    // exception.
                    return DateTime.Parse(result);
                }
                catch (FormatException)
                {
                    return null;
                }
            }
            return null;
        }

        private string GetFileVersionString()
        {
            // A version of 14 becomes "V1.4" and 20 "V2.0", in any culture. A failing
            // GetFileVersion throws PdfException, and that exception passes out of GetInformation.
            return "V" + (GetFileVersion()/10.0).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
        }
        #region pdfium native method

        #region private method

        internal FpdfDocumentT LoadDocument(string path,string password)
        {
            return NativeMethods.FPDFLoadDocument(path, password);
        }

        internal FpdfDocumentT LoadCustomDocument(Stream stream,string password,int id)
        {
            return NativeMethods.FPDFLoadCustomDocument(stream, password, id);
        }
        internal FpdfDocumentT LoadMemDocument([MarshalAs(UnmanagedType.LPArray)]byte[] data_buf,int size,string password)
        {
            // 32-bit and 64-bit processes use different native entry points, chosen by pointer
            // size.
            return IntPtr.Size == 4 ? NativeMethods.FPDFLoadMemDocument(data_buf, size, password) : NativeMethods.FPDFLoadMemDocument64(data_buf, size, password);
        }

        #endregion

        /// <summary> Create new pdf page </summary>
        /// <param name="page_index"> Supplies the page index where the new page is inserted </param>
        /// <param name="width"> Supplies the page width in points. </param>
        /// <param name="height"> Supplies the page height in points. </param>
        /// <returns> Returns the handle to the loaded page.</returns>
        internal PdfPage CreateNewPage(int page_index, double width, double height)
        {
            // The new page is inserted at page_index and wrapped together with the form handle set
            // up in Initialize.
            return PdfPage.Load(this, _form, NativeMethods.FPDFPageNew(Handle, page_index, width, height), page_index);
        }

        /// <summary> Load a page inside the document. </summary>
        /// <param name="page_index"> Supplies the index of the page to be loaded. </param>
        /// <returns> Returns the loaded page. </returns>
        internal PdfPage LoadPage(int page_index)
        {
            return PdfPage.Load(this, _form, NativeMethods.FPDFLoadPage(Handle, page_index), page_index);
        }

        internal void PageDelete(int page_index)
        {
            NativeMethods.FPDFPageDelete(Handle, page_index);
        }

        internal bool FPDFMovePages(int[] page_indices, uint page_indices_len, int dest_page_index)
        {
            return NativeMethods.FPDFMovePages(Handle, page_indices, page_indices_len, dest_page_index);
        }

        /// <summary> Get the permissions of a document. </summary>
        /// <returns> Returns a 32-bit integer indicating permissions. </returns>
        public int GetDocPermissions()
        {
            return (int)NativeMethods.FPDFGetDocPermissions(Handle);
        }

        public PdfFormHandle DOCInitFormFillEnvironment(FpdfFormFillInfo formCallbacks)
        {
            return PdfFormHandle.Load(NativeMethods.FPDFDOCInitFormFillEnvironment(Handle, formCallbacks));
        }

        //for bookmark

        public PdfBookmark BookmarkGetNextSibling(PdfBookmark bookmark)
        {
            return PdfBookmark.Load(this, NativeMethods.FPDFBookmarkGetNextSibling(Handle, bookmark.Handle));
        }

        public PdfBookmark BookmarkGetFirstChild(PdfBookmark bookmark)
        {
            // A null bookmark is sent as FpdfBookmarkT.Null, which stands for the outline root.
            return PdfBookmark.Load(this, NativeMethods.FPDFBookmarkGetFirstChild(Handle, bookmark == null ? FpdfBookmarkT.Null : bookmark.Handle));
        }

        public PdfBookmark BookmarkFind(string title)
        {
            return PdfBookmark.Load(this, NativeMethods.FPDFBookmarkFind(Handle, title));
        }

        public PdfDest BookmarkGetDest(PdfBookmark bookmark)
        {
            return PdfDest.Load(NativeMethods.FPDFBookmarkGetDest(Handle, bookmark.Handle));
        }

        #endregion
        #region pdf前台使用的接口

        #region Link方法
        /// <summary>
        /// Get destination info for a Link.
        /// </summary>
        /// <param name="link">Handle to link handle.</param>
        /// <returns>Returns a handle to the destination.</returns>
        public PdfDest LinkGetDest(PdfLink link)
        {
            return PdfDest.Load(NativeMethods.FPDFLinkGetDest(Handle,link.Handle));
        }
        #endregion

        /// <summary>
        /// Get the index of the page in the document associated with the destination.
        /// </summary>
        /// <param name="dest">Handle to a destination.</param>
        /// <returns>Returns the 0-based page index containing the destination or -1. if the page could not be found.</returns>
        public int DestGetDestPageIndex(PdfDest dest)
        {
            return NativeMethods.FPDFDestGetDestPageIndex(Handle, dest.Handle);
        }

        /// <summary>
        /// Get the URI path from an URI action handle.
        /// </summary>
        /// <param name="action">Handle to a action.</param>
        /// <returns> The byte string from the action.</returns>
        public string ActionGetURIPath(PdfAction action)
        {
            return NativeMethods.FPDFActionGetURIPath(Handle, action.Handle);
        }

        ///<summary>
        /// Get the original page width by index.
        ///</summary>
        ///<param name="page_index">Supplies the index to the page.</param>
        ///<returns>Returns the size of the page in points.</returns>
        public FSSizeF GetPageSizeByIndex(int page_index)
        {
            double width, height;
            // Throws PdfException when the native call reports failure, while GetPageSizeByIndexF
            // returns null instead.
            if (NativeMethods.FPDFGetPageSizeByIndex(Handle, page_index, out width, out height) > 0)
            {
                return new FSSizeF((float)width, (float)height);
            }
            throw new PdfException();
        }

        #region TEXT方法
        /// <summary> Load a No-Embeded font.</summary>
        /// <param name="data"> Pointer to font data. </param>
        /// <param name="size"> Size of font data. </param>
        /// <param name="font_type">
        ///    <para>
        ///     A value indicating font type, From FPDF_ENUMS.FontTypes.
        ///    </para>
        /// </param>
        /// <param name="cid"> A boolean indicating weather or not the font is CID keyed. </param>
        /// <returns> A handle to the loaded font. </returns>
        public PdfFont TextLoadFont(byte[] data,int size, PdfFontTypes font_type, bool cid)
        {
            // size is cast to unsigned, so it must be zero or positive and no larger than
            // data.Length.
            return PdfFont.Load(NativeMethods.FPDFTextLoadFont(Handle, data, (uint)size,
                font_type.ToUint(), cid), true);
        }

        public PdfFont TextLoadStandardFont(string font)
        {
            return PdfFont.Load(NativeMethods.FPDFTextLoadStandardFont(Handle, font), true);
        }
        #endregion

        public PdfPageobject PageObjCreateTextObj(PdfFont font, float font_size)
        {
            return PdfPageobject.Load(NativeMethods.FPDFPageObjCreateTextObj(Handle, font.Handle, font_size));
        }

        public PdfPageobject PageObjCreateTextObj(string font, float font_size)
        {
            return PdfPageobject.Load(NativeMethods.FPDFPageObjNewTextObj(Handle, font, font_size));
        }

        public PdfPageobject PageObjNewImageObj()
        {
            return PdfPageobject.Load(NativeMethods.FPDFPageObjNewImageObj(Handle));
        }
        /// <summary>
        /// Get the file version of the given document.
        /// </summary>
        /// <returns>
        /// <para>
        /// The PDF file version. 14 for 1.4, 15 for 1.5, etc.
        /// </para>
        /// </returns>
        public int GetFileVersion()
        {
            if (NativeMethods.FPDFGetFileVersion(Handle, out var fileVersion))
            {
                return fileVersion;
            }
            throw new PdfException();
        }


        /// <summary>
        /// Get the metadata associated with a document
        /// </summary>
        /// <param name="tag">
        ///   <para> Supplies the tag to retrieve. One of: </para>
        ///   <para> Title </para>
        ///   <para> Author </para>
        ///   <para> Subject </para>
        ///   <para> Keywords </para>
        ///   <para> Creator </para>
        ///   <para> Producer </para>
        ///   <para> CreationDate </para>
        ///   <para> ModDate </para>
        /// </param>
        /// <returns> 
        ///  <para> Returns the string if the tag exists, NULL otherwise.</para>
        /// </returns>
        public string GetMetaText(string tag)
        {
            return NativeMethods.FPDFGetMetaText(Handle, tag);
        }

        /// <summary>
        /// index is the position in this document where imported pages go. The default of 0 puts
        /// them first.
        /// </summary>
        public bool ImportPagesByIndex(PdfDocument src_doc, int[] page_indices, int index = 0)
        {
            var count = PageCount;
            var result = NativeMethods.FPDFImportPagesByIndex(Handle,src_doc.Handle, page_indices, (uint) page_indices.Length,
                index);
            // Pages gets unloaded slots for the imported pages, so its cached pages stay in step.
            if (result) Pages.InsertSlots(index, PageCount - count);
            return result;
        }

        public bool ImportPages(PdfDocument src_doc, string pagerange, int index)
        {
            var count = PageCount;
            var result = NativeMethods.FPDFImportPages(Handle, src_doc.Handle, pagerange, index);
            if (result) Pages.InsertSlots(index, PageCount - count);
            return result;
        }

        public PdfDocument ImportNPagesToOne(float output_width, float output_height, int num_pages_on_x_axis = 2, int num_pages_on_y_axis = 1)
        {
            var result = NativeMethods.FPDFImportNPagesToOne(Handle, output_width, output_height, (uint)num_pages_on_x_axis, (uint)num_pages_on_y_axis);
            // This instance takes over the handle of the newly built document, so from here on it
            // represents that result. The old pages, bookmarks, form environment and document are
            // closed, the stream registration is removed, and a new form environment and page
            // collection are built for the new handle. With the defaults of 2 by 1, two source
            // pages sit side by side on each output page.
            Pages.Clear();
            ClearBookMark(_bookmarks);
            _bookmarks = null;
            _form?.Close();
            NativeMethods.FPDFCloseDocument(Handle);
            SetHandle(result);
            StreamManager.Unregister(_id);
            _form = DOCInitFormFillEnvironment(_formCallbacks);
            Pages = new FpdfPageCollection(this);
            return this;
        }

        public PdfXobject NewXObjectFromPage(PdfDocument src_doc, int src_page_index)
        {
            return PdfXobject.Load(NativeMethods.FPDFNewXObjectFromPage(Handle, src_doc.Handle, src_page_index));
        }
        /// <summary>
        /// <para>Copy the viewer preferences from one document to another.</para>
        /// </summary>
        /// <param name="src_doc">
        /// <para> Document handle to the source document. </para>
        /// </param>
        /// <returns>
        /// <para> True on success.</para>
        /// </returns>
        public bool CopyViewerPreferences(PdfDocument src_doc)
        {
           return NativeMethods.FPDFCopyViewerPreferences(Handle,src_doc.Handle);
        }

        /// Get the number of digital signatures in the PDF document.
        ///
        /// Returns the number of digital signatures in the document.
        public int GetSignatureCount()
        {
            return NativeMethods.FPDFGetSignatureCount(Handle);
        }

        //
        // Get the signature object.
        //
        // index         - The index of the signature in the document.
        //
        // The returned signature object is always readonly. FPDFSignatureObj_*()
        // series functions should be used to access the details of the returned
        // object.
        //
        // The FPDF_Signature object returned is owned by the document, and so the
        // caller must not use the FPDF_Signature after calling FPDF_CloseDocument()
        // to close |document|.
        //
        // Returns the signature object on success, NULL otherwise.
        //
        public PdfSignature GetSignatureObject(int index)
        {

            return new PdfSignature(NativeMethods.FPDFGetSignatureObject(Handle, index));
        }

		//
		// ------------------------------ Page object mark ----------------------------
		//

		//
		// Set an integer parameter in a page object mark.
		//
		// page_object   - Handle to the page object that |mark| belongs to.
		// mark          - Handle to a page object mark returned by
		//                 FPDFPageObj_GetMarkedContentId(),
		//                 FPDFPageObj_GetMarkedContentIdAtIndex() or
		//                 FPDFPageObjMark_GetParamFromIndex().
		// key           - The string key (category) of the value to be set.
		// value         - The int value to be set.
		//
		// Returns true if successful, false otherwise.
		//
		//
		// If the "key" already exists:
		//   1) and its current value is an int, update its value to |value| and
		//      return true;
		//   2) otherwise, return false.
		//
		// If the "key" does not exist:
		//   1) if |document| is NULL, return false;
		//   2) otherwise, update the |mark| to include a new <"key", "value"> param
		//      and return true.
		//
		public bool MarkSetIntParam( PdfPageobject page_object, PdfPageobjectmark mark, string key, int value)
		{
			return NativeMethods.FPDFPageObjMarkSetIntParam(Handle, page_object.Handle, mark.Handle, key, value);
		}
		//
		// Set a string parameter in a page object mark.
		//
		// page_object   - Handle to the page object that |mark| belongs to.
		// mark          - Handle to a page object mark returned by
		//                 FPDFPageObj_GetMarkedContentId(),
		//                 FPDFPageObj_GetMarkedContentIdAtIndex() or
		//                 FPDFPageObjMark_GetParamFromIndex().
		// key           - The string key (category) of the value to be set.
		// value         - The string value to be set.
		//
		// Returns true if successful, false otherwise.
		//
		//
		// If the "key" already exists:
		//   1) and its current value is an string, update its value to |value| and
		//      return true;
		//   2) otherwise, return false.
		//
		// If the "key" does not exist:
		//   1) if |document| is NULL, return false;
		//   2) otherwise, update the |mark| to include a new <"key", "value"> param
		//      and return true.
		//
		public bool MarkSetStringParam( PdfPageobject page_object, PdfPageobjectmark mark, string key, string value)
		{
			return NativeMethods.FPDFPageObjMarkSetStringParam(Handle, page_object.Handle, mark.Handle, key, value);
		}
		//
		// Set a blob parameter in a page object mark.
		//
		// page_object   - Handle to the page object that |mark| belongs to.
		// mark          - Handle to a page object mark returned by
		//                 FPDFPageObj_GetMarkedContentId(),
		//                 FPDFPageObj_GetMarkedContentIdAtIndex() or
		//                 FPDFPageObjMark_GetParamFromIndex().
		// key           - The string key (category) of the value to be set.
		// value         - Pointer to the blob value to be set.
		// value_len     - The byte length of the |value|, in bytes.
		//
		// Returns true if successful, false otherwise.
		//
		//
		// If the "key" already exists:
		//   1) and its current value is an blob, update its value to |value| and
		//      return true;
		//   2) otherwise, return false.
		//
		// If the "key" does not exist:
		//   1) if |document| is NULL, return false;
		//   2) otherwise, update the |mark| to include a new <"key", "value"> param
		//      and return true.
		//
		public bool MarkSetBlobParam(PdfPageobject page_object, PdfPageobjectmark mark, string key, IntPtr value, int value_len)
		{
			// The length is reinterpreted as unsigned without a range check, so it must not be
			// negative.
			return NativeMethods.FPDFPageObjMarkSetBlobParam(Handle, page_object.Handle, mark.Handle, key, value, unchecked((uint)value_len));
		}
		//
		// Render |image_object| on a temporary native bitmap with optional placing and
		// rotation.
		//
		// page           - Handle to the page.
		// image_object   - Handle to an image object.
		//
		// Returns:
		// The image as a native bitmap, or NULL on failure or if any argument is not
		// valid.
		//
		public PdfBitmap ImageObjGetRenderedBitmap(PdfPage page, PdfPageobject image_object)
		{
		    return PdfBitmap.Load(NativeMethods.FPDFImageObjGetRenderedBitmap(Handle, page.Handle,
		        image_object.Handle));
		}
		//
		// This function renders |text_object| in a rectangle with the same width and
		// height of |text_object| (in page coordinates). A margin of |scale| points is
		// added so that The text is not clipped off on the edges. A placement matrix
		// that respects |page_object| settings is also applied. The rendered bitmap
		// is returned.
		//
		// Returns NULL on error or if |text_object| is not a text object.
		//
		public PdfBitmap TextObjGetRenderedBitmap(PdfPage page, PdfPageobject text_object, float scale)
		{
		    var result = NativeMethods.FPDFTextObjGetRenderedBitmap(Handle, page.Handle, text_object.Handle, scale);
            return PdfBitmap.Load(result);
		}


        //  
        //  Returns whether the document's cross reference table is valid.
        //  
        public bool DocumentHasValidCrossReferenceTable()
        {
            return NativeMethods.FPDFDocumentHasValidCrossReferenceTable(Handle);
        }
        //
        //  Returns the file trailer end offsets for the document.
        //  
        //  Trailer offsets should be calculated from the start offset, specified by the
        //  beginning of the data returned from FPDFAvail_GetDataRange.
        //  
        public int[] GetTrailerEnds()
        {
            return NativeMethods.FPDFGetTrailerEnds(Handle);
        }

        // Permission apis
        //
        // Get the user permissions of a document.
        //
        // Returns a 32-bit integer indicating permissions not masked by the user
        // password, see FPDF_ENUMS.Permissions.
        // 
        // If the document was opened with the owner password, then the return value
        // is the same as for FPDF_GetDocPermissions.
        //
        // If the document was opened with the user password, then the return value
        // is the same as for FPDF_GetDocPermissions except all the bits which are not
        // set for the user password are also not set in the return value.
        public int GetDocUserPermissions()
        {
            return NativeMethods.FPDFGetDocUserPermissions(Handle);
        }

        // Get the revision for the security handler.
        //
        // Returns the security handler revision number. Please refer to table 3.15 in
        // the PDF Reference v1.7, or table 20 in PDF 1.6 specification for a
        // comprehensive list of all revision numbers.
        //
        public int GetSecurityHandlerRevision()
        {
            return NativeMethods.FPDFGetSecurityHandlerRevision(Handle);
        }

        // Get the size of a page.
        //
        // Returns the size of a page, or null when the page index is invalid.
        public FSSizeF GetPageSizeByIndexF(int page_index)
        {
            // size is filled by the native call and returned only when the call reports success.
            var size = new FSSizeF();
            return NativeMethods.FPDFGetPageSizeByIndexF(Handle, page_index, size) ? size : null;
        }

        // Meta-data API
        //
        // Get the document print scaling preference.
        //
        // Interactive PDF viewers should test this first and if present should use
        // the value and hide their print scaling controls. If the value is
        // false then the viewer should show its print scaling controls and may
        // set them from other sources.
        public bool VIEWERREFGetPrintScaling()
        {
            return NativeMethods.FPDFVIEWERREFGetPrintScaling(Handle);
        }

        // Gets the number of copies to be printed.
        //
        // Returns a positive integer representing the number of copies to print if
        // within the acceptable range or 1 otherwise.
        public int VIEWERREFGetNumCopies()
        {
            return NativeMethods.FPDFVIEWERREFGetNumCopies(Handle);
        }

        // Gets the page numbers to be printed.
        public PdfPagerange VIEWERREFGetPrintPageRange()
        {
            return PdfPagerange.Load(NativeMethods.FPDFVIEWERREFGetPrintPageRange(Handle));
        }
        // 
        // Gets the paper handling option to be used when printing from the print
        // dialog.
        //
        // Returns one of the value in FPDF_DUPLEXTYPE.
        public PdfDuplexType VIEWERREFGetDuplex()
        {
            return NativeMethods.FPDFVIEWERREFGetDuplex(Handle).ToEnum<PdfDuplexType>();
        }

        // Gets the contents for a named entry in the viewer preferences dictionary.
        //
        // key - the key for a dictionary entry; should be a name.
        public string VIEWERREFGetName(string key)
        {
            return NativeMethods.FPDFVIEWERREFGetName(Handle, key);
        }

        //
        // Get the count of named destinations.
        //
        // Returns the count of named destinations. Zero if none exist, on error.
        //
        public int CountNamedDests()
        {
            return NativeMethods.FPDFCountNamedDests(Handle);
        }

        //
        // Get a the destination handle for the given name.
        //
        // name          - The name of a destination.
        //
        // Returns the handle to the destination object, or NULL if none exist.
        //
        public PdfDest GetNamedDestByName(string name)
        {
            return PdfDest.Load(NativeMethods.FPDFGetNamedDestByName(Handle, name));
        }

        //
        // Get the named destination by index.
        //
        // index         - The index of a named destination.
        // name          - Receives the destination name.
        //
        // Returns the handle to the destination object, or NULL if none exist.
        public PdfDest GetNamedDest(int index, out string name)
        {
            return PdfDest.Load(NativeMethods.FPDFGetNamedDest(Handle, index, out name));
        }

        // Get the number of XFA packets in the document.
        public int GetXFAPacketCount() { return NativeMethods.FPDFGetXFAPacketCount(Handle); }

        // Retrieve the name of the XFA packet at |index|.
        public string GetXFAPacketName(int index) { return NativeMethods.FPDFGetXFAPacketName(Handle, index); }

        // Retrieve the contents of the XFA packet at |index|.
        public string GetXFAPacketContent(int index) { return NativeMethods.FPDFGetXFAPacketContent(Handle, index); }

        //
        // Get the number of JavaScript actions in |document|.
        //
        // Returns the number of JavaScript actions in |document| or -1 on error.
        //
        public int DocGetJavaScriptActionCount()
        {
            return NativeMethods.FPDFDocGetJavaScriptActionCount(Handle);
        }

        // Get the JavaScript action at |index| in |document|.
        //
        // index - the index of the requested JavaScript action.
        //
        // Returns the handle to the JavaScript action, or NULL on failure.
        public PdfJavascriptAction DocGetJavaScriptAction(int index)
        {
            return PdfJavascriptAction.Load(NativeMethods.FPDFDocGetJavaScriptAction(Handle, index));
        }
        // Returns the type of form contained in the document.
        public int GetFormType()
        {
            return NativeMethods.FPDFGetFormType(Handle);
        }
        // Loads the XFA resources and sets up form callbacks.
        //
        // Returns true if the XFA resources were loaded successfully.
        public bool LoadXFA() { return NativeMethods.FPDFLoadXFA(Handle); }

        // Get the destination within |action|.
        //
        // action    - handle to the action. (Must be PDFACTION_GOTO or
        //             PDFACTION_GOTOEX).
        //
        // If |action| is not a GOTO or GOTOEX action, This function will return NULL.
        public PdfDest ActionGetDest(PdfAction action)
        {
            return PdfDest.Load(NativeMethods.FPDFActionGetDest(Handle, action.Handle));
        }

        //
        // Get the identifier out of the document trailer. The exact interpretation of
        // these identifiers are format-dependent and beyond the scope of this API.
        //
        // Parameters
        //   id_type            -   The requested identifier. One of
        //                          FPDF_FILEIDTYPE_PERMANENT and
        //                          FPDF_FILEIDTYPE_CHANGING.
        //
        public string GetFileIdentifier(PdfFileidType id_type)
        {
            return NativeMethods.FPDFGetFileIdentifier(Handle, id_type.ToUint());
        }
        //
        // Gets the page label for the given 0-indexed page in given document.
        //
        // Page label is string description of the page that is rendered on the page.
        // It can be completely different from the |page_index| or physical index of a
        // page in PDF document.
        // For example, page 0 (first page) can have page label of "iv" and second page
        // can have page label of "1". Note that, page label is always string, no
        // matter what it renders.
        //
        // Parameters
        //   page_index         -   0-based index of page.
        public string GetPageLabel(int page_index)
        {
            return NativeMethods.FPDFGetPageLabel(Handle, page_index);
        }

        // Function: FPDFAvail_GetFirstPageNum
        //          Sequential access needs first peage #.
        // Return value:
        //          first page #.
        public int GetAvailFirstPageNum()
        {
            return NativeMethods.FPDFAvailGetFirstPageNum(Handle);
        }

        // Returns whether the document is a tagged PDF.
        public int CatalogIsTagged()
        {
            return NativeMethods.FPDFCatalogIsTagged(Handle);
        }

        // Get the number of embedded files in |document|.
        //
        // Returns the number of attachments in the document, or -1 on error.
        public int GetDocAttachmentCount()
        {
            return NativeMethods.FPDFDocGetAttachmentCount(Handle);
        }

        // Add an embedded file with |name| in |document|. If |name| is empty, or if
        // |name| is the name of a existing embedded file in |document|, or if
        // |document|'s embedded file name tree is too deep (i.e. |document| has too
        // many embedded files already), then a new attachment will not be added.
        //
        // name  - The name of the embedded file. When converted to UTF-16LE,
        //         must not be over 32767 bytes.
        //
        // Returns the handle to the new attachment object, or NULL on failure.
        public FpdfAttachmentT AddDocAttachment(string name)
        {
            return NativeMethods.FPDFDocAddAttachment(Handle, name);
        }

        // Get the embedded attachment at |index| in |document|.
        //
        // index - The index of the requested embedded file.
        //
        // Returns the handle to the attachment object, or NULL on failure.
        public FpdfAttachmentT GetDocAttachment(int index)
        {
            return NativeMethods.FPDFDocGetAttachment(Handle, index);
        }

        // Delete the embedded attachment at |index| in |document|. Note that this does
        // not remove the attachment data from the PDF file; it simply removes the
        // file's entry in the embedded files name tree so that it does not appear in
        // the attachment list.
        //
        // index - The index of the embedded file to be deleted.
        //
        // Returns nonzero on success, 0 if the file could not be found.
        public bool DeleteDocAttachment(int index)
        {
            return NativeMethods.FPDFDocDeleteAttachment(Handle, index);
        }

        /// <summary>
        /// Get the name of an attachment.
        /// </summary>
        /// <param name="attachment">Handle to an attachment of this document.</param>
        /// <returns>The attachment's file name.</returns>
        public string AttachmentGetName(FpdfAttachmentT attachment)
        {
            return NativeMethods.FPDFAttachmentGetName(attachment);
        }

        /// <summary>
        /// Set the file content of an attachment, replacing any content it had.
        /// </summary>
        /// <param name="attachment">Handle to an attachment of this document.</param>
        /// <param name="contents">The file's bytes.</param>
        /// <returns>true on success.</returns>
        public bool AttachmentSetFile(FpdfAttachmentT attachment, byte[] contents)
        {
            return NativeMethods.FPDFAttachmentSetFile(attachment, Handle, contents);
        }

        /// <summary>
        /// Get the file content of an attachment.
        /// </summary>
        /// <param name="attachment">Handle to an attachment of this document.</param>
        /// <returns>The file's bytes, empty when it has none.</returns>
        public byte[] AttachmentGetFile(FpdfAttachmentT attachment)
        {
            return NativeMethods.FPDFAttachmentGetFile(attachment);
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Pages and bookmarks are released before the document is closed, because their
                // native handles come from this document.
                Pages.Clear();
                ClearBookMark(_bookmarks);
                _bookmarks?.Clear();
                _bookmarks = null;
                // The form environment refers to the document, so it is exited first.
                _form?.Close();
                _form = null;
                NativeMethods.FPDFCloseDocument(Handle);
                // The pinned callbacks are freed only after the form has been closed, so the form
                // environment is gone before the object can move.
                if (_formCallbacksHandle.IsAllocated)
                {
                    _formCallbacksHandle.Free();
                }
                if (_bufferHandle.IsAllocated)
                {
                    _bufferHandle.Free();
                }
                // Only a font with IsPdfium set is closed here. The reference is dropped either
                // way.
                if (FontT != null && FontT.IsPdfium)
                {
                    FontT?.Close();
                }
                FontT = null;
                _formCallbacks = null;
                StreamManager.Unregister(_id);
            }
            base.Dispose(true);
        }

        /// <summary>
        /// Depth-first: each bookmark's children are closed before the bookmark itself.
        /// </summary>
        private void ClearBookMark(PdfBookmarkCollection bookmarks)
        {
            if (bookmarks != null)
            {
                foreach (var bookmark in bookmarks)
                {
                    if (bookmark.Children != null)
                    {
                        ClearBookMark(bookmark.Children);
                    }
                    bookmark.Close();
                }
            }
        }
    }
}
