/*
 * Replaces one preview caption with a fixed text and otherwise keeps the default strings.
 */
using DevExpress.XtraPrinting.Localization;

namespace gardelio.EngineGUI.ResultControls.Reports
{
    public class PrintPreviewLocalizer : PreviewLocalizer
    {
        public override string GetLocalizedString(PreviewStringId id) => id != PreviewStringId.CustomMarginsForm_DialogCaption ? base.GetLocalizedString(id) : "Creating report...";
    }
}
