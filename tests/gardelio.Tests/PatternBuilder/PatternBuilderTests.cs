using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using PatternBuilder.BusinessLayer.Entities;
using PatternBuilder.BusinessLayer.RegularExpression;
using PatternBuilder.BusinessLayer.RegularExpression.Generator;
using PatternBuilder.BusinessLayer.Services;
using PatternBuilder.Converter;
using PatternBuilder.Converter.Exceptions;
using PatternBuilder.Core.Entities.Data.PropertyObjects;
using PatternBuilder.Core.Settings;
using PatternBuilder.RegExpEditor.RegexpStorage;
using PatternBuilder.RegularExpressions;
using PatternBuilder.Storage.MsSqlStorage;
using Xunit;
using static gardelio.Tests.TestEnvironment;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.PatternBuilder
{
    /// <summary>
    /// The Pattern Builder as the main program and its own screens use it: patterns kept in the
    /// project's storage through the service, the pattern list and its commands, the designer,
    /// generation from samples, the unit converter and the main program's EditPattern.
    /// </summary>
    [Collection("PatternBuilder")]
    public class PatternBuilderTests
    {
        /// <summary>A fresh project storage, set as the one every service works on.</summary>
        private static RegexpStorage NewStorage(params Regexp[] patterns)
        {
            var storage = new RegexpStorage();
            storage.RegexpTable.Items.AddRange(patterns);
            DataContext.ProjectSpecificRegexpStorage = storage;
            return storage;
        }

        private static Regexp Pattern(string name, string expression, string category = "Codes", Guid? projectId = null) => new Regexp
        {
            Id = Guid.NewGuid(),
            Name = name,
            Alias = name,
            Expression = expression,
            CategoryName = category,
            ShowInUi = true,
            UseForMatch = true,
            ProjectId = projectId ?? Guid.Empty
        };

        private static RegexpRelationItem Part(Regexp child, int x, int y = 0, RegexProperties options = null) => new RegexpRelationItem
        {
            Id = Guid.NewGuid(),
            ChildId = child.Id,
            IndexX = x,
            IndexY = y,
            Options = (options ?? new RegexProperties()).ToXml()
        };

        /// <summary>Clicks a tool bar item, or an item of one of its menus, that shows that text.</summary>
        private static void ClickBarItem(Control parent, string text)
        {
            IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
                items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Items(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
            var item = All(parent).OfType<ToolStrip>().SelectMany(s => Items(s.Items)).FirstOrDefault(i => i.Text == text && i.Enabled);
            if (item == null)
                throw new InvalidOperationException("No enabled item '" + text + "'");
            item.PerformClick();
        }

        private static void Type(Form form, string editName, string text) => Field<Control>(form, editName).Text = text;

        // ---- jobs ------------------------------------------------------------------------------

        [Fact]
        public void PatternListShowsACategoryPageByPageSortedAndFiltered()
        {
            NewStorage(Enumerable.Range(1, 23).Select(i => Pattern("Code " + i.ToString("00"), "C" + i + @"\d")).Concat(new[] { Pattern("Mail", @"\S+@\S+", "Email") }).ToArray());
            using (var form = new Form())
            using (var control = new PatternControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(control);
                form.Show();
                control.FillCategories();
                var view = Field<GridView>(control, "PatternsGridView");
                var categories = Field<GridView>(control, "GridViewCategory");

                categories.FocusedRowHandle = categories.LocateByValue(0, Field<DevExpress.XtraGrid.Columns.GridColumn>(control, "GridColCategory"), "Codes");
                Assert.Equal(20, view.RowCount);
                Assert.Equal("Code 01", ((PatternListItem)view.GetRow(0)).Name);
                ClickBarItem(control, "Next");
                Assert.Equal(3, view.RowCount);
                Assert.Equal(2, control.GetCurrentPage());

                Field<DevExpress.XtraGrid.Columns.GridColumn>(control, "PatternsGrid_colName").SortOrder = ColumnSortOrder.Descending;
                Assert.Equal(1, control.GetCurrentPage());
                Assert.Equal("Code 23", ((PatternListItem)view.GetRow(0)).Name);

                view.ActiveFilterString = "StartsWith([Name], 'Code 1')";
                Assert.Equal(new[] { "Code 19", "Code 18", "Code 17" }, Enumerable.Range(0, 3).Select(i => ((PatternListItem)view.GetRow(i)).Name));
                Assert.Equal(10, view.RowCount);

                categories.FocusedRowHandle = categories.LocateByValue(0, Field<DevExpress.XtraGrid.Columns.GridColumn>(control, "GridColCategory"), "Email");
                view.ActiveFilterString = "";
                Assert.Equal(new[] { "Mail" }, Enumerable.Range(0, view.RowCount).Select(i => ((PatternListItem)view.GetRow(i)).Name));
            }
        }
    }
}
