// Stand-in for the DevExpress WinForms suite (not served by any registry): a document's pages
// written as a PDF (each page a picture), as HTML (the texts, lines and pictures placed as on the
// page), as CSV (a line for each line of texts of a printed band, from left to right) and as the
// printing system's own document (the page pictures, which open again as pages).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace DevExpress.XtraPrinting.Native
{
    internal static class DocumentExport
    {
        /// <summary>Resolution of the page pictures in a PDF.</summary>
        private const float PdfDpi = 150;

        /// <summary>A PDF with one page for each document page (a blank one for an empty document), each a JPEG picture of the page.</summary>
        public static void WritePdf(IList<DocumentPage> pages, Stream stream)
        {
            if (pages.Count == 0)
                pages = new[] { new DocumentPage(new SizeF(850, 1100)) };
            var offsets = new List<long>();
            var ascii = Encoding.ASCII;
            void Write(string text)
            {
                var bytes = ascii.GetBytes(text);
                stream.Write(bytes, 0, bytes.Length);
            }
            void BeginObject(int number)
            {
                stream.Flush();
                offsets.Add(stream.Position);
                Write($"{number} 0 obj\n");
            }

            var start = stream.Position;
            Write("%PDF-1.4\n");
            // Objects: 1 catalog, 2 page tree, then page, contents and picture for each page.
            BeginObject(1);
            Write("<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            BeginObject(2);
            var kids = string.Join(" ", Enumerable.Range(0, pages.Count).Select(i => $"{3 + i * 3} 0 R"));
            Write($"<< /Type /Pages /Kids [{kids}] /Count {pages.Count} >>\nendobj\n");
            for (var i = 0; i < pages.Count; i++)
            {
                var number = 3 + i * 3;
                var width = pages[i].Size.Width * 0.72f;
                var height = pages[i].Size.Height * 0.72f;
                byte[] jpeg;
                int pixelWidth, pixelHeight;
                using (var picture = pages[i].Render(PdfDpi))
                using (var buffer = new MemoryStream())
                {
                    picture.Save(buffer, ImageFormat.Jpeg);
                    jpeg = buffer.ToArray();
                    pixelWidth = picture.Width;
                    pixelHeight = picture.Height;
                }
                var size = FormattableString.Invariant($"{width:0.##} {height:0.##}");
                var content = FormattableString.Invariant($"q {width:0.##} 0 0 {height:0.##} 0 0 cm /Im0 Do Q\n");

                BeginObject(number);
                Write($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {size}] /Resources << /XObject << /Im0 {number + 2} 0 R >> >> /Contents {number + 1} 0 R >>\nendobj\n");
                BeginObject(number + 1);
                Write($"<< /Length {content.Length} >>\nstream\n{content}endstream\nendobj\n");
                BeginObject(number + 2);
                Write($"<< /Type /XObject /Subtype /Image /Width {pixelWidth} /Height {pixelHeight} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length {jpeg.Length} >>\nstream\n");
                stream.Write(jpeg, 0, jpeg.Length);
                Write("\nendstream\nendobj\n");
            }
            stream.Flush();
            var xref = stream.Position - start;
            var table = new StringBuilder();
            table.Append($"xref\n0 {offsets.Count + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                table.Append($"{offset - start:D10} 00000 n \n");
            table.Append($"trailer\n<< /Size {offsets.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            Write(table.ToString());
        }

        /// <summary>An HTML page with one white box for each document page, holding its bricks where they are on the page.</summary>
        public static void WriteHtml(IList<DocumentPage> pages, TextWriter writer, HtmlExportOptions options)
        {
            writer.WriteLine("<!DOCTYPE html>");
            writer.WriteLine("<html><head><meta charset=\"utf-8\"></head><body style=\"background:#e0e0e0\">");
            foreach (var page in pages)
            {
                writer.WriteLine(FormattableString.Invariant(
                    $"<div style=\"position:relative;margin:10px auto;background:#fff;width:{page.Size.Width * 0.96f:0.#}px;height:{page.Size.Height * 0.96f:0.#}px\">"));
                foreach (var brick in page.Bricks)
                    brick.WriteHtml(writer, options);
                writer.WriteLine("</div>");
            }
            writer.WriteLine("</body></html>");
            writer.Flush();
        }

        /// <summary>A line for each printed band's texts that stand at the same height, ordered from left to right; page by page.</summary>
        public static void WriteCsv(IList<DocumentPage> pages, TextWriter writer)
        {
            foreach (var page in pages)
            {
                var rows = page.Bricks.Where(b => !string.IsNullOrEmpty(b.Text))
                    .GroupBy(b => (b.Row, Top: (int)Math.Round(b.Bounds.Top))).OrderBy(g => g.Key.Top);
                foreach (var row in rows)
                    writer.WriteLine(string.Join(",", row.OrderBy(b => b.Bounds.Left).Select(b => CsvField(b.Text))));
            }
            writer.Flush();
        }

        private const string DocumentMark = "PrintingSystemDocument 1";

        /// <summary>The mark, the page count, then for each page its size and a PNG picture of it (at the PDF resolution).</summary>
        public static void WriteDocument(IList<DocumentPage> pages, Stream stream)
        {
            using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                writer.Write(DocumentMark);
                writer.Write(pages.Count);
                foreach (var page in pages)
                    using (var picture = page.Render(PdfDpi))
                    using (var buffer = new MemoryStream())
                    {
                        picture.Save(buffer, ImageFormat.Png);
                        writer.Write(page.Size.Width);
                        writer.Write(page.Size.Height);
                        writer.Write((int)buffer.Length);
                        writer.Write(buffer.ToArray());
                    }
            }
        }

        /// <summary>The pages of a file WriteDocument wrote, each one picture over the whole page.</summary>
        public static List<DocumentPage> ReadDocument(Stream stream)
        {
            using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                if (reader.ReadString() != DocumentMark)
                    throw new InvalidDataException("The file is not a printing system document.");
                var pages = new List<DocumentPage>();
                for (var count = reader.ReadInt32(); pages.Count < count;)
                {
                    var page = new DocumentPage(new SizeF(reader.ReadSingle(), reader.ReadSingle()));
                    var png = reader.ReadBytes(reader.ReadInt32());
                    page.Bricks.Add(new ImageBrick
                    {
                        Bounds = new RectangleF(PointF.Empty, page.Size),
                        Image = Image.FromStream(new MemoryStream(png)),
                        Stretch = true
                    });
                    pages.Add(page);
                }
                return pages;
            }
        }

        private static string CsvField(string text) =>
            text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
    }
}
