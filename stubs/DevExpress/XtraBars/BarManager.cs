// Stand-in for the DevExpress WinForms suite (not served by any registry): the bar manager of a form
// or user control keeps its bars and items; when its initialization ends it puts each bar's
// ToolStrip in the bar dock control of the bar's dock style (on the form itself when it has none)
// and sizes the dock controls to their bars.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarCollection : Collection<Bar>
    {
        public void AddRange(Bar[] bars)
        {
            foreach (var bar in bars)
                Add(bar);
        }
    }

    public class BarItemCollection : Collection<BarItem>
    {
        public void AddRange(BarItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }
    }

    public class BarDockControlCollection : Collection<BarDockControl>
    {
    }

    /// <summary>Settings of the bars a controller's managers show.</summary>
    public class BarAndDockingControllerBarProperties
    {
        /// <summary>Whether links light up under the pointer, kept.</summary>
        public bool AllowLinkLighting { get; set; }

        /// <summary>The size images of bar buttons are shown at.</summary>
        public Size DefaultGlyphSize { get; set; }

        /// <summary>The size of large images, kept (the stand-in shows large images at their own size).</summary>
        public Size DefaultLargeGlyphSize { get; set; }
    }

    /// <summary>Settings shared by the bar managers that use it.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController(IContainer container)
        {
            container?.Add(this);
        }

        public BarAndDockingControllerBarProperties PropertiesBar { get; } = new BarAndDockingControllerBarProperties();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        private int _initializing;

        public BarManager()
        {
        }

        public BarManager(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>Whether the user may customize, move or list the bars, kept (the stand-in allows none of it).</summary>
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }

        public BarCollection Bars { get; } = new BarCollection();

        public BarItemCollection Items { get; } = new BarItemCollection();

        public BarDockControlCollection DockControls { get; } = new BarDockControlCollection();

        /// <summary>The editors that the manager's edit items show.</summary>
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public BarAndDockingController Controller { get; set; }

        /// <summary>The form or control whose edges the bars dock to.</summary>
        public Control Form { get; set; }

        public int MaxItemId { get; set; }

        /// <summary>The bar shown as a menu strip.</summary>
        public Bar MainMenu { get; set; }

        /// <summary>The bar shown as a status strip.</summary>
        public Bar StatusBar { get; set; }

        /// <summary>Shows the menu when the control is right-clicked.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            control.ContextMenuStrip = menu?.Menu;
        }

        public void BeginInit()
        {
            _initializing++;
        }

        public void EndInit()
        {
            if (_initializing > 0)
                _initializing--;
            if (_initializing == 0)
                ArrangeBars();
        }

        /// <summary>Puts each bar's strip in its dock control (the bar in row 0 on top) and sizes the dock controls to their bars.</summary>
        private void ArrangeBars()
        {
            foreach (var bar in Bars.OrderByDescending(b => b.DockRow))
            {
                var strip = bar.CreateStrip(this);
                Control host = bar.DockStyle == BarDockStyle.Standalone
                    ? bar.StandaloneBarDockControl
                    : DockControls.FirstOrDefault(dock => !(dock is StandaloneBarDockControl) && dock.Dock == strip.Dock);
                bar.Host = host ?? Form;
                bar.Host?.Controls.Add(strip);
            }
            SizeDockControls();
        }

        /// <summary>Fits each dock control to the bars it shows (the side ones show none).</summary>
        internal void SizeDockControls()
        {
            foreach (var dock in DockControls)
            {
                var height = Bars.Where(bar => bar.Host == dock && bar.Visible).Sum(bar => bar.Strip.AutoSize ? bar.Strip.PreferredSize.Height : bar.Strip.Height);
                if (dock.Dock == DockStyle.Left || dock.Dock == DockStyle.Right)
                    dock.Width = 0;
                else if (height > 0 || !(dock is StandaloneBarDockControl))
                    dock.Height = height;
            }
        }
    }
}
