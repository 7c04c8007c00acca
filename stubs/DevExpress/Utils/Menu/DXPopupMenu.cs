// Stand-in for the DevExpress WinForms suite (not served by any registry): a pop-up menu built in
// code, shown as a WinForms context menu strip below or beside the control it drops from.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>Finds the menu manager that serves a control.</summary>
    public static class MenuManagerHelper
    {
        /// <summary>The nearest of the control and its parents that is a menu manager, or null.</summary>
        public static IDXMenuManager FindMenuManager(Control control)
        {
            for (var current = control; current != null; current = current.Parent)
                if (current is IDXMenuManager manager)
                    return manager;
            return null;
        }
    }

    /// <summary>Menu shows the items as a plain menu (the stand-in's only kind).</summary>
    public enum MenuViewType { Menu }

    /// <summary>A command in a menu: its caption and image; the click handler runs with the item as sender.</summary>
    public class DXMenuItem
    {
        protected DXMenuItem(string caption)
        {
            Caption = caption;
        }

        public DXMenuItem(string caption, EventHandler click) : this(caption)
        {
            if (click != null)
                Click += click;
        }

        public string Caption { get; set; }
        public Image Image { get; set; }

        /// <summary>A separator is drawn before the item.</summary>
        public bool BeginGroup { get; set; }

        public event EventHandler Click;

        internal virtual ToolStripItem CreateStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image);
            item.Click += (sender, e) => Click?.Invoke(this, EventArgs.Empty);
            return item;
        }
    }

    /// <summary>A menu item that opens its own items.</summary>
    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem(string caption) : base(caption)
        {
        }

        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        internal override ToolStripItem CreateStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image);
            DXPopupMenu.Fill(item.DropDownItems, Items);
            return item;
        }
    }

    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }

    /// <summary>A menu opened by code: its items are shown in a context menu strip, made afresh each time it opens.</summary>
    public class DXPopupMenu : DXSubMenuItem, IDXDropDownControl
    {
        public DXPopupMenu() : base(null)
        {
        }

        public MenuViewType MenuViewType { get; set; }

        public void Show(IDXMenuManager manager, Control control, Point pos)
        {
            var strip = new ContextMenuStrip();
            Fill(strip.Items, Items);
            strip.Closed += (sender, e) => control.BeginInvoke(new Action(strip.Dispose));
            strip.Show(control, pos);
        }

        internal static void Fill(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (var item in items)
            {
                if (item.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                target.Add(item.CreateStripItem());
            }
        }
    }
}
