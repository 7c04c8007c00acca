// Stand-in for the DevExpress WinForms suite (not served by any registry): a pop-up menu of bar
// item links, shown as a WinForms ContextMenuStrip, and a panel of any controls that drops down
// under a control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars
{
    /// <summary>How menu items are drawn, kept (the stand-in's menu items show a small image and the caption).</summary>
    public enum MenuDrawMode { Default, SmallImagesText }

    public class PopupMenu : Component, ISupportInitialize, IDXDropDownControl
    {
        public PopupMenu()
        {
            LinksPersistInfo.CollectionChanged += (sender, e) => LinksPersistInfo.FillInto(Menu.Items, LinkKind.Menu);
        }

        public PopupMenu(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public string Name { get; set; }

        /// <summary>The manager whose items the menu links, kept.</summary>
        public BarManager Manager { get; set; }

        public BarItemLinkCollection LinksPersistInfo { get; } = new BarItemLinkCollection();

        /// <summary>The WinForms menu that shows the links.</summary>
        internal ContextMenuStrip Menu { get; } = new ContextMenuStrip();

        public void Show(IDXMenuManager manager, Control control, Point pos)
        {
            Menu.Show(control, pos);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Menu.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A panel of controls that drops down under a control; Popup is raised once it is shown.</summary>
    public class PopupControlContainer : Panel, IDXDropDownControl
    {
        private ToolStripDropDown _dropDown;

        /// <summary>The manager of the form, kept.</summary>
        public BarManager Manager { get; set; }

        /// <summary>Whether a close button is drawn, kept (the stand-in's drop-down closes when the user clicks elsewhere).</summary>
        public bool ShowCloseButton { get; set; }

        public event EventHandler Popup;

        public void Show(IDXMenuManager manager, Control control, Point pos)
        {
            if (_dropDown == null)
            {
                _dropDown = new ToolStripDropDown { Padding = Padding.Empty };
                _dropDown.Items.Add(new ToolStripControlHost(this) { Margin = Padding.Empty, Padding = Padding.Empty });
                _dropDown.Opened += (sender, e) => Popup?.Invoke(this, EventArgs.Empty);
            }
            _dropDown.Show(control, pos);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _dropDown != null)
            {
                // The drop-down gives this panel back before it goes, so disposing it does not dispose the panel again.
                var dropDown = _dropDown;
                _dropDown = null;
                dropDown.Items.Clear();
                dropDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
