/*
 * A fixed modal form that exposes its single text box as CustomText; OK or Cancel closes it with
 * the matching DialogResult.
 */
using System.Windows.Forms;

namespace VelviNex.RegexOutput.Dialogs
{
    public partial class EditCustomTextDialog : Form
    {
        public EditCustomTextDialog()
        {
            this.InitializeComponent();
        }

        public string CustomText
        {
            get { return this.CustomTextEdit.Text; }
            set { this.CustomTextEdit.Text = value; }
        }
    }
}
