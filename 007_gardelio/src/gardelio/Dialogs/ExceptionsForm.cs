/*
 * Lists the log4net events held by ExceptionsMonitor.Current in a grid and shows the focused row's
 * rendered message in a memo. The user can close, clear the monitor and close, or save every event
 * to a text file. The load handler projects each event into an anonymous row, and the focus
 * handler reads that row's Details back by name. ProposeToSaveLog is static, so it works without
 * opening the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using log4net.Core;
using gardelio.Utils;

namespace gardelio.Dialogs
{
    public partial class ExceptionsForm : XtraForm
    {
        public ExceptionsForm()
        {
            InitializeComponent();
        }

        private void MainView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Details has no grid column, so it is read from the bound row object by its field
            // name.
            DetailsMemo.EditValue = MainView.GetFocusedRowCellValue("Details");
        }

        private void ExceptionsForm_Load(object sender, EventArgs e)
        {
            List<object> rows = new List<object>();
            foreach (LoggingEvent loggingEvent in ExceptionsMonitor.Current.GetEvents())
            {
                // Property names must match the column FieldName values Location, Message and
                // Time, plus the Details name read on focus change.
                rows.Add(new
                {
                    Location = loggingEvent.LoggerName,
                    Message = loggingEvent.MessageObject,
                    Time = loggingEvent.TimeStamp.ToString(),
                    Details = loggingEvent.RenderedMessage
                });
            }
            Grid.DataSource = rows;
        }

        private void CloseButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void ClearAndCloseButtonClick(object sender, EventArgs e)
        {
            ExceptionsMonitor.Current.ClearState();
            Close();
        }

        private void SaveLogSimpleButton_Click(object sender, EventArgs e)
        {
            ProposeToSaveLog();
        }

        public static void ProposeToSaveLog()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                // Cancelling the dialog writes nothing.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                List<string> entries = new List<string>();
                foreach (LoggingEvent loggingEvent in ExceptionsMonitor.Current.GetEvents())
                {
                    // {0} is the line break, so each entry is four labelled lines, each ending in
                    // a newline.
                    entries.Add(string.Format("Logger Name: {1}{0}Message: {2}{0}Time: {3}{0}Details: {4}{0}",
                        Environment.NewLine,
                        loggingEvent.LoggerName ?? string.Empty,
                        loggingEvent.MessageObject ?? string.Empty,
                        loggingEvent.TimeStamp,
                        loggingEvent.RenderedMessage ?? string.Empty));
                }
                // Joining with another newline leaves a blank line between entries, and any
                // existing file is overwritten.
                File.WriteAllText(dialog.FileName, string.Join(Environment.NewLine, entries));
            }
        }
    }
}
