/*
 * Lets the user build a CSV delimiter string in a text box, either by typing it or by pressing
 * buttons that append placeholder tokens such as {TAB} or {CR}. Every text change, whether from
 * typing, a button, the clear button or the Delimiter setter, fires delimiterTextEdit_TextChanged.
 * That handler redraws an HTML preview of the decoded delimiter, so the preview always tracks the
 * current text.
 */
using DevExpress.XtraEditors;
using gardelio.Connectors.Csv;
using gardelio.Forms;

namespace gardelio.ConnectorsGUI
{
    public partial class CsvDelimiterSettingsDialog : OkCancelForm
    {
        #region Constructor

        public CsvDelimiterSettingsDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes the text box directly with no caching, so the value keeps its
        /// placeholder tokens and setting it also refreshes the preview.
        /// </summary>
        public string Delimiter
        {
            get { return delimiterTextEdit.Text; }
            set { this.delimiterTextEdit.Text = value; }
        }

        #endregion

        #region Event Handlers

        private void AddSpecialSymbolButtonClick(object sender, System.EventArgs e)
        {
            var button = sender as SimpleButton;

            if (button != null)
            {
                int symbolID = -1;
                var symbol = string.Empty;
                // A button without a Tag is treated as "0". A non-numeric Tag, or a number not
                // defined in SpecialSymbols, appends nothing; a defined value with no matching
                // case appends an empty string.
                if (int.TryParse(button.Tag?.ToString() ?? "0", out symbolID) && System.Enum.IsDefined(typeof(SpecialSymbols), symbolID))
                {
                    switch ((SpecialSymbols)symbolID)
                    {
                        case SpecialSymbols.Tab:
                            symbol = "{TAB}";
                            break;
                        case SpecialSymbols.Cr:
                            symbol = "{CR}";
                            break;
                        case SpecialSymbols.Lf:
                            symbol = "{LF}";
                            break;
                        case SpecialSymbols.Quot:
                            symbol = "{QUOT}";
                            break;
                        case SpecialSymbols.DQuot:
                            symbol = "{DQUOT}";
                            break;
                    }

                    this.delimiterTextEdit.Text += symbol;
                }
            }
        }

        private void delimiterTextEdit_TextChanged(object sender, System.EventArgs e)
        {
            // Decodes the tokens through StringWithSpecialSymbolsHelper and wraps the result in
            // green bold brackets. This makes delimiters such as spaces or tabs visible between
            // "[" and "]".
            this.previewLabelControl.Text =
                "<color=green><b>[</b></color>" +
                "<color=black>" +
                $"{StringWithSpecialSymbolsHelper.FromSpecialString(this.Delimiter)}</color>" +
                "<color=green><b>]</b>";
        }

        private void clearSimpleButton_Click(object sender, System.EventArgs e)
        {
            delimiterTextEdit.Text = string.Empty;
        }

        #endregion
    }
}
