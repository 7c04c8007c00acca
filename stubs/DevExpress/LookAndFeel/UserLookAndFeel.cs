// Stand-in for the DevExpress WinForms suite (not served by any registry): skin settings of a
// control or editor, kept as plain properties (the stand-in draws with WinForms' own look).
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, Office2003, Skin }

    public class UserLookAndFeel
    {
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
    }
}
