/*
 * Reads document-level facts from an unencrypted tagged fixture and a password-protected one. The
 * tests cover the info dictionary and its dates, permissions and file identifiers, and page
 * labels. They also cover viewer preferences, embedded files, document JavaScript, signatures, the
 * structure tree with its attributes, and XFA packets. The protected file serves as the case where
 * entries are absent, fixing each method's default: empty strings, -1, zero counts or null
 * handles.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Pdfium.Net.Native;
using Pdfium.Net.Native.Enums;
using Pdfium.Net.Wrapper;
using Xunit;

namespace Pdfium.Net.Tests
{
    public class InformationTests
    {
        /// <summary>
        /// Resolves fixture names against the Data folder beside the running assembly.
        /// </summary>
        private static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);

        private static PdfDocument Tagged() => PdfDocument.Load(Data("info-tagged.pdf"));

        /// <summary>
        /// The user password is the default; passing owner opens the same file with owner rights.
        /// </summary>
        private static PdfDocument Protected(string password = "user") => PdfDocument.Load(Data("info-protected.pdf"), password);

        [Fact]
        public void InformationGivesMetadataDatesAndVersion()
        {
            using (var doc = Tagged())
            {
                var info = doc.GetInformation();
                Assert.Equal(new[] { "Test Title", "Ann Author", "Subj", "k1, k2", "Hand", "Pen" },
                    new[] { info.Title, info.Author, info.Subject, info.Keywords, info.Creator, info.Producer });
                // Both dates carry a zone, so they are compared after conversion to UTC. The
                // version comes back both as the text V2.0 and as the integer 20.
                Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5), info.CreationDate.Value.ToUniversalTime());
                Assert.Equal(new DateTime(2024, 6, 7, 2, 39, 10), info.ModificationDate.Value.ToUniversalTime());
                Assert.Equal("V2.0", info.FileVersion);
                Assert.Equal(20, doc.GetFileVersion());
                Assert.Equal("Pen", doc.GetMetaText("Producer"));
                // A key absent from the info dictionary yields an empty string, not null.
                Assert.Equal("", doc.GetMetaText("Missing"));
            }
        }

        [Fact]
        public void InformationReadsUnicodeDatesWithoutZoneAndAnyCulture()
        {
            // Switching to de-DE checks that date parsing ignores the culture. The finally block
            // restores the thread's culture so later tests run as before.
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                using (var doc = Protected())
                {
                    var info = doc.GetInformation();
                    // A title outside ASCII checks Unicode decoding. This creation date has no
                    // zone, so it is compared as is. Absent entries give null for a date and an
                    // empty string for text.
                    Assert.Equal("\u00C4\u00DF\u20AC", info.Title);
                    Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5), info.CreationDate);
                    Assert.Null(info.ModificationDate);
                    Assert.Equal("", info.Author);
                    Assert.Equal("V1.7", info.FileVersion);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SecurityIdentityAndPageLabels()
        {
            using (var doc = Tagged())
            {
                // The unencrypted file reports -1 for both permission values and for the handler
                // revision.
                Assert.Equal(-1, doc.GetDocPermissions());
                Assert.Equal(-1, doc.GetDocUserPermissions());
                Assert.Equal(-1, doc.GetSecurityHandlerRevision());
                // Identifiers come back as raw bytes held in a string, so the expected values are
                // built from hex by Latin1.
                Assert.Equal(Latin1("A1B2C3D4E5F60718293A4B5C6D7E8F00"), doc.GetFileIdentifier(PdfFileidType.Permanent));
                Assert.Equal(Latin1("31415926535897932384626433832795"), doc.GetFileIdentifier(PdfFileidType.Changing));
                Assert.Equal("iv", doc.GetPageLabel(0));
                Assert.Equal("A-1", doc.GetPageLabel(1));
            }
            using (var doc = Protected())
            {
                // With the user password, both permission readings agree and the handler revision
                // is 6. The permanent identifier is 16 bytes long.
                Assert.Equal(-3392, doc.GetDocPermissions());
                Assert.Equal(-3392, doc.GetDocUserPermissions());
                Assert.Equal(6, doc.GetSecurityHandlerRevision());
                Assert.Equal(16, doc.GetFileIdentifier(PdfFileidType.Permanent).Length);
                // A file with no page labels gives an empty string as the label.
                Assert.Equal("", doc.GetPageLabel(0));
            }
        }

        private static string Latin1(string hex)
        {
            // Each pair of hex digits becomes one byte, and ISO-8859-1 maps every byte to the char
            // with the same code. So 32 hex digits give a 16-char string, and an odd last digit is
            // dropped.
            var bytes = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            return Encoding.GetEncoding("ISO-8859-1").GetString(bytes);
        }

        [Fact]
        public void ViewerPreferences()
        {
            using (var doc = Tagged())
            {
                // The tagged file turns print scaling off, asks for 3 copies and flips on the long
                // edge. Its page range holds four numbers, read one at a time.
                Assert.False(doc.VIEWERREFGetPrintScaling());
                Assert.Equal(3, doc.VIEWERREFGetNumCopies());
                var range = doc.VIEWERREFGetPrintPageRange();
                Assert.Equal(4, range.VIEWERREFGetPrintPageRangeCount());
                Assert.Equal(new[] { 0, 0, 1, 1 }, Enumerable.Range(0, 4).Select(i => range.VIEWERREFGetPrintPageRangeElement(i)));
                Assert.Equal(PdfDuplexType.DuplexFlipLongEdge, doc.VIEWERREFGetDuplex());
                Assert.Equal("R2L", doc.VIEWERREFGetName("Direction"));
            }
        }

        [Fact]
        public void AttachmentsAreAddedAndDeleted()
        {
            using (var doc = Tagged())
            {
                // Trace: hello.txt exists, so adding it again returns null. bä.txt is added once
                // and a repeat is null, giving 2. Deleting index 0 leaves one attachment, so index
                // 1 is out of range for both delete and get.
                Assert.Equal(1, doc.GetDocAttachmentCount());
                Assert.False(doc.GetDocAttachment(0).IsNull);
                Assert.True(doc.AddDocAttachment("hello.txt").IsNull);
                Assert.False(doc.AddDocAttachment("b\u00E4.txt").IsNull);
                Assert.True(doc.AddDocAttachment("b\u00E4.txt").IsNull);
                Assert.Equal(2, doc.GetDocAttachmentCount());
                Assert.True(doc.DeleteDocAttachment(0));
                Assert.False(doc.DeleteDocAttachment(1));
                Assert.Equal(1, doc.GetDocAttachmentCount());
                Assert.True(doc.GetDocAttachment(1).IsNull);
            }
        }

        [Fact]
        public void AttachmentNamesAndContentSurviveSave()
        {
            // The content holds a zero byte, bytes at and above 0x80 and a newline, so the round
            // trip must keep arbitrary binary data.
            var content = new byte[] { (byte)'c', 0, 0x80, 0xFF, (byte)'\n' };
            var first = new MemoryStream();
            var second = new MemoryStream();
            using (var doc = Tagged())
            {
                // AddDocAttachment hands back the new entry, which AttachmentSetFile then fills.
                Assert.True(doc.AttachmentSetFile(doc.AddDocAttachment("b.txt"), Encoding.ASCII.GetBytes("bee")));
                doc.Save(first);
            }
            using (var doc = PdfDocument.Load(first.ToArray()))
            {
                // The names are sorted before comparing, so the check does not depend on the order
                // attachments are listed in.
                Assert.Equal(new[] { "b.txt", "hello.txt" }, Enumerable.Range(0, 2).Select(i => doc.AttachmentGetName(doc.GetDocAttachment(i))).OrderBy(n => n));
                Assert.True(doc.AttachmentSetFile(doc.AddDocAttachment("c.txt"), content));
                doc.Save(second);
            }
            using (var doc = PdfDocument.Load(second.ToArray()))
            {
                Assert.Equal(3, doc.GetDocAttachmentCount());
                // Maps each name to its content. ToDictionary throws if two attachments share a
                // name.
                var files = Enumerable.Range(0, 3).Select(doc.GetDocAttachment).ToDictionary(doc.AttachmentGetName, doc.AttachmentGetFile);
                Assert.Equal(content, files["c.txt"]);
                Assert.Equal("bee", Encoding.ASCII.GetString(files["b.txt"]));
            }
        }

        [Fact]
        public void JavaScriptActions()
        {
            using (var doc = Tagged())
            {
                Assert.Equal(1, doc.DocGetJavaScriptActionCount());
                // The action is disposed by its using block. Index 1 is past the single action and
                // comes back null.
                using (var action = doc.DocGetJavaScriptAction(0))
                {
                    Assert.Equal("init", action.GetName());
                    Assert.Equal("app.alert(1);", action.FPDFJavaScriptActionGetScript());
                }
                Assert.True(doc.DocGetJavaScriptAction(1).IsNull);
            }
        }

        [Fact]
        public void Signatures()
        {
            using (var doc = Tagged())
            {
                Assert.Equal(1, doc.GetSignatureCount());
                var signature = doc.GetSignatureObject(0);
                Assert.Equal("adbe.pkcs7.detached", signature.GetSubFilter());
                Assert.Equal(new byte[] { 1, 2, 0xA0, 0xFF }, signature.GetContents());
                // The byte range arrives as a byte array. Every 4 bytes are read as one Int32 in
                // the machine's byte order, giving 0, 100, 200 and 50.
                var range = signature.GetByteRange();
                Assert.Equal(new[] { 0, 100, 200, 50 }, Enumerable.Range(0, range.Length / 4).Select(i => BitConverter.ToInt32(range, i * 4)));
                Assert.Equal("Reason \u0394", signature.GetReason());
                // The signing time comes back as the raw PDF date string, zone included, not a
                // parsed DateTime.
                Assert.Equal("D:20240102030405+01'00'", signature.GetTime());
                Assert.Equal(2, signature.GetDocMDPPermission());
            }
        }

        [Fact]
        public void StructureElementsOfATaggedPage()
        {
            using (var doc = Tagged())
            {
                // CatalogIsTagged returns an int: 1 here and 0 for the protected file.
                Assert.Equal(1, doc.CatalogIsTagged());
                // Assert.Single checks that page 0 has exactly one top element and returns it.
                var top = Assert.Single(doc.Pages[0].GetStructElements());
                // Page 2 marks no structure, so it lists none.
                Assert.Empty(doc.Pages[1].GetStructElements());
                Assert.Equal("Document", top.GetStructType());
                Assert.Equal("Doc", top.GetTitle());
                Assert.True(top.GetParent().IsNull);
                Assert.Equal(2, top.ChildrenCount());

                var p = top.GetChildAtIndex(0);
                Assert.Equal(new[] { "P", "StructElem", "Para", "A paragraph", "Hello", "en-US", "p1" },
                    new[] { p.GetStructType(), p.GetObjType(), p.GetTitle(), p.GetAltText(), p.GetActualText(), p.GetLang(), p.GetID() });
                Assert.Equal("Document", p.GetParent().GetStructType());
                // The paragraph points at marked content ID 0, holds exactly one ID, and that ID
                // is also read by index.
                Assert.Equal(0, p.GetMarkedContentID());
                Assert.Equal(1, p.GetMarkedContentIdCount());
                Assert.Equal(0, p.GetMarkedContentIdAtIndex(0));
                Assert.Equal("Center", p.GetStringAttribute("TextAlign"));

                var span = top.GetChildAtIndex(1);
                Assert.Equal("Span", span.GetStructType());
                Assert.Equal(1, span.ChildrenCount());
                // The span's only child is a marked-content reference, not an element, so the
                // element lookup is null while the ID lookup gives 1.
                Assert.True(span.GetChildAtIndex(0).IsNull);
                Assert.Equal(1, span.GetChildMarkedContentID(0));
            }
        }

        [Fact]
        public void StructureAttributesByNameAndType()
        {
            using (var doc = Tagged())
            {
                var p = doc.Pages[0].GetStructElements()[0].GetChildAtIndex(0);
                // The paragraph has two attribute objects. The first holds four keys, listed in
                // sorted order, including O.
                Assert.Equal(2, p.GetAttributeCount());
                var layout = p.GetAttributeAtIndex(0);
                Assert.Equal(4, layout.GetAttrCount());
                Assert.Equal(new[] { "Checked", "O", "SpaceBefore", "TextAlign" }, Enumerable.Range(0, 4).Select(layout.GetAttrName));
                // The types follow PDFium's object codes: 1 boolean, 2 number, 3 string, 4 name,
                // and 0 for a missing key. TextAlign is a name, so reading it as a string works
                // but reading it as a number throws.
                Assert.Equal(new[] { 1, 2, 4, 0 }, new[] { "Checked", "SpaceBefore", "TextAlign", "Missing" }.Select(layout.GetAttrType));
                Assert.Equal(1, layout.GetAttrBooleanValue("Checked"));
                Assert.Equal(3.5f, layout.GetAttrNumberValue("SpaceBefore"));
                Assert.Equal("Center", layout.GetAttrStringValue("TextAlign"));
                Assert.Throws<PdfException>(() => layout.GetAttrNumberValue("TextAlign"));
                // A missing key read as a string gives an empty string rather than an exception.
                Assert.Equal("", layout.GetAttrStringValue("Missing"));

                var table = p.GetAttributeAtIndex(1);
                Assert.Equal(3, table.GetAttrType("Summary"));
                Assert.Equal("Sum", table.GetAttrStringValue("Summary"));
            }
        }

        [Fact]
        public void FileFactsAndXfaPackets()
        {
            var bytes = File.ReadAllBytes(Data("info-tagged.pdf"));
            using (var doc = PdfDocument.Load(bytes))
            {
                Assert.True(doc.DocumentHasValidCrossReferenceTable());
                // Assert.Single checks there is one trailer end and returns its offset. The bytes
                // before that offset must end in %%EOF once trailing whitespace is trimmed.
                var end = Assert.Single(doc.GetTrailerEnds());
                Assert.EndsWith("%%EOF", Encoding.ASCII.GetString(bytes, 0, end).TrimEnd());
                Assert.Equal(0, doc.GetAvailFirstPageNum());
                Assert.Equal(3, doc.GetFormType());
                // The tagged file carries two XFA packets, template then datasets, and the
                // datasets content reads back as text.
                Assert.Equal(2, doc.GetXFAPacketCount());
                Assert.Equal("template", doc.GetXFAPacketName(0));
                Assert.Equal("datasets", doc.GetXFAPacketName(1));
                Assert.Equal("<xfa:datasets/>", doc.GetXFAPacketContent(1));
            }
            using (var doc = Protected())
            {
                // The protected file has no XFA, so LoadXFA fails and the form type is 0.
                Assert.Equal(0, doc.GetXFAPacketCount());
                Assert.False(doc.LoadXFA());
                Assert.Equal(0, doc.GetFormType());
            }
        }

        [Fact]
        public void PlainPdfGivesDefaultsAndEmptyLists()
        {
            // ISO-8859-1 turns each byte into one char and back unchanged, so only the 1 inserted
            // after startxref alters the file. The document still loads, but its cross-reference
            // table is reported invalid.
            var text = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(Data("info-tagged.pdf")));
            var broken = Encoding.GetEncoding("ISO-8859-1").GetBytes(text.Replace("startxref\n", "startxref\n1"));
            using (var doc = PdfDocument.Load(broken))
            {
                Assert.False(doc.DocumentHasValidCrossReferenceTable());
            }
            using (var doc = Protected("owner"))
            {
                // With the owner password, the document permissions change to -4 while the user
                // permissions stay -3392, so the two methods read different values.
                Assert.Equal(-4, doc.GetDocPermissions());
                Assert.Equal(-3392, doc.GetDocUserPermissions());
                // This file sets no viewer preferences, so each reads its default: scaling on, one
                // copy, a null range, undefined duplex and an empty name. It also has no
                // attachments, scripts, signatures or tags.
                Assert.True(doc.VIEWERREFGetPrintScaling());
                Assert.Equal(1, doc.VIEWERREFGetNumCopies());
                Assert.True(doc.VIEWERREFGetPrintPageRange().IsNull);
                Assert.Equal(PdfDuplexType.DuplexUndefined, doc.VIEWERREFGetDuplex());
                Assert.Equal("", doc.VIEWERREFGetName("Direction"));
                Assert.Equal(0, doc.GetDocAttachmentCount());
                Assert.Equal(0, doc.DocGetJavaScriptActionCount());
                Assert.Equal(0, doc.GetSignatureCount());
                Assert.Equal(0, doc.CatalogIsTagged());
                Assert.Empty(doc.Pages[0].GetStructElements());
            }
        }
    }
}
