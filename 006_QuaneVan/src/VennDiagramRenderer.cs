/*
 * Draws the layout computed by VennDiagramBuilder into a bitmap. It fills each circle with a
 * translucent color and writes the count labels at the mark points, tinted by the color
 * underneath. It then stacks a legend of color swatches and source names below the diagram. Render
 * is the entry point, and its order matters: circles first so the labels can sample their colors,
 * legend last because it replaces Plot with a taller image. The builder's CircleData and Marks
 * lists are changed in place by removals and by label position and text edits.
 */
namespace QuaneVan
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Summary description for VennDiagramRenderer.
    /// </summary>
    public class VennDiagramRenderer
    {
        /// <summary>
        /// Shared with the caller, so the list edits made in Render are also seen through the
        /// builder.
        /// </summary>
        private VennDiagramBuilder vennDiagramBuilder;
        /// <summary>
        /// One label per mark index, appended by HandleTexts to marks that sit too close together.
        /// </summary>
        private readonly string[] circleNames = { "\u03B1", "\u03B2", "\u03B3", "\u03B4", "\u03B5", "\u03B6", "\u03B7" };

        /// <summary>The image.</summary>
        public Image Plot = new Bitmap(600, 600);

        /// <summary>The farbe.</summary>
        private Color farbe = Color.Black;

        /// <summary>The font family.</summary>
        private FontFamily fontFamily = SystemFonts.DefaultFont.FontFamily;

        /// <summary>The font size.</summary>
        private float fontSize = 10;

        /// <summary>The font style.</summary>
        private FontStyle fontStyle = FontStyle.Bold;

        /// <summary>Initializes a new instance of the <see cref="VennDiagramRenderer"/> class.</summary>
        /// <param name="builder">The builder.</param>
        public VennDiagramRenderer(VennDiagramBuilder builder)
        {
            this.vennDiagramBuilder = builder;
        }

        /// <summary>Renders this instance.</summary>
        public void Render()
        {
            List<DataCircle> circleData = this.vennDiagramBuilder.CircleData;
            // Zero-radius circles get no fill, color or legend row, and colors are handed out
            // after this removal, so the nth remaining circle takes the nth color.
            circleData.RemoveAll(x => x.R == 0);
            // Dropping empty marks shifts the indices, so the labels HandleTexts picks follow the
            // remaining order.
            this.vennDiagramBuilder.Marks.RemoveAll(x => x.Text == "");
            Color[] colors =
            {
                Color.FromArgb(100, Color.Red),
                Color.FromArgb(100, Color.Green),
                Color.FromArgb(100, Color.Blue),
                Color.FromArgb(100, Color.Orange),
                Color.FromArgb(100, Color.Gold)
            };
           
            var ki = 0;
            foreach (DataCircle circle in circleData)
            {
                // The color stored on the circle is reused for its legend swatch.
                circle.Color = colors[ki++];
                this.DrawCircle(circle);
            }
            
            // Runs after all circles are filled because label colors are sampled from the plot
            // pixels.
            this.DrawText();

            // Last, because it swaps Plot for a larger image that includes the legend.
            this.AddCircleDescriptions(circleData);
        }

        private void DrawCircle(Circle circle)
        {
            float fx = circle.R;
            Color cc = circle.Color;
            // Converts center and radius to a bounding box; for X=300, Y=300, R=100 the ellipse
            // fills 200x200 starting at (200,200).
            float ox = circle.X - circle.R;
            float oy = circle.Y - circle.R;

            using (Graphics gr = Graphics.FromImage(this.Plot))
            {
                using (Pen pen = new Pen(cc))
                {
                    using (var brush = new SolidBrush(cc))
                    {
                        using (Font font = new Font(SystemFonts.DefaultFont.FontFamily, 10, FontStyle.Regular))
                        {
                            gr.SmoothingMode = SmoothingMode.AntiAlias;
                            gr.FillEllipse(brush, ox, oy, fx * 2, fx * 2);
                        }
                    }
                }
            }
        }

        private void AddCircleDescriptions(List<DataCircle> dataCircles)
        {
            int x = 10, y = 10;
            int textOffset = 25,
                rowHeight = 30,
                swatchSize = 15;
            // With no circles there is no legend, and Plot keeps its 600x600 size.
            if (dataCircles.Count == 0)
            {
                return;
            }

            // One 30-pixel row per circle; three circles give a 600x90 legend and a 600x690 final
            // image.
            Image legend = new Bitmap(600, dataCircles.Count * rowHeight);

            using (Graphics grafo = Graphics.FromImage(legend))
            {
                using (Font font = new Font(this.fontFamily, this.fontSize, FontStyle.Regular))
                {
                    using (Pen pen = new Pen(Color.DarkRed))
                    {
                        grafo.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                        grafo.SmoothingMode = SmoothingMode.AntiAlias;
                        
                        foreach (DataCircle circle in dataCircles)
                        {
                            // The limit passed is where the text starts (10 + 25 = 35), so names
                            // must fit in 565 pixels.
                            string text = this.GenerateName(circle.DataSourceName, grafo, font, x + textOffset);

                            using (var brush = new SolidBrush(circle.Color))
                            {
                                grafo.FillRectangle(brush, x, y, swatchSize, swatchSize);
                            }

                            using (var brush = new SolidBrush(this.farbe))
                            {
                                grafo.DrawString(text, font, brush, x + textOffset, y);
                            }

                            y += rowHeight;
                        }
                    }
                }
            }

            Image finalImage = new Bitmap(legend.Width, legend.Height + this.Plot.Height, PixelFormat.Format32bppArgb);

            using (Graphics gFinal = Graphics.FromImage(finalImage))
            {
                gFinal.CompositingMode = CompositingMode.SourceOver;
                gFinal.DrawImage(this.Plot, 0, 0);
                gFinal.DrawImage(legend, 0, this.Plot.Height);
            }

            this.Plot = finalImage;
        }

        private void DrawText()
        {
            using (var graphics = Graphics.FromImage(this.Plot))
            {
                using (var font = new Font(this.fontFamily, this.fontSize, this.fontStyle))
                {
                    // Positions are adjusted before color sampling, so colors are read at the
                    // shifted points.
                    this.HandleTexts(graphics, font);

                    foreach (TextPoint marcos in this.vennDiagramBuilder.Marks)
                    {
                        if (marcos.X > 0 && marcos.Y > 0)
                        {
                            // Takes the fill color under the label point with alpha 150, so the
                            // text matches its region.
                            marcos.Color = Color.FromArgb(150, ((Bitmap)this.Plot).GetPixel((int)marcos.X, (int)marcos.Y));
                        }
                    }

                    graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    foreach (TextPoint marcos in this.vennDiagramBuilder.Marks)
                    {
                        if (marcos.X > 0 && marcos.Y > 0)
                        {
                            // Subtracting half the measured size centers the text on the mark
                            // point.
                            var positionX = marcos.X - graphics.MeasureString(marcos.Text, font).Width / 2;
                            var positionY = marcos.Y - graphics.MeasureString(marcos.Text, font).Height / 2;
                            using (var brush = new SolidBrush(marcos.Color))
                            {
                                graphics.DrawString(marcos.Text, font, brush, positionX, positionY);
                            }
                        }
                    }
                }
            }
        }

        private string GenerateName(string text, Graphics grafo, Font font, float constant)
        {
            string sufix = " ...";

            // Size of the sufix.
            float widthSufix = grafo.MeasureString(sufix, font).Width;
            var st = (new StringBuilder(text));
            var insertSufix = false;
            var width = grafo.MeasureString(st.ToString(), font).Width;
            // The suffix width counts even before any cut, so a name that fits alone but not with
            // " ..." is still shortened. With a 565 limit and a 20-pixel suffix, a 560-pixel name
            // is trimmed until it is at most 545 wide.
            while (width + widthSufix > 600 - constant)
            {
                if (!insertSufix)
                {
                    insertSufix = true;
                }

                st.Remove(st.Length - 1, 1);
                width = grafo.MeasureString(st.ToString(), font).Width;
            }

            if (insertSufix)
            {
                st.Append(sufix);
            }

            return st.ToString();
        }

        private void HandleTexts(Graphics graphics, Font font)
        {
            var reportFields = this.vennDiagramBuilder.Marks;
             
            string aux = "PI";
            // The line height of a short sample string is the minimum spacing between two label
            // points.
            var auxSize = graphics.MeasureString(aux, font).Height;

            for (var i = 0; i < reportFields.Count; i++)
            {
                for (var y = i + 1; y < reportFields.Count; y++)
                {
                    var distance = Math.Sqrt(Math.Pow(reportFields[i].X - reportFields[y].X, 2) + Math.Pow(reportFields[i].Y - reportFields[y].Y, 2));
                    // Each close pair is pushed apart by one line in total. A mark near several
                    // others moves and gains a label once for each of them.
                    if (distance <= auxSize)
                    {
                        reportFields[i].Y -= auxSize / 2;
                        reportFields[i].Text += "\n" + this.circleNames[i] + " = ";

                        reportFields[y].Y += auxSize / 2;
                        reportFields[y].Text += "\n" + this.circleNames[y] + " = ";
                    }
                }
            }
        }
    }
}
