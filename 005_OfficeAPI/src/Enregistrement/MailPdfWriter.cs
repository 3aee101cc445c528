/*
 * Lays out a mail as a list of text lines, each with a font, then draws them down the page in
 * steps of 14 points. A new page starts whenever the next line would fall below the bottom margin.
 * The header lines are bold and are followed by one blank line and then the body.
 */
using PdfSharpCore.Drawing;
using PdfSharpCore.Drawing.Layout;
using PdfSharpCore.Pdf;
using System;
using System.Collections.Generic;

namespace OfficeAPI.Enregistrement
{
    /// <summary>
    /// Saves a mail as a PDF document: a header (from, to, date, subject) and the body, over as
    /// many pages as it takes.
    /// </summary>
    public static class MailPdfWriter
    {
        /// <summary>
        /// Used as the left margin, the first line's position on each page and the bottom limit.
        /// </summary>
        private const double Margin = 50;

        public static void Write(string path, string from, string to, DateTime sentOn, string subject, string body)
        {
            var document = new PdfDocument();
            document.Info.Title = subject ?? string.Empty;
            var font = new XFont("DejaVu Sans", 10, XFontStyle.Regular);
            var bold = new XFont("DejaVu Sans", 10, XFontStyle.Bold);

            var lines = new List<Tuple<string, XFont>>
            {
                Tuple.Create("From: " + from, bold),
                Tuple.Create("To: " + to, bold),
                Tuple.Create("Date: " + sentOn.ToString("yyyy-MM-dd HH:mm"), bold),
                Tuple.Create("Subject: " + subject, bold),
                Tuple.Create(string.Empty, font)
            };
            // Windows line breaks become single ones before splitting, so each body line is
            // wrapped on its own.
            foreach (string line in (body ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
                lines.Add(Tuple.Create(line, font));

            PdfPage page = null;
            XGraphics graphics = null;
            double y = 0;
            foreach (var line in lines)
            {
                foreach (string part in Wrap(line.Item1, 95))
                {
                    // Example: with a page height of 842 points the limit is 792, so lines sit at
                    // 50, 64 and so on up to 792, which is 54 lines per page. The first page is
                    // created lazily here, and the previous page's graphics are disposed first.
                    if (page == null || y > page.Height.Point - Margin)
                    {
                        graphics?.Dispose();
                        page = document.AddPage();
                        graphics = XGraphics.FromPdfPage(page);
                        y = Margin;
                    }
                    graphics.DrawString(part, line.Item2, XBrushes.Black, new XPoint(Margin, y));
                    y += 14;
                }
            }
            graphics?.Dispose();
            document.Save(path);
        }

        private static IEnumerable<string> Wrap(string text, int width)
        {
            // An empty line still yields one empty piece, so blank lines keep their height.
            // Otherwise the text is cut every 95 characters: 200 characters give 95, 95 and 10.
            if (text.Length == 0)
                yield return text;
            for (int i = 0; i < text.Length; i += width)
                yield return text.Substring(i, Math.Min(width, text.Length - i));
        }
    }
}
