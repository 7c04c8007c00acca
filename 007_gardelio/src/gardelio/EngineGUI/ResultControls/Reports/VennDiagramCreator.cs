/*
 * Turns an intersection summary table of up to three data sources into a Venn diagram bitmap. The
 * DataTable constructor reads each row's totals and shared counts into a 3x3 grid. It copies the
 * titles and counts into private properties and passes them to a VennDiagramBuilder. CreateDiagram
 * later renders that builder. A private method formats the same counts as a chart-service query
 * string.
 */
using System;
using System.Text;
using System.Drawing;
using System.Data;
using gardelio.FuzzyDups;
using QuaneVan;
namespace gardelio.EngineGUI.ResultControls.Reports
{
	public class VennDiagramCreator
	{
		private string _diagramTitle;
		private string _titleA;
		private string _titleB;
		private string _titleC;
		private int _countA;
		private int _countB;
		private int _countC;
		private int _countAB;
		private int _countAC;
		private int _countBC;
		private int _countABC;
		private int _sourcesCount;
		/// <summary>
		/// Assigned only in the DataTable constructor, and CreateDiagram renders from it.
		/// </summary>
		private VennDiagramBuilder _diagramBuilder;

		/// <summary>
		/// draw venn diagram
		/// </summary>
		/// <param name="diagramTitle">diagram title</param>
		/// <param name="titleA">source A path</param>
		/// <param name="titleB">source B path</param>
		/// <param name="titleC">source C path</param>
		/// <param name="countA">source A count</param>
		/// <param name="countB">B source count</param>
		/// <param name="countC">C source count</param>
		/// <param name="countAB">common AB</param>
		/// <param name="countAC">AC</param>
		/// <param name="countBC">BC</param>
		/// <param name="countABC">ABC</param>
		/// <param name="sourcesCount">no of file sources</param>
		public VennDiagramCreator(string diagramTitle, string titleA, string titleB, string titleC, int countA, int countB, int countC, int countAB, int countAC, int countBC, int countABC, int sourcesCount)
		{
		}

		/// <summary>
		/// draw venn diagram
		/// </summary>
		public VennDiagramCreator() : this(" ", "A", "B", "C", 0, 0, 0, 0, 0, 0, 0, 0)
		{
		}

		/// <summary>
		/// groups selected for intersection reports, we we plot only between 1 to 3 groups
		/// the calculations of values are performed on the datatable before passing it to here
		/// </summary>
		/// <param name="intersectionTable">intersection report table</param>
		public VennDiagramCreator(DataTable intersectionTable)
		{
			// Row i is source i (A, B, C). Cell [i, j] holds the records of source i shared with
			// source j, and the diagonal [i, i] holds source i's total. For example, row 0 with
			// TotalRecords 100 and RecordsB 20 gives [0,0]=100 and [0,1]=20.
			int[,] sourceCount = new int[3, 3];
			string[] fileNames = new string[3];
			int groupABCCount = 0;
			int recordABCCount = 0;
			// Always fills three slots. Table rows past the third are ignored, and a missing row
			// leaves an empty name and zero counts.
			for (int i = 0; i < 3; i++)
			{
				if (i < intersectionTable.Rows.Count)
				{
					DataRow row = intersectionTable.Rows[i];
					fileNames[i] = (string)(row[SummaryReportFields.DataSourceName.ToString()]);
					// Unboxing with (int) needs each field to hold a boxed int; a DBNull or
					// another numeric type throws InvalidCastException.
					sourceCount[i, 0] = (i == 0) ? (int)(row[SummaryReportFields.TotalRecords.ToString()]) : (int)(row[SummaryReportFields.RecordsA.ToString()]);
					sourceCount[i, 1] = (i == 1) ? (int)(row[SummaryReportFields.TotalRecords.ToString()]) : (int)(row[SummaryReportFields.RecordsB.ToString()]);
					sourceCount[i, 2] = (i == 2) ? (int)(row[SummaryReportFields.TotalRecords.ToString()]) : (int)(row[SummaryReportFields.RecordsC.ToString()]);
					// the ABC instersecting count is common to all three set
					groupABCCount = (int)(row[SummaryReportFields.GroupsABC.ToString()]);
					// Every present row overwrites both ABC values, so the last row read supplies
					// them.
					recordABCCount = (int)(row[SummaryReportFields.RecordsABC.ToString()]);
				}
				else
				{
					fileNames[i] = string.Empty;
					sourceCount[i, 0] = 0;
					sourceCount[i, 1] = 0;
					sourceCount[i, 2] = 0;
				}
			}

			TitleA = fileNames[0];
			TitleB = fileNames[1];
			TitleC = fileNames[2];
			CountA = sourceCount[0, 0];
			CountB = sourceCount[1, 1];
			CountC = sourceCount[2, 2];
			// Pair counts come from the upper triangle, read from the lower-numbered source's row.
			// The builder also receives the mirrored cells [1,0], [2,0] and [2,1] from the other
			// rows.
			CountAB = sourceCount[0, 1];
			CountAC = sourceCount[0, 2];
			CountBC = sourceCount[1, 2];
			CountABC = groupABCCount;
			// This is the raw row count, which can exceed three although only three slots were
			// filled.
			SourcesCount = intersectionTable.Rows.Count;
			// Passes an empty diagram title. CountABC is the ABC group count, while recordABCCount
			// is the ABC record count.
			_diagramBuilder = new VennDiagramBuilder("",
				TitleA, TitleB, TitleC,
				CountA, CountB, CountC,
				CountAB, CountAC, CountBC, sourceCount[1, 0], sourceCount[2, 0], sourceCount[2, 1], CountABC,
				recordABCCount,
				SourcesCount);
		}

		private string DiagramTitle
		{
			get { return _diagramTitle; }
			set { _diagramTitle = value; }
		}

		private string TitleA
		{
			get { return _titleA; }
			set { _titleA = value; }
		}

		private string TitleB
		{
			get { return _titleB; }
			set { _titleB = value; }
		}

		private string TitleC
		{
			get { return _titleC; }
			set { _titleC = value; }
		}

		private int CountA
		{
			get { return _countA; }
			set { _countA = value; }
		}

		private int CountB
		{
			get { return _countB; }
			set { _countB = value; }
		}

		private int CountC
		{
			get { return _countC; }
			set { _countC = value; }
		}

		private int CountAB
		{
			get { return _countAB; }
			set { _countAB = value; }
		}

		private int CountAC
		{
			get { return _countAC; }
			set { _countAC = value; }
		}

		private int CountBC
		{
			get { return _countBC; }
			set { _countBC = value; }
		}

		private int CountABC
		{
			get { return _countABC; }
			set { _countABC = value; }
		}

		private int SourcesCount
		{
			get { return _sourcesCount; }
			set { _sourcesCount = value; }
		}

		/// <summary>
		/// Renders the builder's state and returns the plot; the cast throws InvalidCastException
		/// if Plot is not a Bitmap.
		/// </summary>
		public Bitmap CreateDiagram()
		{
			VennDiagramRenderer renderer = new VennDiagramRenderer(_diagramBuilder);
			renderer.Render();
			return (Bitmap)renderer.Plot;
		}

		/// <summary>
		/// Builds a chart-API request for a 400x400 Venn chart with its legend at the bottom and
		/// fixed circle colors.
		/// </summary>
		private string FormatRequestString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("http://chart.apis.google.com/chart?chs=");
			sb.Append("400x");
			sb.Append("400");
			sb.Append("&chdlp=b&chtt=");
			sb.Append(DiagramTitle);
			// Legend entries are joined by %7C, the URL-encoded pipe, and limited by SourcesCount.
			// With 2 this yields A%7CB, and with 0 the legend parameter is left out.
			if (SourcesCount > 0)
			{
				sb.Append("&chdl=");
				sb.Append(TitleA.ToString());
				if (SourcesCount > 1)
				{
					sb.Append("%7C" + TitleB.ToString());
					if (SourcesCount > 2)
						sb.Append("%7C" + TitleC.ToString());
				}
			}
			// The data is seven comma-separated values in the order A, B, C, AB, AC, BC, ABC, for
			// example t:100,80,0,20,0,0,5.
			sb.Append("&chd=t:");
			sb.Append(CountA.ToString() + ",");
			sb.Append(CountB.ToString() + ",");
			sb.Append(CountC.ToString() + ",");

			sb.Append(CountAB.ToString() + ",");
			sb.Append(CountAC.ToString() + ",");
			sb.Append(CountBC.ToString() + ",");

			sb.Append(CountABC.ToString());

			sb.Append("&cht=v&chco=FF6342,ADDE63,63C6DE");

			return sb.ToString();
		}
	}
}
