using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Pdfium.Net.Extension;
using Pdfium.Net.Native;
using Pdfium.Net.Native.Enums;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Pdfium.Enums;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Wrapper
{
    /// <summary>
    /// Represents the PDFium defined FPDF_PAGE struct: one loaded page of a document.
    /// </summary>
    public class PdfPage : NativeWrapper<FpdfPageT>
    {
        private readonly PdfFormHandle _form;
        private PdfTextpage _pageText;

        /// <summary>
        /// Wraps a loaded page. With a form environment the page is announced to it, so that its
        /// form fields can be drawn and filled.
        /// </summary>
        internal static PdfPage Load(PdfDocument document, PdfFormHandle form, FpdfPageT handle, int index)
        {
            return new PdfPage(document, form, handle, index);
        }

        private PdfPage(PdfDocument document, PdfFormHandle form, FpdfPageT handle, int index)
            : base(handle)
        {
            _form = form;
            Index = index;
            if (HasForm)
            {
                NativeMethods.FORMOnAfterLoadPage(Handle, _form.Handle);
            }
        }

        private bool HasForm => _form != null && !_form.IsNull && !Handle.IsNull;

        /// <summary> The page's index in its document. </summary>
        public int Index { get; internal set; }

        /// <summary>
        /// Indicates if the object is uninitalized or null
        /// </summary>
        public bool IsNull { get { return (this == null) ? true : this.Handle.IsNull; } }

        /// <summary> Width in points. </summary>
        public float Width => NativeMethods.FPDFGetPageWidthF(Handle);

        /// <summary> Height in points. </summary>
        public float Height => NativeMethods.FPDFGetPageHeightF(Handle);

        /// <summary> Size in points. </summary>
        public SizeF PageSize => new SizeF(Width, Height);

        /// <summary> The page's /Rotate, in quarter turns clockwise. </summary>
        public PdfRotation Rotation
        {
            get { return NativeMethods.FPDFPageGetRotation(Handle).ToEnum<PdfRotation>(); }
            set { NativeMethods.FPDFPageSetRotation(Handle, value.ToUint()); }
        }

        /// <summary> The text of the page, loaded on first use. </summary>
        public PdfTextpage PageText
        {
            get
            {
                if (_pageText == null)
                {
                    _pageText = PdfTextpage.Load(NativeMethods.FPDFTextLoadPage(Handle));
                }
                return _pageText;
            }
        }

        #region render

        /// <summary>
        /// Renders the page into an image of width by height pixels (height by width when rotate
        /// is a quarter or three quarter turn). The dpi is the image's resolution.
        /// </summary>
        public Image Render(int width, int height, float dpiX, float dpiY, PdfRotation rotate, PdfRenderFlags flags)
        {
            if (IsQuarterTurn(rotate))
            {
                var swap = width;
                width = height;
                height = swap;
            }
            return Render(width, height, 0, 0, width, height, dpiX, dpiY, rotate, flags);
        }

        /// <summary>
        /// Renders the area (clipX, clipY, clipWidth, clipHeight) of the page as it stands when
        /// the whole page is rendered at width by height pixels with rotate.
        /// </summary>
        public Image Render(int width, int height, int clipX, int clipY, int clipWidth, int clipHeight, float dpiX, float dpiY, PdfRotation rotate, PdfRenderFlags flags)
        {
            using (var bitmap = PdfBitmap.Create(clipWidth, clipHeight, true))
            {
                bitmap.FillRect(0, 0, clipWidth, clipHeight, Color.White);
                RenderTo(bitmap, -clipX, -clipY, width, height, rotate, flags);
                var image = bitmap.ToImage();
                image.SetResolution(dpiX, dpiY);
                return image;
            }
        }

        /// <summary> As Render, as a PNG stream positioned at its start. </summary>
        public Stream RenderStream(int width, int height, float dpiX, float dpiY, PdfRotation rotate, PdfRenderFlags flags)
        {
            using (var image = Render(width, height, dpiX, dpiY, rotate, flags))
            {
                return ToStream(image);
            }
        }

        /// <summary> As the clipped Render, as a PNG stream positioned at its start. </summary>
        public Stream RenderStream(int width, int height, int clipX, int clipY, int clipWidth, int clipHeight, float dpiX, float dpiY, PdfRotation rotate, PdfRenderFlags flags)
        {
            using (var image = Render(width, height, clipX, clipY, clipWidth, clipHeight, dpiX, dpiY, rotate, flags))
            {
                return ToStream(image);
            }
        }

        /// <summary>
        /// Draws the page into bounds, given in the graphics' page units. The page is rendered at
        /// dpiX by dpiY against the graphics' own resolution.
        /// </summary>
        public void Render(Graphics graphics, float dpiX, float dpiY, Rectangle bounds, PdfRotation rotation, PdfRenderFlags flags)
        {
            // The bounds count as pixels at the graphics' own resolution (libgdiplus converts no
            // page units), scaled to the resolution asked for.
            var width = (int)Math.Round(bounds.Width * dpiX / graphics.DpiX);
            var height = (int)Math.Round(bounds.Height * dpiY / graphics.DpiY);
            if (width <= 0 || height <= 0)
            {
                return;
            }
            using (var image = Render(width, height, 0, 0, width, height, dpiX, dpiY, rotation, flags))
            {
                graphics.DrawImage(image, bounds);
            }
        }

        private void RenderTo(PdfBitmap bitmap, int startX, int startY, int width, int height, PdfRotation rotate, PdfRenderFlags flags)
        {
            NativeMethods.FPDFRenderPageBitmap(bitmap.Handle, Handle, startX, startY, width, height, rotate.ToUint(), flags.ToFpdfRenderFlags());
            // Form fields are drawn on top when the flags ask for annotations.
            if (HasForm && (flags & PdfRenderFlags.Annotations) != 0)
            {
                _form.FFLDraw(bitmap, this, startX, startY, width, height, rotate, flags);
            }
        }

        private static bool IsQuarterTurn(PdfRotation rotate)
        {
            return rotate == PdfRotation.Rotate90 || rotate == PdfRotation.Rotate270;
        }

        private static Stream ToStream(Image image)
        {
            var stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            return stream;
        }

        #endregion

        #region text

        /// <summary>
        /// The index of the character at location (page space), or -1 where there is none.
        /// </summary>
        public int GetCharIndexAtPos(PointF location, double xTolerance, double yTolerance)
        {
            return NativeMethods.FPDFTextGetCharIndexAtPos(PageText.Handle, location.X, location.Y, xTolerance, yTolerance);
        }

        /// <summary>
        /// The span of the whole word at location. False where there is no character, or only
        /// white space or punctuation, there.
        /// </summary>
        public bool GetWordAtPosition(PointF location, double xTolerance, double yTolerance, out PageTextSpan span)
        {
            span = new PageTextSpan();
            var index = GetCharIndexAtPos(location, xTolerance, yTolerance);
            if (index < 0 || !IsWordChar(PageText.GetUnicode(index)))
            {
                return false;
            }
            var start = index;
            while (start > 0 && IsWordChar(PageText.GetUnicode(start - 1)))
            {
                start--;
            }
            var end = index;
            var count = PageText.CountChars();
            while (end + 1 < count && IsWordChar(PageText.GetUnicode(end + 1)))
            {
                end++;
            }
            span = new PageTextSpan(Index, start, end - start + 1);
            return true;
        }

        private static bool IsWordChar(char c)
        {
            return c != '\0' && !char.IsWhiteSpace(c) && !char.IsPunctuation(c);
        }

        #endregion

        #region links

        /// <summary> The page's link annotations, in page order. The page owns them. </summary>
        public List<PdfLink> GetLinks()
        {
            var links = new List<PdfLink>();
            var position = 0;
            while (NativeMethods.FPDFLinkEnumerate(Handle, ref position, out var link))
            {
                links.Add(PdfLink.Load(link));
            }
            return links;
        }

        /// <summary>
        /// The URLs written as plain text on the page. The caller disposes the result before the
        /// page.
        /// </summary>
        public PdfPagelink LoadWebLinks()
        {
            return PdfPagelink.Load(NativeMethods.FPDFLinkLoadWebLinks(PageText.Handle));
        }

        #endregion

        #region objects

        /// <summary>
        /// The fonts of the page's text objects, as wrappers over fonts that the page owns.
        /// </summary>
        public List<PdfFont> GetPageFonts()
        {
            var fonts = new List<PdfFont>();
            var count = NativeMethods.FPDFPageCountObjects(Handle);
            for (var i = 0; i < count; i++)
            {
                var obj = NativeMethods.FPDFPageGetObject(Handle, i);
                if (NativeMethods.FPDFPageObjGetType(obj) == (uint)PdfPageObjType.Text)
                {
                    var font = PdfFont.Load(NativeMethods.FPDFTextObjGetFont(obj), false);
                    if (!font.IsNull)
                    {
                        fonts.Add(font);
                    }
                }
            }
            return fonts;
        }

        /// <summary> The number of objects on the page. </summary>
        public int CountObjects()
        {
            return NativeMethods.FPDFPageCountObjects(Handle);
        }

        /// <summary> The object at index, owned by the page: do not dispose it. </summary>
        public PdfPageobject GetObject(int index)
        {
            return PdfPageobject.Load(NativeMethods.FPDFPageGetObject(Handle, index));
        }

        /// <summary> Adds a page object; the page owns it from then on. </summary>
        public void InsertObject(PdfPageobject pageObject)
        {
            NativeMethods.FPDFPageInsertObject(Handle, pageObject.Handle);
        }

        /// <summary> Writes the page's objects into its content, so that a save keeps them. </summary>
        public bool GenerateContent()
        {
            return NativeMethods.FPDFPageGenerateContent(Handle);
        }

        #endregion

        #region structure

        private FpdfStructtreeT _structTree;

        /// <summary>
        /// The page's top structure elements. They belong to the page's struct tree, which is
        /// loaded on first use and closed with the page.
        /// </summary>
        public List<PdfStructelement> GetStructElements()
        {
            if (_structTree.IsNull)
            {
                _structTree = NativeMethods.FPDFStructTreeGetForPage(Handle);
            }
            var elements = new List<PdfStructelement>();
            var count = NativeMethods.FPDFStructTreeCountChildren(_structTree);
            for (var i = 0; i < count; i++)
            {
                // A child that marks nothing on this page comes back null and is left out.
                var element = NativeMethods.FPDFStructTreeGetChildAtIndex(_structTree, i);
                if (!element.IsNull)
                {
                    elements.Add(PdfStructelement.Load(element));
                }
            }
            return elements;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _pageText?.Dispose();
                _pageText = null;
                NativeMethods.FPDFStructTreeClose(_structTree);
                if (HasForm)
                {
                    NativeMethods.FORMOnBeforeClosePage(Handle, _form.Handle);
                }
                NativeMethods.FPDFClosePage(Handle);
            }
            base.Dispose(true);
        }
    }
}
