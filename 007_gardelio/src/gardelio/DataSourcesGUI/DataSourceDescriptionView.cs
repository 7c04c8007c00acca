/*
 * Shows a summary of one data source in three labels (name, record and byte counts, column count).
 * The labels start empty and are filled only when Description is set to a non-null value.
 */
using System;
using System.Windows.Forms;
using gardelio.DataSources;

namespace gardelio.DataSourcesGUI
{
  public partial class DataSourceDescriptionView : DevExpress.XtraEditors.XtraUserControl
  {
    public DataSourceDescriptionView()
    {
      InitializeComponent();
      labelName.Text = "";
      labelInfo.Text = "";
      labelColumnCount.Text = "";
    }
    DataSourceDescription _description;
    public DataSourceDescription Description
    {
      set
      {
        _description = value;
        // Assigning null leaves the labels showing whatever the previous description put there.
        if (_description == null)
          return;

        labelName.Text = _description.Name;
        labelInfo.Text = string.Format("{0} records, {1} bytes", _description.RecordCount, _description.DataSize);
        // If Configuration or ColumnsSettings is null, the count is null and prints as empty text,
        // giving " columns".
        labelColumnCount.Text = string.Format("{0} columns", _description.Configuration?.ColumnsSettings?.Rows.Count);
      }
    }
  }
}
