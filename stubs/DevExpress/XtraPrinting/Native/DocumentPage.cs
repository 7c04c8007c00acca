// Stand-in for the DevExpress WinForms suite (not served by any registry): the pages of a printed
// document, how a flow of bricks is cut into them, and a page drawn as a picture.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace DevExpress.XtraPrinting.Native
{
    /// <summary>Bricks laid out from the top down, with the places where a new page must begin.</summary>
    internal class BrickFlow
    {
        public List<Brick> Bricks { get; } = new List<Brick>();
        public List<float> PageBreaks { get; } = new List<float>();
        public float Height { get; set; }
    }

    internal class DocumentPage
    {
        public DocumentPage(SizeF size)
        {
            Size = size;
        }

        /// <summary>The page size in hundredths of an inch.</summary>
        public SizeF Size { get; }
        public List<Brick> Bricks { get; } = new List<Brick>();

        /// <summary>The page drawn on white at a resolution (dots per inch).</summary>
        public Bitmap Render(float dpi)
        {
            var bitmap = new Bitmap(Math.Max(1, (int)(Size.Width * dpi / 100)), Math.Max(1, (int)(Size.Height * dpi / 100)));
            bitmap.SetResolution(dpi, dpi);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                graphics.ScaleTransform(dpi / 100, dpi / 100);
                foreach (var brick in Bricks)
                    brick.Draw(graphics);
            }
            return bitmap;
        }

        /// <summary>
        /// Cuts the body flow into pages of a size: each page gets the top and bottom margin bricks,
        /// the page header under the top margin and the page footer over the bottom margin, and the body
        /// between them. A brick that does not fit under the previous ones starts a new page; so does a
        /// page break. With fitToPagesWidth above 0, a body wider than the space between the margins is
        /// scaled down to fit it.
        /// </summary>
        public static List<DocumentPage> Paginate(SizeF pageSize, Margins margins, int fitToPagesWidth,
            BrickFlow topMargin, BrickFlow bottomMargin, BrickFlow header, BrickFlow footer, BrickFlow body)
        {
            var usableWidth = pageSize.Width - margins.Left - margins.Right;
            var bodyWidth = body.Bricks.Count == 0 ? 0 : body.Bricks.Max(b => b.Bounds.Right) - margins.Left;
            var breaks = new List<float>(body.PageBreaks);
            if (fitToPagesWidth > 0 && usableWidth > 0 && bodyWidth > usableWidth)
            {
                var factor = usableWidth / bodyWidth;
                foreach (var brick in body.Bricks)
                    brick.Scale(margins.Left, factor);
                breaks = breaks.Select(b => b * factor).ToList();
            }
            breaks.Sort();

            var bodyTop = margins.Top + header.Height;
            var bodyHeight = Math.Max(1, pageSize.Height - margins.Bottom - footer.Height - bodyTop);
            var pages = new List<DocumentPage>();
            DocumentPage page = null;
            var pageStart = 0f;
            var nextBreak = 0;

            void NewPage(float start)
            {
                page = new DocumentPage(pageSize);
                pages.Add(page);
                pageStart = start;
                page.Bricks.AddRange(topMargin.Bricks);
                page.Bricks.AddRange(header.Bricks.Select(b => b.MovedBy(0, margins.Top)));
                page.Bricks.AddRange(footer.Bricks.Select(b => b.MovedBy(0, pageSize.Height - margins.Bottom - footer.Height)));
                page.Bricks.AddRange(bottomMargin.Bricks.Select(b => b.MovedBy(0, pageSize.Height - margins.Bottom)));
            }

            NewPage(0);
            var hasBody = false;
            foreach (var brick in body.Bricks.OrderBy(b => b.Bounds.Top))
            {
                for (; nextBreak < breaks.Count && breaks[nextBreak] <= brick.Bounds.Top; nextBreak++)
                    if (hasBody)
                    {
                        NewPage(breaks[nextBreak]);
                        hasBody = false;
                    }
                    else
                        pageStart = breaks[nextBreak];
                if (hasBody && brick.Bounds.Bottom - pageStart > bodyHeight && brick.Bounds.Top > pageStart)
                {
                    NewPage(brick.Bounds.Top);
                    hasBody = false;
                }
                page.Bricks.Add(brick.MovedBy(0, bodyTop - pageStart));
                hasBody = true;
            }
            return pages;
        }
    }
}
