using System;

namespace Pdfium.Net.Wrapper
{
    /// <summary> The document information that PdfDocument.GetInformation reads. </summary>
    public class Information
    {
        public string Creator { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string Keywords { get; set; }
        public string Producer { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? ModificationDate { get; set; }
        /// <summary> The PDF version, such as "V1.7". </summary>
        public string FileVersion { get; set; }
    }
}
