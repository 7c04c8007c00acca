/*
 * Code-behind for a regex block on the workspace. It pairs a Regexp trigger with RegexProperties
 * and composes the final pattern through RegexHelper. It also renders a short marker string for
 * the quantifier, greediness and case setting. Each change to the properties rebuilds that marker
 * and re-raises the base PropertyChanged event. Trigger must be assigned before the control loads
 * or BuildRegEx is called, since both read it without a null check.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Media;
using PatternBuilder.Core.Entities.Data.PropertyObjects;
using PatternBuilder.Core.Helpers;
using PatternBuilder.Storage.MsSqlStorage;

namespace PatternBuilder.WPFControls.RegEx
{

    public partial class WorkspaceRegExItem
    {
        private Regexp _trigger;
        private RegexProperties _properties;

        public WorkspaceRegExItem() : this(null)
        {
        }

        public WorkspaceRegExItem(RegexProperties properties) : base()
        {
            InitializeComponent();
            Properties = properties ?? new RegexProperties();
            Properties.PropertyChanged += PropertiesChanged;
        }

        public Regexp Trigger
        {
            get { return _trigger; }
            set { _trigger = value; }
        }

        public RegexProperties Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        public string BuildRegEx()
        {

            return RegexHelper.ApplyRegexPropertiesToRegex(Trigger.Expression, Properties);
        }

        public void SetBackgroupnd(Color color)
        {
            // Offsets run from -0.5 to 0.3, so white fades into the chosen color over the inner
            // part, and the rest of the radius stays the solid color.
            RadialGradientBrush bgBrush = new RadialGradientBrush(
        new GradientStopCollection() {
                    new GradientStop(Colors.White, -0.5),
                    new GradientStop(color, 0.3) });
            BGBack.Background = bgBrush;
        }

        private void PropertiesChanged(object sender, EventArgs e)
        {
            UpdateQuantifierText();
            OnPropertyChanged(e);
        }

        private void UpdateQuantifierText()
        {
            StringBuilder sb = new StringBuilder();
            switch (Properties.Quantifier)
            {
                case RegexQuantifiers.None:
                    Quantifier.Text = string.Empty;
                    break;
                case RegexQuantifiers.ZeroOrMore:
                    sb.Append("※");
                    break;
                case RegexQuantifiers.OneOrMore:
                    sb.Append("⁺");
                    break;
                case RegexQuantifiers.FromNtoM:
                    // For example, From 2 and To 5 give "{2,5}"; the doubled braces are literal
                    // braces in the format string.
                    sb.AppendFormat("{{{0},{1}}}", Properties.From, Properties.To);
                    break;
                case RegexQuantifiers.AtLeastN:
                    sb.AppendFormat("₌{0}", Properties.From);
                    break;
                case RegexQuantifiers.ExactlyN:
                    sb.AppendFormat("ₓ{0}", Properties.From);
                    break;
                case RegexQuantifiers.ZeroOrOne:
                    sb.Append("?");
                    break;
            }
            // The lazy marker is added only when a quantifier is set, since laziness has no effect
            // without one.
            if (Properties.Greedy == false && Properties.Quantifier != RegexQuantifiers.None)
            {
                sb.Append(" 🠡");
            }
            if (Properties.CaseSensitivity == CaseSensitivity.Insensitive)
            {
                if (sb.Length > 0)
                    sb.Append(" ");

                // Example: OneOrMore, lazy and case-insensitive yields "⁺ 🠡 🅘🠡"; when greedy or
                // with no quantifier, only "🅘" is added.
                sb.Append(Properties.Greedy || Properties.Quantifier == RegexQuantifiers.None ? "🅘" : "🅘🠡");
            }
            Quantifier.Text = sb.ToString();
        }

        private void WorkspaceRegExItem_OnLoaded(object sender, RoutedEventArgs e)
        {
            Title.Text = Trigger.Alias;
            // The tooltip shows Description, or Alias when Description is blank, followed by the
            // expression and the match example on separate lines.
            string description = string.IsNullOrWhiteSpace(Trigger.Description) ? Trigger.Alias : Trigger.Description;
            string tooltip = description + System.Environment.NewLine + $"RegExp: { Trigger.Expression }" + System.Environment.NewLine + $"Example: { Trigger.MatchExample }";
            ToolTip = tooltip;
            UpdateQuantifierText();
        }
    }


}
