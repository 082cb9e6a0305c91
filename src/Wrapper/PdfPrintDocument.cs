using System;
using System.Drawing;
using System.Drawing.Printing;
using Pdfium.Net.Native.Enums;

namespace Pdfium.Net.Wrapper
{
    /// <summary>
    /// A PrintDocument that prints the pages of a PdfDocument the printer settings ask for (all,
    /// or FromPage to ToPage for SomePages), one sheet a page, drawn through the page's render code.
    /// </summary>
    public class PdfPrintDocument : PrintDocument
    {
        private readonly PdfDocument _document;
        private readonly PdfPrintSettings _settings;
        private int _currentPage;
        private int _endPage;

        public PdfPrintDocument(PdfDocument document, PdfPrintSettings settings)
        {
            _document = document ?? throw new ArgumentNullException(nameof(document));
            _settings = settings ?? new PdfPrintSettings(PdfPrintMode.CutMargin, null);
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            var some = PrinterSettings.PrintRange == PrintRange.SomePages;
            _currentPage = some ? PrinterSettings.FromPage - 1 : 0;
            _endPage = some ? Math.Min(PrinterSettings.ToPage, _document.PageCount) : _document.PageCount;
            base.OnBeginPrint(e);
        }

        /// <summary> A page wider than it is high asks for a landscape sheet. </summary>
        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            if (_currentPage < _endPage)
            {
                var size = _document.Pages[_currentPage].PageSize;
                e.PageSettings.Landscape = size.Width > size.Height;
                if (_settings.Margins != null)
                {
                    e.PageSettings.Margins = _settings.Margins;
                }
            }
            base.OnQueryPageSettings(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            if (_currentPage < _endPage)
            {
                var page = _document.Pages[_currentPage];
                var bounds = GetBounds(e, page.PageSize);
                var graphics = e.Graphics;
                page.Render(graphics, graphics.DpiX, graphics.DpiY, bounds, PdfRotation.Rotate0, PdfRenderFlags.PRINTING | PdfRenderFlags.Annotations);
            }
            _currentPage++;
            e.HasMorePages = _currentPage < _endPage;
            base.OnPrintPage(e);
        }

        /// <summary>
        /// Where the page goes, in the graphics' units (hundredths of an inch, measured from the
        /// printable area's corner): the whole sheet for CutMargin, the sheet less the page
        /// settings' margins for ShrinkToMargin, keeping the page's proportions. The area comes from
        /// PageBounds, not MarginBounds: for a landscape page Mono keeps the sheet portrait but turns
        /// MarginBounds.
        /// </summary>
        private Rectangle GetBounds(PrintPageEventArgs e, SizeF pageSize)
        {
            var settings = e.PageSettings;
            var sheet = e.PageBounds;
            var margins = settings.Margins;
            RectangleF area = _settings.Mode == PdfPrintMode.ShrinkToMargin
                ? new Rectangle(sheet.X + margins.Left, sheet.Y + margins.Top, sheet.Width - margins.Left - margins.Right, sheet.Height - margins.Top - margins.Bottom)
                : sheet;
            area.Offset(-settings.HardMarginX, -settings.HardMarginY);
            var scale = Math.Min(area.Width / pageSize.Width, area.Height / pageSize.Height);
            var width = pageSize.Width * scale;
            var height = pageSize.Height * scale;
            return Rectangle.Round(new RectangleF(
                area.X + (area.Width - width) / 2,
                area.Y + (area.Height - height) / 2,
                width,
                height));
        }
    }
}
