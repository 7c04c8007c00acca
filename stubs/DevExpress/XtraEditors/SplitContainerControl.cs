// Stand-in for the DevExpress WinForms suite (not served by any registry): the split container is a
// WinForms split container (side by side when Horizontal, else one above the other). Its splitter
// position is the size of the fixed panel: Panel2's when Panel2 is fixed, else Panel1's. A position
// set before the container is large enough is applied once it is. The splitter control is a
// WinForms splitter. Each of its two panels is a SplitGroupPanel filling the WinForms panel.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>The panel that keeps its size when the container is resized.</summary>
    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public class SplitContainerControl : SplitContainer
    {
        private SplitFixedPanel _fixedPanel = SplitFixedPanel.Panel1;
        private int? _pendingPosition;

        public SplitContainerControl()
        {
            base.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
        }

        /// <summary>The first panel: left, or top when not Horizontal.</summary>
        public new SplitGroupPanel Panel1 { get; }

        /// <summary>The second panel: right, or bottom when not Horizontal.</summary>
        public new SplitGroupPanel Panel2 { get; }

        /// <summary>True puts the panels side by side; false one above the other.</summary>
        public bool Horizontal
        {
            get => Orientation == Orientation.Vertical;
            set
            {
                var position = SplitterPosition;
                Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
                SplitterPosition = position;
            }
        }

        public new SplitFixedPanel FixedPanel
        {
            get => _fixedPanel;
            set
            {
                _fixedPanel = value;
                base.FixedPanel = value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2
                    : value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1
                    : System.Windows.Forms.FixedPanel.None;
            }
        }

        /// <summary>The size of the fixed panel in pixels (of Panel1 when none is fixed).</summary>
        public int SplitterPosition
        {
            get
            {
                if (_pendingPosition.HasValue)
                    return _pendingPosition.Value;
                return _fixedPanel == SplitFixedPanel.Panel2 ? Extent - SplitterWidth - SplitterDistance : SplitterDistance;
            }
            set
            {
                _pendingPosition = value;
                ApplyPosition();
            }
        }

        private int Extent => Orientation == Orientation.Vertical ? Width : Height;

        private void ApplyPosition()
        {
            if (!_pendingPosition.HasValue)
                return;
            var distance = _fixedPanel == SplitFixedPanel.Panel2 ? Extent - SplitterWidth - _pendingPosition.Value : _pendingPosition.Value;
            if (distance < Panel1MinSize || distance > Extent - SplitterWidth - Panel2MinSize)
                return;
            try
            {
                SplitterDistance = distance;
                _pendingPosition = null;
            }
            catch (ArgumentException)
            {
                // Not large enough yet: applied on a later resize.
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyPosition();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            ApplyPosition();
            base.OnLayout(e);
        }
    }

    /// <summary>A panel of a split container.</summary>
    public class SplitGroupPanel : Panel
    {
    }

    public class SplitterControl : Splitter
    {
    }
}
