// Stand-in for the DevExpress WinForms suite (not served by any registry): the choices report
// controls and the printing system are given.
namespace DevExpress.XtraPrinting
{
    /// <summary>Which sides of a report control get a border (the code turns them all off).</summary>
    public enum BorderSide { None }

    /// <summary>How a picture fits its report control: at its own size, or stretched to the control.</summary>
    public enum ImageSizeMode { Normal, StretchImage }

    /// <summary>What a page-info control prints: its own text, or the date and time of printing.</summary>
    public enum PageInfo { None, DateTime }

    public enum TextAlignment { TopLeft }

    public enum PrintingSystemCommand { Open, Save, Zoom }

    public enum CommandVisibility { All }
}
