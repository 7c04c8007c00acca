/*
 * Applies one fixed set of bar options: renaming allowed, closing, deleting and customization
 * blocked.
 */
using DevExpress.XtraBars;

namespace gardelio.BarManagers
{
    public class BarManagerHelper
    {
        public static void AlterCommonProperties(Bar bar)
        {
            bar.OptionsBar.AllowQuickCustomization = false;
            bar.OptionsBar.AllowRename = true;
            bar.OptionsBar.DisableClose = true;
            bar.OptionsBar.DisableCustomization = true;
            // Each bar takes a whole row and may wrap its items onto more lines.
            bar.OptionsBar.MultiLine = true;
            bar.OptionsBar.UseWholeRow = true;
            bar.OptionsBar.AllowDelete = false;
        }
    }
    
}
