/*
 * Command-line demo that opens the PDF named by the first argument, prints its page count and
 * information fields, and lists every match of the second argument with its page and character
 * index. It then renders the first page to a PNG next to the PDF. The image's using block sits
 * inside the document's, so the image is disposed before the document it was rendered from.
 */
using System;
using System.Drawing.Imaging;
using Pdfium.Net.Wrapper;

namespace Pdfium.Net.Example
{
    /// <summary>
    /// Prints a PDF's page count, information and the matches of a word, and renders page 1 to
    /// a PNG file beside the PDF.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Pdfium.Net.Example.exe <file.pdf> <word>");
                // Exit code 2 marks a usage error and a finished run returns 0; an exception from
                // loading, searching or rendering ends the program before either return.
                return 2;
            }
            using (var document = PdfDocument.Load(args[0]))
            {
                Console.WriteLine($"pages: {document.PageCount}");
                var information = document.GetInformation();
                Console.WriteLine($"title: {information.Title}");
                Console.WriteLine($"author: {information.Author}");
                Console.WriteLine($"creator: {information.Creator}");
                Console.WriteLine($"producer: {information.Producer}");
                Console.WriteLine($"created: {information.CreationDate}");
                Console.WriteLine($"version: {information.FileVersion}");

                var matches = document.Search(args[1], false, false);
                Console.WriteLine($"matches of \"{args[1]}\": {matches.Items.Count}");
                foreach (var match in matches.Items)
                {
                    // Page is zero-based (Render takes 0 for page 1), so 1 is added for display;
                    // the character index is printed unchanged.
                    Console.WriteLine($"  page {match.Page + 1}, character {match.TextSpan.Index}: {match.Text}");
                }

                // ChangeExtension with null strips the extension, so "report.pdf" gives
                // "report-page1.png" in the same folder.
                var output = System.IO.Path.ChangeExtension(args[0], null) + "-page1.png";
                using (var image = document.Render(0, 96, 96, false))
                {
                    image.Save(output, ImageFormat.Png);
                }
                Console.WriteLine($"page 1: {output}");
            }
            return 0;
        }
    }
}
