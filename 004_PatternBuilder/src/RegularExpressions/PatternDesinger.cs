using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using PatternBuilder.BusinessLayer.RegularExpression;
using PatternBuilder.BusinessLayer.RegularExpression.Generator;
using PatternBuilder.BusinessLayer.Services;
using PatternBuilder.Core.Entities.Data;
using PatternBuilder.Core.Extensions;
using PatternBuilder.Core.Settings;
using PatternBuilder.Core.Trees;
using PatternBuilder.Storage.MsSqlStorage;
using PatternBuilder.WPFControls;

namespace PatternBuilder.RegularExpressions
{
    /// <summary>
    /// The pattern designer, in three modes (ModePatternControlType): construct a pattern from
    /// library patterns (each part follows the one before it, or is an alternative to the parts
    /// of its column), test the expression against a sample, and generate expressions from sample
    /// values. Where WPF runs, the parts are also drawn as tiles on a zoomable workspace. On OK the
    /// designer saves the pattern with its parts and keeps it in Regexp.
    /// </summary>
    public partial class PatternDesinger : PatternBuilder.Dialogs.BaseDialog
    {
        private readonly bool editMode;
        private readonly List<RegexpRelationItem> parts = new List<RegexpRelationItem>();
        private Regexp regexp;
        private IPatternWorkspace workspace;

        /// <param name="editMode">True to edit the pattern set in Regexp, false to create one.</param>
        public PatternDesinger(bool editMode)
        {
            this.editMode = editMode;
            InitializeComponent();
            Text = editMode ? "Edit pattern" : "New pattern";
            OkButton.Click += OkButton_Click;
            if (Type.GetType("Mono.Runtime") == null)
            {
                CreateWorkspace();
            }

            FillLibrary();
        }

        /// <summary>
        /// The pattern edited; after OK, the pattern as saved.
        /// </summary>
        public Regexp Regexp
        {
            get { return regexp; }
            set
            {
                regexp = value;
                nameTextEdit.Text = value?.Name ?? string.Empty;
                categoryTextEdit.Text = value?.CategoryName ?? string.Empty;
                descriptionTextEdit.Text = value?.Description ?? string.Empty;
                expressionMemoEdit.Text = value?.Expression ?? string.Empty;
                FillLibrary();
            }
        }

        /// <summary>
        /// The parts of the pattern, in pattern order.
        /// </summary>
        public List<RegexpRelationItem> Relations
        {
            get { return parts.ToList(); }
            set
            {
                parts.Clear();
                parts.AddRange((value ?? new List<RegexpRelationItem>()).OrderBy(p => p.IndexX).ThenBy(p => p.IndexY));
                PartsChanged();
            }
        }

        public ModePatternControlType Mode
        {
            get { return (ModePatternControlType)modeTabControl.SelectedTabPage.Tag; }
            set { modeTabControl.SelectedTabPage = modeTabControl.TabPages.First(p => (ModePatternControlType)p.Tag == value); }
        }

        /// <summary>
        /// Adds a library pattern as a part: after the last column, or as an alternative in the
        /// last column.
        /// </summary>
        public void AddPart(Regexp pattern, AddToSide side, bool asAlternative)
        {
            int lastColumn = parts.Count == 0 ? -1 : parts.Max(p => p.IndexX);
            var part = new RegexpRelationItem
            {
                Id = Guid.NewGuid(),
                ChildId = pattern.Id,
                RegularExpression = pattern,
                Options = new Core.Entities.Data.PropertyObjects.RegexProperties().ToXml()
            };
            if (asAlternative && lastColumn >= 0)
            {
                part.IndexX = lastColumn;
                part.IndexY = parts.Where(p => p.IndexX == lastColumn).Max(p => p.IndexY) + 1;
            }
            else if (side == AddToSide.Left)
            {
                parts.ForEach(p => p.IndexX++);
                part.IndexX = 0;
            }
            else
            {
                part.IndexX = lastColumn + 1;
            }

            parts.Add(part);
            Relations = parts.ToList();
        }

        /// <summary>
        /// Removes a part; the columns after it close up when its column is left empty.
        /// </summary>
        public void RemovePart(RegexpRelationItem part)
        {
            if (!parts.Remove(part))
            {
                return;
            }

            if (parts.All(p => p.IndexX != part.IndexX))
            {
                parts.Where(p => p.IndexX > part.IndexX).ToList().ForEach(p => p.IndexX--);
            }

            Relations = parts.ToList();
        }

        /// <summary>
        /// Whether the expression finds a match in the sample; the match is shown.
        /// </summary>
        public bool TestSample(string sample)
        {
            if (!expressionMemoEdit.Text.IsValidRegex())
            {
                testResultLabel.Text = "The expression is not a valid regular expression.";
                return false;
            }

            Match match = Regex.Match(sample ?? string.Empty, expressionMemoEdit.Text);
            testResultLabel.Text = match.Success
                ? (match.Length == (sample ?? string.Empty).Length ? "The whole sample matches." : "Matches \"" + match.Value + "\" at " + match.Index + ".")
                : "No match.";
            return match.Success;
        }

        /// <summary>
        /// Generates expressions from the sample values (one a line) with the library's patterns
        /// as blocks and lists them.
        /// </summary>
        public List<string> GenerateFromSamples(IEnumerable<string> samples)
        {
            List<string> values = samples.Select(s => s.Trim()).Where(s => s.Length > 0).Distinct().ToList();
            Dictionary<Guid, RegexpTree> trees;
            using (IRegexpService service = ServiceFactory.CreateRegexpService(true))
            {
                trees = service.GetRegexpTrees();
            }

            var generator = new RegexpGenerationHelper(trees, new GenerateSettings());
            List<string> generated = values.Count == 0
                ? new List<string>()
                : generator.GetGeneratedPatterns(values, true).Keys.Where(k => !string.IsNullOrEmpty(k)).ToList();
            generatedListBox.DataSource = generated;
            return generated;
        }

        private void FillLibrary()
        {
            using (IRegexpService service = ServiceFactory.CreateRegexpService(true))
            {
                libraryListBox.DataSource = service.GetVisibleRegexpList(regexp?.Id ?? Guid.Empty);
            }

            libraryListBox.DisplayMember = "Name";
        }

        private void PartsChanged()
        {
            partsListBox.DataSource = parts.Select(p => (p.IndexY > 0 ? "  or " : string.Empty) + (p.RegularExpression?.Name ?? string.Empty)).ToList();
            expressionMemoEdit.Properties.ReadOnly = parts.Count > 0;
            if (parts.Count > 0)
            {
                expressionMemoEdit.Text = BuildExpression();
            }

            workspace?.ShowParts(parts);
        }

        /// <summary>
        /// The expression of the parts, put together as the service puts a stored tree together.
        /// </summary>
        private string BuildExpression()
        {
            var tree = new RegexpTree();
            RegexTreeItem root = tree.CreateItem();
            root.Id = root.RootId = Guid.NewGuid();
            tree.Add(root);
            foreach (RegexpRelationItem part in parts.Where(p => p.RegularExpression != null))
            {
                RegexTreeItem item = tree.CreateItem();
                item.Id = part.RegularExpression.Id;
                item.RootId = root.Id;
                item.ParentId = root.Id;
                item.IndexX = part.IndexX;
                item.IndexY = part.IndexY;
                item.Propertyes = part.Options;
                item.BaseExpression = part.RegularExpression.Expression;
                tree.Add(item);
            }

            return Core.Helpers.RegexHelper.BuildRegexByTree(tree);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateWorkspace()
        {
            var host = new PatternWorkspaceHost { Dock = DockStyle.Fill };
            workspacePanel.Controls.Remove(noWorkspaceLabel);
            workspacePanel.Controls.Add(host);
            workspace = host;
            workspace.PartSelected += (sender, e) => partsListBox.SelectedIndex = parts.IndexOf((RegexpRelationItem)sender);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            ErrorProvider.ClearErrors();
            string name = nameTextEdit.Text.Trim();
            using (IRegexpService service = ServiceFactory.CreateRegexpService(true))
            {
                string error = null;
                Control field = nameTextEdit;
                if (name.Length == 0)
                {
                    error = "Enter a name for the pattern.";
                }
                else if (service.ExistsAnotherRegexpWithName(name, regexp?.Id ?? Guid.Empty))
                {
                    error = "Another pattern is named '" + name + "'.";
                }
                else if (!expressionMemoEdit.Text.IsValidRegex())
                {
                    field = expressionMemoEdit;
                    error = "The expression is not a valid regular expression.";
                }

                if (error != null)
                {
                    ErrorProvider.SetError(field, error, ErrorType.Critical);
                    DialogResult = DialogResult.None;
                    return;
                }

                Regexp saved = editMode && regexp != null ? regexp : new Regexp
                {
                    Id = Guid.NewGuid(),
                    ShowInUi = true,
                    UseForMatch = true,
                    ProjectId = Guid.Empty
                };
                saved.Name = name;
                saved.Alias = string.IsNullOrEmpty(saved.Alias) ? name : saved.Alias;
                saved.CategoryName = categoryTextEdit.Text.Trim().Length == 0 ? RegexpHelper.EmptyCategory : categoryTextEdit.Text.Trim();
                saved.Description = descriptionTextEdit.Text;
                saved.Expression = expressionMemoEdit.Text;
                service.UpdateRegexpWithRelations(saved, parts.ToList(), true);
                regexp = saved;
            }
        }

        private void AddPartButton_Click(object sender, EventArgs e)
        {
            if (libraryListBox.SelectedItem is Regexp pattern)
            {
                AddPart(pattern, AddToSide.Right, sender == addAlternativeButton);
            }
        }

        private void RemovePartButton_Click(object sender, EventArgs e)
        {
            if (partsListBox.SelectedIndex >= 0 && partsListBox.SelectedIndex < parts.Count)
            {
                RemovePart(parts[partsListBox.SelectedIndex]);
            }
        }

        private void TestButton_Click(object sender, EventArgs e)
        {
            TestSample(sampleTextEdit.Text);
        }

        private void GenerateButton_Click(object sender, EventArgs e)
        {
            GenerateFromSamples(samplesMemoEdit.Lines);
        }

        private void UseGeneratedButton_Click(object sender, EventArgs e)
        {
            if (generatedListBox.SelectedItem is string expression)
            {
                Relations = null;
                expressionMemoEdit.Text = expression;
                Mode = ModePatternControlType.Test;
            }
        }
    }
}
