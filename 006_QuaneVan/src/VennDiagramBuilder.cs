namespace QuaneVan
{
    using Jint;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Build a data table containing summary report fields for a Venn diagram.
    /// </summary>
    public class VennDiagramBuilder
    {
        private string diagramTitle;
        private string titleA;
        private string titleB;
        private string titleC;
        private int countA;
        private int countB;
        private int countC;
        private int countAB;
        private int countAC;
        private int countBC;
        private int countBA;
        private int countCA;
        private int countCB;
        private int countABC;
        private int recordsABC;
        private DataTable dataSource;

        /// <summary>Initializes a new instance of the <see cref="VennDiagramBuilder"/> class.</summary>
        /// <param name="diagramTitle">The diagram title.</param>
        /// <param name="titleA">The title a.</param>
        /// <param name="titleB">The title b.</param>
        /// <param name="titleC">Third circle title.</param>
        /// <param name="countA">The count a.</param>
        /// <param name="countB">The count b.</param>
        /// <param name="countC">Third circle count.</param>
        /// <param name="countAB">The count AB.</param>
        /// <param name="countAC">The count ac.</param>
        /// <param name="countBC">The count bc.</param>
        /// <param name="countBA">The count ba.</param>
        /// <param name="countCA">The count ca.</param>
        /// <param name="countCB">The count CB.</param>
        /// <param name="groupsABC">The count ABC.</param>
        /// <param name="recordsABC">The count o abc.</param>
        /// <param name="sourcesCount">How many data sources will generate the Venn diagram.</param>
        public VennDiagramBuilder(
            string diagramTitle,
            string titleA,
            string titleB,
            string titleC, 
            int countA,
            int countB,
            int countC,
            int countAB,
            int countAC,
            int countBC,
            int countBA,
            int countCA,
            int countCB,
            int groupsABC,
            int recordsABC,
            int sourcesCount)
        {
            this.diagramTitle = diagramTitle;
            this.titleA = titleA;
            this.titleB = titleB;
            this.titleC = titleC;
            this.countA = countA;
            this.countB = countB;
            this.countC = countC;
            this.countAB = countAB;
            this.countAC = countAC;
            this.countBC = countBC;
            this.countBA = countBA;
            this.countCA = countCA;
            this.countCB = countCB;
            this.countABC = groupsABC;
            this.recordsABC = recordsABC;
            // Count is 2 when countC is zero and 3 otherwise; SourceNames and the three-source
            // script lines both depend on it.
            this.Count = countC == 0 ? 2 : 3;

            this.CircleData = new List<DataCircle>();
            this.Marks = new List<TextPoint>();
            this.SourceNames = this.Count == 2 ? new[] { this.titleA, this.titleB } : new[] { this.titleA, this.titleB, this.titleC };
            // Layout runs inside the constructor, so CircleData and Marks are already filled when
            // it returns.
            this.Build(this.BuildScript());
        }

        /// <summary>Initializes a new instance of the <see cref="VennDiagramBuilder"/> class. for a custom 2 d Venn diagram.</summary>
        /// <param name="circleData">The circle data.</param>
        public VennDiagramBuilder(DataTable circleData)
        {
            // Each row is one data source, so Count is the row count. It is set first because the
            // DataSource setter checks the columns by it and throws ArgumentException before
            // anything is stored.
            this.Count = circleData.Rows.Count;
            this.DataSource = circleData;
            this.CircleData = new List<DataCircle>();
            this.Marks = new List<TextPoint>();
            // Names start empty here and are filled by Build() from each row's DataSourceName
            // column.
            this.SourceNames = new string[this.Count];
        }
        
        /// <summary>Gets or sets the circle data.</summary>
        /// <value>The circle data.</value>
        public List<DataCircle> CircleData { get; set; }
        
        /// <summary>The source names.</summary>
        public string[] SourceNames;

        /// <summary>
        /// The count.
        /// </summary>
        public int Count;

        /// <summary>Gets or sets the marks.</summary>
        /// <value>The marks.</value>
        public List<TextPoint> Marks { get; set; }

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        private DataTable DataSource
        {
            get
            {
                return this.dataSource;
            }

            set
            {
                // The enum names, in declaration order, are the column names the table must
                // contain.
                string[] fieldNames = Enum.GetNames(typeof(SummaryReportFields1));
                if (!this.Build(value, fieldNames))
                {
                    throw new ArgumentException("The table does not contain the required columns.");
                }

                this.dataSource = value;
            }
        }

        /// <summary>
        /// String build the report fields.
        /// </summary>
        /// <returns>The string built.</returns>
        private string BuildScript()
        {
            // The script defines a global sets object, which the VennDiagram call appended at the
            // end consumes.
            var reportFields = new StringBuilder("var sets = {}");
            reportFields.AppendLine();
            reportFields.AppendLine(string.Format("sets[\"{1}\"] = {2};", 0, this.SourceNames[0], this.countA));
            reportFields.AppendLine(string.Format("sets[\"{1}\"] = {2};", 1, this.SourceNames[1], this.countB));

            if (this.Count == 3)
            {
                reportFields.AppendLine(string.Format("sets[\"{1}\"] = {2};", 2, this.SourceNames[2], this.countC));
            }

            reportFields.AppendLine(string.Format("sets[\"{0}\"] = {1};", (this.SourceNames[0] + "&" + this.SourceNames[1]), this.countAB));

            if (this.Count == 3)
            {
                reportFields.AppendLine(string.Format("sets[\"{0}\"] = {1};", (this.SourceNames[0] + "&" + this.SourceNames[2]), this.countAC));
                reportFields.AppendLine(string.Format("sets[\"{0}\"] = {1};", (this.SourceNames[1] + "&" + this.SourceNames[2]), this.countBC));
                reportFields.AppendLine(string.Format("sets[\"{0}\"] = {1};", (this.SourceNames[0] + "&" + this.SourceNames[1]) + "&" + (this.SourceNames[2]), this.countABC));
            }

            // A 600 by 600 layout matches the renderer's bitmap, so the returned coordinates can
            // be used directly as pixel positions.
            reportFields.AppendLine("VennDiagram().width(600).height(600).fontSize(\"20px\")(sets);");
            return reportFields.ToString();
        }

        /// <summary>
        /// String build the report fields from a datatable.
        /// </summary>
        /// <param name="reportDataTable">The report data table built from a venn diagram source.</param>
        /// <returns>The string built.</returns>
        private string BuildScript(DataTable reportDataTable)
        {
            var reportFields = new StringBuilder("var sets = {}");
            reportFields.AppendLine();
            for (var i = 0; i < this.Count; i++)
            {
                // Counts are read by column position: column 1 holds each source's own count.
                reportFields.AppendLine(string.Format("sets[\"{1}\"] = {2};", i, this.SourceNames[i], reportDataTable.Rows[i][1]));
            }

            // Pair overlap counts also come by position from columns 3 and 4, so the table's
            // column order matters, not only its column names; the triple overlap is CountABC.
            reportFields.AppendLine(string.Format("sets[\"{0}\"] = {1};", (this.SourceNames[0] + "&" + this.SourceNames[1]), reportDataTable.Rows[0][3]));
            if (this.Count == 3)
            {
                reportFields.AppendLine(string.Format("sets[\"{0}\"] = {1};", (this.SourceNames[0] + "&" + this.SourceNames[2]), reportDataTable.Rows[0][4]));
                reportFields.AppendLine(string.Format("sets[\"{0}\"] = {1};", (this.SourceNames[1] + "&" + this.SourceNames[2]), reportDataTable.Rows[1][4]));
                reportFields.AppendLine(string.Format("sets[\"{0}\"] = {1};", (this.SourceNames[0] + "&" + this.SourceNames[1]) + "&" + (this.SourceNames[2]), reportDataTable.Rows[0][SummaryReportFields1.CountABC.ToString()]));
            }

            reportFields.AppendLine("VennDiagram().width(600).height(600).fontSize(\"20px\")(sets);");
            return reportFields.ToString();
        }
        
        /// <summary>
        /// Builds the Venn diagram.
        /// </summary>
        /// <param name="reportDataTable">The report data table.</param>
        private void Build(string reportDataTable)
        {
            var engine = new Engine();
            var currentAssembly = Assembly.GetExecutingAssembly();
            string jsFileContent;
            // Resource names are namespace-qualified. A missing resource yields a null stream, and
            // the StreamReader constructor then throws ArgumentNullException.
            using (var s1 = new StreamReader(currentAssembly.GetManifestResourceStream("QuaneVan.d3.min.js")))
            {
                jsFileContent = s1.ReadToEnd() ?? string.Empty;
            }

            string jsFileContent1;
            using (var s1 = new StreamReader(currentAssembly.GetManifestResourceStream("QuaneVan.venn.js")))
            {
                jsFileContent1 = s1.ReadToEnd() ?? string.Empty;
            }

            string jsFileContent2;
            using (var s1 = new StreamReader(currentAssembly.GetManifestResourceStream("QuaneVan.venn.min.js")))
            {
                jsFileContent2 = s1.ReadToEnd() ?? string.Empty;
            }

            // All pieces run as a single program, in this order: the d3 content, the two venn
            // scripts, then the generated data lines ending with the VennDiagram call.
            var script = new StringBuilder();
            script.AppendLine(jsFileContent);
            script.AppendLine(jsFileContent2);
            script.AppendLine(jsFileContent1);
            script.AppendLine(reportDataTable);
            string scriptNew = script.ToString();

            // The layout result is the value of the closing VennDiagram call, read back as nested
            // dictionaries with "Sets" and "Columns" keys; a different shape makes these casts
            // throw InvalidCastException.
            var jsonResult = (IDictionary<string, object>)engine.Evaluate(scriptNew).ToObject();
            var logList = (IDictionary<string, object>)jsonResult["Sets"];
            var logList1 = (IDictionary<string, object>)jsonResult["Columns"];
            // Each Sets entry supplies one circle's centre and radius.
            foreach (var log in logList)
            {
                DataCircle p = new DataCircle();
                var dmn = (IDictionary<string, object>)log.Value;
                p.X = Convert.ToSingle(dmn["cx"]);
                p.Y = Convert.ToSingle(dmn["cy"]);
                p.R = Convert.ToSingle(dmn["r"]);
                CircleData.Add(p);
            }
            
            // Each Columns entry supplies a label centre; texts are assigned below by position
            // only.
            foreach (var log in logList1)
            {
                TextPoint p = new TextPoint();
                var dmn = (IDictionary<string, object>)log.Value;
                p.X = Convert.ToSingle(dmn["cx"]);
                p.Y = Convert.ToSingle(dmn["cy"]);

                this.Marks.Add(p);
            }

            var markTotal = this.Marks.Count;

            // Label order is fixed: A, B, then either the AB overlap or C, AB, AC, BC and the
            // triple overlap.
            this.Marks[0].Text = this.countA.ToString();
            this.Marks[1].Text = this.countB.ToString();

            // Three or fewer marks are treated as the two-source layout. For example, countAB 4
            // and countBA 6 give the overlap label "10".
            if (markTotal <= 3)
            {
                this.Marks[2].Text = (this.countAB + this.countBA).ToString();
            }
            else
            {
                this.Marks[2].Text = this.countC.ToString();
                this.Marks[3].Text = (this.countAB + this.countBA).ToString();
                this.Marks[4].Text = (this.countAC + this.countCA).ToString();
                this.Marks[5].Text = (this.countBC + this.countCB).ToString();
                this.Marks[6].Text = this.recordsABC.ToString();
            }

            // Names are matched to circles by index, so circle order must follow SourceNames; more
            // circles than names throws IndexOutOfRangeException.
            for (var j = 0; j < this.CircleData.Count; j++)
            {
                this.CircleData[j].DataSourceName = this.SourceNames[j];
            }

            Console.WriteLine();
        }

        /// <summary>The Venn diagram is valid only if columns A, B and C count exist.</summary>
        /// <param name="table">The table.</param>
        /// <param name="enumFields">The enum fields.</param>
        /// <returns>True if the table contains the correct column names.</returns>
        private bool Build(DataTable table, IEnumerable<string> enumFields)
        {
            var flag = true;
            // Take(Count + 2) limits the check: 2 rows require DataSourceName, TotalRecords,
            // RecordsA and RecordsB, and 3 rows also require RecordsC.
            enumFields = enumFields.Take(this.Count + 2);
            // Every pass checks the same columns, so the result depends only on the table's
            // columns.
            for (var i = 0; i < this.Count; i++)
            {
                foreach (string field in enumFields)
                {
                    if (!table.Columns.Contains(field))
                    {
                        return false;
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// Builds the Venn diagram.
        /// </summary>
        public void Build()
        {
            for (var i = 0; i < this.Count; i++)
            {
                // Names must be filled before the script is built, because the script reads
                // SourceNames.
                this.SourceNames[i] = this.DataSource.Rows[i][SummaryReportFields1.DataSourceName.ToString()].ToString();
            }
            // The labels show the counts that the script reads, from the same positions.
            var rows = this.DataSource.Rows;
            this.countA = Convert.ToInt32(rows[0][1]);
            this.countB = Convert.ToInt32(rows[1][1]);
            this.countAB = Convert.ToInt32(rows[0][3]);
            if (this.Count == 3)
            {
                this.countC = Convert.ToInt32(rows[2][1]);
                this.countAC = Convert.ToInt32(rows[0][4]);
                this.countBC = Convert.ToInt32(rows[1][4]);
                this.recordsABC = Convert.ToInt32(rows[0][SummaryReportFields1.CountABC.ToString()]);
            }
            var reportBuilt = this.BuildScript(this.DataSource);

            this.Build(reportBuilt);
        }
    }
}
