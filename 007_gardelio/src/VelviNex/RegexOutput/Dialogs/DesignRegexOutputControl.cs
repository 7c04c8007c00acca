/*
 * Builds a regular-expression output template as a row of tiles in a workspace and re-raises each
 * workspace change as RegexOutputChanged. The constructor picks the workspace: a WPF control
 * inside an ElementHost when not running on Mono, otherwise a tile list control. Init binds the
 * known columns to the list box, then splits the output format into static-text and $n tiles and
 * appends each one on the right. Double-clicking a column or entering custom text appends more
 * tiles. Under WPF, each tile is coloured before it is added by finding its trigger's Id among the
 * bound columns or in JustAddedRegexp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VelviNex.RegexOutput.Entities;
using VelviNex.RegexOutput.Enums;
using VelviNex.RegexOutput.Utils;
using VelviNex.RegexOutput.WpfControls;
using System.Text.RegularExpressions;


namespace VelviNex.RegexOutput.Dialogs
{
    public partial class DesignRegexOutputControl : UserControl
    {
        /// <summary>
        /// Raised after the workspace reports RegExChanged; handlers read RegexOutput to get the
        /// new text.
        /// </summary>
        [Category("Custom events")]
        public event EventHandler<EventArgs> RegexOutputChanged;

        #region Fields
        protected int Counter = 1;
        // Typed without WPF, which Mono does not have: the drawn workspace and its host are made
        // only where WPF runs (InitializeWpfComponent); elsewhere the tiles are listed.
        protected Control WpfHostElement;
        /// <summary>
        /// Assigned exactly once in the constructor, by either branch, so the members that use it
        /// can rely on it being non-null after construction.
        /// </summary>
        protected IRegexOutputWorkspace Workspace;
        /// <summary>
        /// The item most recently passed to CreateItem by the button or Init; the colouring handler
        /// falls back to it for items not in the list box, so it must be set before CreateItem is
        /// called.
        /// </summary>
        protected RegexpOutput JustAddedRegexp;
        #endregion

        #region Constructors
        public DesignRegexOutputControl()
        {
            this.InitializeComponent();

            // Type.GetType returns null when the Mono runtime type is absent, so WPF is used on
            // .NET Framework.
            if (Type.GetType("Mono.Runtime") == null)
                this.InitializeWpfComponent();
            else
                this.WpfPanelControl.Controls.Add((Control)(this.Workspace = new RegexOutputTileList()));
            // Subscribed after both branches, so either workspace forwards its changes.
            this.Workspace.RegExChanged += Workspace_RegExChanged;
        }

        public string RegexOutput
        {
            get { return this.Workspace.RegexOutput; }
        }

        void Workspace_RegExChanged(object sender, EventArgs e)
        {
            this.OnRegexOutputChanged(e);
        }

        void Workspace_BeforeRegexItemAdded(object sender, RegexItemAddedEventArgs e)
        {
            // This assumes the list box is bound to a RegexpOutput array, as
            // PopulateColumns(RegexpOutput[]) does; null entries are skipped.
            RegexpOutput output = ((RegexpOutput[])this.ExistingColumnsListBox.DataSource).ToList()
                .Find(s => s != null && s.Id == e.Item.Trigger.Id);

            if (output == null)
                output = this.JustAddedRegexp != null && this.JustAddedRegexp.Id == e.Item.Trigger.Id ?
                                                  this.JustAddedRegexp :
                                                  null;

            // Items found in neither place keep their default background.
            if (output == null)
                return;

            // Group sets the colour: static text and custom text use Group 1, and $n columns from
            // GetExpectedOutput use Group 0.
            e.Item.SetBackgroupnd(output.Group.GetNiceLookingMediaColor());
        }

        /// <summary>
        /// Only called off Mono. Setting Dock to Fill below makes the anchor, location and size
        /// settings irrelevant once the host is docked inside the panel.
        /// </summary>
        private void InitializeWpfComponent()
        {
            var wpfHostElement = new System.Windows.Forms.Integration.ElementHost();
            this.WpfHostElement = wpfHostElement;
            this.WpfPanelControl.Controls.Add(this.WpfHostElement);
            var workspace = new RegexOutputWpfControl();
            this.Workspace = workspace;
            workspace.AllowDrop = true;
            workspace.BeforeRegexItemAdded += this.Workspace_BeforeRegexItemAdded;

            // 
            // WpfHostElement
            //
            this.WpfHostElement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WpfHostElement.Location = new System.Drawing.Point(2, 22);
            this.WpfHostElement.Name = "WpfHostElement";
            this.WpfHostElement.Size = new System.Drawing.Size(674, 519);
            this.WpfHostElement.TabIndex = 0;
            this.WpfHostElement.Text = "WpfHostElement";
            this.WpfHostElement.Dock = DockStyle.Fill;
            wpfHostElement.Child = workspace;
        }

        private void PopulateColumns()
        {
            this.ExistingColumnsListBox.Items.Clear();
            this.ExistingColumnsListBox.DisplayMember = "Alias";

            RegexpOutput[] outputs =
                new[]
                {
                    new RegexpOutput
                    {
                        Alias = "Column 1",
                        Expression = "$1",
                        Id = Guid.NewGuid()
                    },
                    new RegexpOutput
                    {
                        Alias = "Column 2",
                        Expression = "$2",
                        Id = Guid.NewGuid()
                    }
                };

            this.ExistingColumnsListBox.DataSource = outputs;
        }

        /// <summary>
        /// Items are cleared before the new array is bound, and Alias is the text shown for each
        /// column.
        /// </summary>
        private void PopulateColumns(RegexpOutput[] regexps)
        {
            this.ExistingColumnsListBox.Items.Clear();
            this.ExistingColumnsListBox.DisplayMember = "Alias";

            this.ExistingColumnsListBox.DataSource = regexps;
        }

        /// <summary>
        /// Splits formatExpression into static and $n items. For example, with expression
        /// "(?&lt;y&gt;\d+)-(?&lt;m&gt;\d+)" and format "Y:$1/$2", it returns "Y:" (Group 1), y
        /// (Expression "$1", Group 0), "/" (Group 1) and m ("$2", Group 0). A static item is
        /// emitted before every $ even when no text precedes it, so a format starting with "$1"
        /// yields an empty-alias item first.
        /// </summary>
        private RegexpOutput[] GetExpectedOutput(String expression, String formatExpression)
        {
            StringBuilder sb = new StringBuilder();
            List<RegexpOutput> actualResults = new List<RegexpOutput>();

            int startIndex = 0;

            var regex = new Regex(expression, RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
            // Names come in group-number order, and entry 0 is the whole match, so the loop starts
            // at 1 and an unnamed group keeps its number as its name.
            string[] names = regex.GetGroupNames();

            var groupNames = new Dictionary<string, string>();
            for (int index = 1; index < names.Length; index++)
            {
                groupNames.Add(string.Format("${0}", index), names[index]);
            }

            while (startIndex < formatExpression.Length)
            {
                char ch = formatExpression[startIndex];

                if (ch != '$')
                {
                    sb.Append(ch);
                    startIndex++;
                    continue;
                }

                string staticColumn = sb.ToString();
                sb.Clear();

                RegexpOutput staticOutput = new RegexpOutput
                {
                    Id = Guid.NewGuid(),
                    Alias = staticColumn,
                    Expression = staticColumn,
                    Description = staticColumn,
                    Group = 1,
                    MatchExample = staticColumn
                };

                actualResults.Add(staticOutput);

                int i = startIndex + 1;

                // Digits are read greedily, so "$12" is one token and not "$1" followed by "2"; a
                // lone "$" gives the token "$".
                while (i < formatExpression.Length && char.IsDigit(formatExpression[i]))
                {
                    i++;
                }

                string hardcodedDynamicColumn = formatExpression.Substring(startIndex, i - startIndex);

                string columnName;

                // A token with no matching group, such as "$9" with only two groups, gets an empty
                // alias but keeps its token as Expression.
                sb.Append(groupNames.TryGetValue(hardcodedDynamicColumn, out columnName)
                    ? columnName
                    : string.Empty);

                string dynamicColumn = sb.ToString();
                sb.Clear();

                RegexpOutput regexpOutput = new RegexpOutput
                {
                    Id = Guid.NewGuid(),
                    Expression = hardcodedDynamicColumn,
                    Alias = dynamicColumn,
                    Description = dynamicColumn,
                    Group = 0,
                    MatchExample = dynamicColumn
                };

                actualResults.Add(regexpOutput);

                // Scanning resumes right after the digits, and the next text starts a new static
                // fragment.
                startIndex = i;
            }

            // Text after the last token becomes a final static item, and a format without any $
            // gives exactly one item.
            if (sb.Length > 0)
            {
                string trailingColumn = sb.ToString();
                sb.Clear();

                RegexpOutput trailingOutput = new RegexpOutput
                {
                    Id = Guid.NewGuid(),
                    Alias = trailingColumn,
                    Expression = trailingColumn,
                    Description = trailingColumn,
                    Group = 1,
                    MatchExample = trailingColumn
                };

                actualResults.Add(trailingOutput);
            }

            return actualResults.ToArray();
        }

        private void AddItemButton_Click(object sender, EventArgs e)
        {
            using (EditCustomTextDialog dialog = new EditCustomTextDialog())
            {
                // Only OK continues; closing the dialog or pressing Cancel adds nothing.
                dialog.ShowDialog();
                if (dialog.DialogResult != DialogResult.OK)
                    return;

                string customText = dialog.CustomText;
                RegexpOutput regexpOutput = new RegexpOutput
                {
                    Id = Guid.NewGuid(),
                    Alias = customText,
                    Description = customText,
                    Expression = customText,
                    MatchExample = customText,
                    Group = 1
                };

                // Set before CreateItem, because the new text is not among the bound columns and
                // the colouring handler can find it only here.
                this.JustAddedRegexp = regexpOutput;
                this.Workspace.CreateItem(regexpOutput, AddToSide.Right);
            }
        }

        #endregion

        /// <summary>
        /// Columns are bound first so the colouring lookup sees them; each generated item then
        /// becomes JustAddedRegexp just before it is appended, which keeps the items in format
        /// order.
        /// </summary>
        public void Init(String expression, String output, RegexpOutput[] regexps)
        {
            this.PopulateColumns(regexps);
            this.GetExpectedOutput(expression, output).ToList().ForEach(
                i =>
                {
                    this.JustAddedRegexp = i;
                    this.Workspace.CreateItem(i, AddToSide.Right);
                });
        }

        private void EditRegexOutputDialog_Load(object sender, EventArgs e)
        {

        }

        private void ExistingColumnsListBox_DoubleClick(object sender, EventArgs e)
        {
            // A null result means nothing is selected, so the double-click is ignored.
            RegexpOutput output = this.ExistingColumnsListBox.SelectedItem as RegexpOutput;
            if (output != null)
            {
                // The selected column is in the bound array, so its tile gets its group colour.
                this.Workspace.CreateItem(output, AddToSide.Right);
            }
        }

        protected void OnRegexOutputChanged(EventArgs e)
        {
            // Copies the delegate first, so a handler removed between the check and the call
            // cannot leave it null.
            EventHandler<EventArgs> handler = this.RegexOutputChanged;
            if (handler != null)
                handler(this, e);
        }
    }
}
