using System.Drawing;
using System.Windows.Forms;
using gardelio.Data;
using gardelio.DataGUI.FieldsChooserRenamer;
using gardelio.Forms;

namespace gardelio.Matching.Forms
{
    /// <summary>Lets the user pick the columns of a source to import and the names they are imported under.</summary>
    public class FieldsChooserRenamerForm : OkCancelForm
    {
        private readonly FieldsChooseRenameControl fieldsChooseRenameControl;

        public FieldsChooserRenamerForm()
        {
            Text = "Columns to import";
            ClientSize = new Size(520, 420);
            fieldsChooseRenameControl = new FieldsChooseRenameControl { Dock = DockStyle.Fill };
            fieldsChooseRenameControl.FieldsValidChanged += (sender, e) => ok_SimpleButton.Enabled = fieldsChooseRenameControl.FieldsValid;
            Controls.Add(fieldsChooseRenameControl);
            fieldsChooseRenameControl.BringToFront();
            FormClosing += (sender, e) => fieldsChooseRenameControl.SaveChanges();
        }

        public Fields Fields
        {
            get { return fieldsChooseRenameControl.Fields; }
            set { fieldsChooseRenameControl.Fields = value; }
        }
    }
}
