// Stand-in for the DevExpress WinForms suite (not served by any registry): the texts of the print
// preview, which a program may replace by setting its own localizer as the active one.
namespace DevExpress.XtraPrinting.Localization
{
    public enum PreviewStringId { CustomMarginsForm_DialogCaption }

    public class PreviewLocalizer
    {
        public static PreviewLocalizer Active { get; set; } = new PreviewLocalizer();

        public virtual string GetLocalizedString(PreviewStringId id)
        {
            switch (id)
            {
                case PreviewStringId.CustomMarginsForm_DialogCaption:
                    return "Custom Margins";
                default:
                    return id.ToString();
            }
        }
    }
}
