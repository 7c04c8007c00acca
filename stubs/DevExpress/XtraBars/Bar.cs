// Stand-in for the DevExpress WinForms suite (not served by any registry): a toolbar of a bar
// manager. It shows its links in a WinForms ToolStrip (a MenuStrip when it is the manager's main
// menu, a StatusStrip when it is the manager's status bar), which the manager puts in the bar dock
// control of the bar's dock style.
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>Where a bar is shown: docked at the bottom, in its StandaloneBarDockControl, or else at the top.</summary>
    public enum BarDockStyle { None, Top, Bottom, Standalone }

    /// <summary>Where the user may dock the bar, kept (the stand-in's bars stay where they are docked).</summary>
    public enum BarCanDockStyle { Default, Top, Bottom }

    /// <summary>What the user may do with the bar and how it is drawn, kept (the stand-in's bars cannot be moved or customized).</summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool AllowRename { get; set; }
        public bool AllowDelete { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool DrawBorder { get; set; }
        public bool DrawDragBorder { get; set; }
    }

    public class Bar
    {
        private string _text;
        private bool _visible = true;
        private BarManager _manager;

        public Bar()
        {
            LinksPersistInfo.CollectionChanged += LinksChanged;
        }

        public string BarName { get; set; }

        /// <summary>The bar's caption (the text of its strip).</summary>
        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                if (Strip != null)
                    Strip.Text = value;
            }
        }

        /// <summary>Shows or hides the bar; its dock control fits the bars still shown.</summary>
        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                if (Strip == null)
                    return;
                Strip.Visible = value;
                _manager?.SizeDockControls();
            }
        }

        public BarDockStyle DockStyle { get; set; }

        public BarCanDockStyle CanDockStyle { get; set; }

        /// <summary>The bar's row among the bars of its dock control: row 0 is the top one.</summary>
        public int DockRow { get; set; }

        public int DockCol { get; set; }

        /// <summary>Where the bar would float, kept.</summary>
        public Point FloatLocation { get; set; }

        /// <summary>Space between the bar's items, kept.</summary>
        public int BarItemHorzIndent { get; set; }

        public BarOptions OptionsBar { get; } = new BarOptions();

        /// <summary>The dock control that shows the bar when DockStyle is Standalone.</summary>
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }

        public BarItemLinkCollection LinksPersistInfo { get; } = new BarItemLinkCollection();

        /// <summary>The ToolStrip that shows the bar, once its manager has placed it.</summary>
        internal ToolStrip Strip { get; private set; }

        /// <summary>The control that holds the bar's strip.</summary>
        internal Control Host { get; set; }

        /// <summary>Makes the bar's strip (again) for its manager, with a button or menu item for each link.</summary>
        internal ToolStrip CreateStrip(BarManager manager)
        {
            Strip?.Dispose();
            _manager = manager;
            if (manager.StatusBar == this)
                Strip = new StatusStrip { LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow, SizingGrip = false };
            else if (manager.MainMenu == this)
                Strip = new MenuStrip();
            else
                Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            var glyphSize = manager.Controller?.PropertiesBar.DefaultGlyphSize ?? Size.Empty;
            if (!glyphSize.IsEmpty)
                Strip.ImageScalingSize = glyphSize;
            Strip.Dock = DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top;
            Strip.Text = _text;
            Strip.Visible = _visible;
            LinksPersistInfo.FillInto(Strip.Items, LinkKind.Bar);
            return Strip;
        }

        private void LinksChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Strip != null)
                LinksPersistInfo.FillInto(Strip.Items, LinkKind.Bar);
        }
    }
}
