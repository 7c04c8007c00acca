using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardelio.Colors
{
    /// <summary>A legend: its text, then a coloured box and a name for each element, in a row.</summary>
    public class LegendControl : UserControl
    {
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
        private readonly Label _caption = new Label { AutoSize = true, Margin = new Padding(3, 6, 6, 3) };

        public LegendControl()
        {
            Controls.Add(_panel);
            _panel.Controls.Add(_caption);
        }

        /// <summary>The text shown before the elements.</summary>
        [Browsable(true)]
        public override string Text
        {
            get => _caption.Text;
            set => _caption.Text = value;
        }

        /// <summary>Removes the elements; the text stays.</summary>
        public void Clear()
        {
            for (var i = _panel.Controls.Count - 1; i > 0; i--)
            {
                var control = _panel.Controls[i];
                _panel.Controls.RemoveAt(i);
                control.Dispose();
            }
        }

        /// <summary>Adds a box of the colour with the name beside it.</summary>
        public void AddElement(Color color, string name)
        {
            _panel.Controls.Add(new Panel { BackColor = color, Size = new Size(14, 14), Margin = new Padding(6, 6, 2, 3), BorderStyle = BorderStyle.FixedSingle });
            _panel.Controls.Add(new Label { Text = name, AutoSize = true, Margin = new Padding(0, 6, 6, 3) });
        }
    }
}
