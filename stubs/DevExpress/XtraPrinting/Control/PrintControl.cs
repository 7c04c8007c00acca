// Stand-in for the DevExpress WinForms suite (not served by any registry): the print preview is a
// scrolling WinForms panel that shows its printing system's pages one under another, at the printing
// system's zoom.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting.Control
{
    public class PrintControl : Panel
    {
        private const int Gap = 10;
        private readonly Dictionary<int, Bitmap> _pictures = new Dictionary<int, Bitmap>();
        private PrintingSystem _printingSystem;

        public PrintControl()
        {
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = SystemColors.AppWorkspace;
        }

        public PrintingSystem PrintingSystem
        {
            get => _printingSystem;
            set
            {
                if (_printingSystem != null)
                    _printingSystem.Changed -= OnPrintingSystemChanged;
                _printingSystem = value;
                if (_printingSystem != null)
                    _printingSystem.Changed += OnPrintingSystemChanged;
                OnPrintingSystemChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Pixels for a hundredth of an inch of page: 96 to the inch, times the zoom.</summary>
        private float PixelsPerUnit => 0.96f * (_printingSystem?.Zoom ?? 1f);

        private void OnPrintingSystemChanged(object sender, EventArgs e)
        {
            ClearPictures();
            var width = 0;
            var height = Gap;
            foreach (var page in Pages)
            {
                width = Math.Max(width, (int)(page.Size.Width * PixelsPerUnit));
                height += (int)(page.Size.Height * PixelsPerUnit) + Gap;
            }
            AutoScrollMinSize = new Size(width + 2 * Gap, height);
            Invalidate();
        }

        private IList<Native.DocumentPage> Pages =>
            _printingSystem?.Document.Pages ?? (IList<Native.DocumentPage>)new Native.DocumentPage[0];

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var top = Gap + AutoScrollPosition.Y;
            for (var i = 0; i < Pages.Count; i++)
            {
                var page = Pages[i];
                var size = new Size((int)(page.Size.Width * PixelsPerUnit), (int)(page.Size.Height * PixelsPerUnit));
                var left = Math.Max(Gap, (ClientSize.Width - size.Width) / 2) + AutoScrollPosition.X;
                var bounds = new Rectangle(new Point(left, top), size);
                if (bounds.IntersectsWith(e.ClipRectangle))
                {
                    if (!_pictures.TryGetValue(i, out var picture))
                        _pictures[i] = picture = page.Render(96 * (_printingSystem?.Zoom ?? 1f));
                    e.Graphics.DrawImage(picture, bounds);
                    e.Graphics.DrawRectangle(Pens.Black, bounds);
                }
                top += size.Height + Gap;
            }
        }

        private void ClearPictures()
        {
            foreach (var picture in _pictures.Values)
                picture.Dispose();
            _pictures.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_printingSystem != null)
                    _printingSystem.Changed -= OnPrintingSystemChanged;
                ClearPictures();
            }
            base.Dispose(disposing);
        }
    }
}
