/*
 * Shows one regex output item in the workspace: when loaded, it puts the Trigger's alias in its
 * name block and builds a tooltip from the trigger's details, and BuildRegEx hands back the
 * trigger's expression. Trigger must be set before Loaded fires or BuildRegEx is called, since
 * both read it.
 */
using static System.Environment;
using System.Windows;
using System.Windows.Media;
using VelviNex.RegexOutput.Entities;
using System;


namespace VelviNex.RegexOutput.WpfControls {

    public partial class WorkspaceRegExItem {

        public WorkspaceRegExItem() {
            InitializeComponent();
        }

        public RegexpOutput Trigger { get; set; }

        public string BuildRegEx() {
            return Trigger.Expression;
        }

        public void SetBackgroupnd(Color color) {
            // Paints the grid with a radial gradient running from white at the center to the given
            // color.
            var brush = new RadialGradientBrush(new GradientStopCollection() { new GradientStop(Colors.White, -0.5), new GradientStop(color, 0.3) });
            MainGrid.Background = brush; 
        }

        private void PropertiesPropertyChanged(object sender, EventArgs e) {
            OnPropertyChanged(e);
        }
        
        private void WorkspaceRegExItem_OnLoaded(object sender, RoutedEventArgs e) {
            NameTextBlock.Text = Trigger.Alias;
            // A blank or whitespace description falls back to the alias.
            var description = string.IsNullOrWhiteSpace(Trigger.Description) ? Trigger.Alias : Trigger.Description;
            // Index 0 is the line break, so each part gets its own line, e.g. "Description: d",
            // "Pattern: p", "Example: 'e'", with a trailing line break.
            var tooltip = string.Format("Description: {1}{0}Pattern: {2}{0}Example: '{3}'{0}", NewLine, description, Trigger.Expression, Trigger.MatchExample);
            ToolTip = tooltip;
        }

    }
}
