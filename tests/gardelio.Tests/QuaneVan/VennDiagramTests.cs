using System;
using System.Data;
using System.Drawing;
using QuaneVan;
using Xunit;

namespace gardelio.Tests.QuaneVan
{
    public class VennDiagramTests
    {
        private static bool Inside(TextPoint p, Circle c) =>
            Math.Pow(p.X - c.X, 2) + Math.Pow(p.Y - c.Y, 2) < c.R * c.R;

        private static double Overlap(Circle a, Circle b)
        {
            double d = Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2)), r1 = a.R, r2 = b.R;
            return r1 * r1 * Math.Acos((d * d + r1 * r1 - r2 * r2) / (2 * d * r1))
                   + r2 * r2 * Math.Acos((d * d + r2 * r2 - r1 * r1) / (2 * d * r2))
                   - 0.5 * Math.Sqrt((-d + r1 + r2) * (d + r1 - r2) * (d - r1 + r2) * (d + r1 + r2));
        }

        [Fact]
        public void TwoSourcesGiveProportionalCirclesLabelsAndImage()
        {
            var builder = new VennDiagramBuilder("Matches", "CRM", "ERP", "", 100, 50, 0, 20, 0, 0, 4, 0, 0, 0, 0, 2);

            Assert.Equal(2, builder.CircleData.Count);
            DataCircle a = builder.CircleData[0], b = builder.CircleData[1];
            Assert.Equal(new[] { "CRM", "ERP" }, new[] { a.DataSourceName, b.DataSourceName });
            Assert.Equal(2.0, a.R * a.R / (b.R * b.R), 2);
            Assert.Equal(0.2, Overlap(a, b) / (Math.PI * a.R * a.R), 2);

            Assert.Equal(new[] { "100", "50", "24" }, builder.Marks.ConvertAll(m => m.Text));
            Assert.True(Inside(builder.Marks[0], a) && !Inside(builder.Marks[0], b));
            Assert.True(Inside(builder.Marks[1], b) && !Inside(builder.Marks[1], a));
            Assert.True(Inside(builder.Marks[2], a) && Inside(builder.Marks[2], b));

            var renderer = new VennDiagramRenderer(builder);
            renderer.Render();
            Assert.Equal(new Size(600, 660), renderer.Plot.Size);
            var onlyA = ((Bitmap)renderer.Plot).GetPixel((int)(a.X - a.R * 0.9), (int)a.Y);
            Assert.True(onlyA.R > onlyA.G && onlyA.R > onlyA.B, onlyA.ToString());
        }

        [Fact]
        public void ThreeSourcesPlaceSevenLabelsInTheirRegions()
        {
            var builder = new VennDiagramBuilder("Matches", "A", "B", "C", 100, 80, 60, 20, 15, 10, 0, 0, 0, 5, 7, 3);

            Assert.Equal(3, builder.CircleData.Count);
            Assert.Equal(new[] { "100", "80", "60", "20", "15", "10", "7" }, builder.Marks.ConvertAll(m => m.Text));
            var c = builder.CircleData;
            bool[][] regions =
            {
                new[] { true, false, false }, new[] { false, true, false }, new[] { false, false, true },
                new[] { true, true, false }, new[] { true, false, true }, new[] { false, true, true },
                new[] { true, true, true }
            };
            for (var i = 0; i < regions.Length; i++)
                for (var k = 0; k < 3; k++)
                    Assert.True(regions[i][k] == Inside(builder.Marks[i], c[k]), $"label {i}, circle {k}");
            Assert.Equal(100.0 / 60, c[0].R * c[0].R / (c[2].R * c[2].R), 1);
        }

        [Fact]
        public void SourcesWithoutRecordsRenderThePlotWithoutALegend()
        {
            var renderer = new VennDiagramRenderer(new VennDiagramBuilder("Matches", "A", "B", "", 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0));
            renderer.Render();
            Assert.Equal(new Size(600, 600), renderer.Plot.Size);
        }

        [Fact]
        public void TableWithoutRequiredColumnsIsRefused()
        {
            var table = new DataTable();
            table.Columns.Add("DataSourceName");
            table.Columns.Add("RecordsA", typeof(int));
            table.Rows.Add("A", 1);
            table.Rows.Add("B", 2);

            Assert.Throws<ArgumentException>(() => new VennDiagramBuilder(table));
        }

        [Fact]
        public void ATableOfSourcesGivesLabelsOfItsCounts()
        {
            var table = new DataTable();
            foreach (var column in Enum.GetNames(typeof(SummaryReportFields1)))
                table.Columns.Add(column);
            table.Rows.Add("A", 100, 80, 20, 15, 50, 20, 15, 5);
            table.Rows.Add("B", 80, 20, 60, 10, 20, 60, 10, 5);

            var builder = new VennDiagramBuilder(table);
            builder.Build();
            Assert.Equal(new[] { "100", "80", "20" }, builder.Marks.ConvertAll(m => m.Text));

            // With a third source the triple overlap is its count, not a percentage.
            table.Rows.Add("C", 60, 15, 10, 35, 15, 10, 35, 5);
            builder = new VennDiagramBuilder(table);
            builder.Build();
            Assert.Equal(new[] { "100", "80", "60", "20", "15", "10", "5" }, builder.Marks.ConvertAll(m => m.Text));
        }
    }
}
