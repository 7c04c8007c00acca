// Stand-in for the DevExpress WinForms suite (not served by any registry): what a view draws an
// editor's cell with, which custom-draw handlers may change before it is drawn: a progress bar's
// background, an editor button's image.
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>How a cell shows its editor's value.</summary>
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        public RepositoryItem Item { get; }
    }

    /// <summary>The bar of a progress bar cell: whether its background is filled, and with which colour.</summary>
    public class ProgressBarObjectInfoArgs
    {
        public bool FillBackground { get; set; }

        public AppearanceObject BackAppearance { get; } = new AppearanceObject();
    }

    public class ProgressBarViewInfo : BaseEditViewInfo
    {
        public ProgressBarViewInfo(RepositoryItemProgressBar item) : base(item)
        {
        }

        public ProgressBarObjectInfoArgs ProgressInfo { get; } = new ProgressBarObjectInfoArgs();
    }

    /// <summary>One button of a button editor's cell.</summary>
    public class EditorButtonObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public class ButtonEditViewInfo : BaseEditViewInfo
    {
        public ButtonEditViewInfo(RepositoryItemButtonEdit item) : base(item)
        {
        }

        /// <summary>The button at a position among the item's buttons, or null.</summary>
        public EditorButtonObjectInfoArgs ButtonInfoById(int id)
        {
            var buttons = ((RepositoryItemButtonEdit)Item).Buttons;
            return id >= 0 && id < buttons.Count ? new EditorButtonObjectInfoArgs(buttons[id]) : null;
        }
    }
}
