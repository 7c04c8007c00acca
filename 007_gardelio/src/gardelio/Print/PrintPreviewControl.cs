using System.Windows.Forms;
using DevExpress.XtraPrinting.Control;

namespace gardelio.Print
{
    /// <summary>
    /// A print preview: the pages of the printing system given to its PrintControl, which fills the
    /// control.
    /// </summary>
    public class PrintPreviewControl : UserControl
    {
        public PrintPreviewControl()
        {
            PrintControl = new PrintControl { Dock = DockStyle.Fill };
            Controls.Add(PrintControl);
        }

        /// <summary>Shows the pages of the printing system it is given.</summary>
        public PrintControl PrintControl { get; }
    }
}
