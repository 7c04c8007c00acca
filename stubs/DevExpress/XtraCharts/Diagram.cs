// Stand-in for the DevExpress WinForms suite (not served by any registry): a chart's diagram and
// its axes, the legend and the palettes its series are coloured from.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public abstract class Diagram
    {
    }

    /// <summary>A diagram with an argument axis (X) and a value axis (Y); rotated, the arguments run down the left side.</summary>
    public class XYDiagram : Diagram, ISupportInitialize
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public bool Rotated { get; set; }
        public PaneLayoutDirection PaneLayoutDirection { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class Axis
    {
        public AxisLabel Label { get; } = new AxisLabel();
        public VisualRange VisualRange { get; } = new VisualRange();

        /// <summary>Kept: the panes the axis shows in (the stand-in draws one pane).</summary>
        public string VisibleInPanesSerializable { get; set; }
    }

    public class AxisLabel
    {
        public ResolveOverlappingOptions ResolveOverlappingOptions { get; } = new ResolveOverlappingOptions();
    }

    public class ResolveOverlappingOptions
    {
        /// <summary>True: an axis label that would overlap the one before it is left out.</summary>
        public bool AllowHide { get; set; }
    }

    /// <summary>The room left before the first and after the last argument: half an argument's room with AutoSideMargins, else SideMarginsValue arguments.</summary>
    public class VisualRange
    {
        public bool AutoSideMargins { get; set; } = true;
        public double SideMarginsValue { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }

        /// <summary>False hides the legend; otherwise it lists the series shown in it.</summary>
        public DefaultBoolean Visibility { get; set; }
    }

    /// <summary>The colours series take in turn.</summary>
    public class Palette : Collection<Color>
    {
        public Palette(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>Palettes by name; registering a name again replaces its palette.</summary>
    public class PaletteRepository
    {
        private readonly Dictionary<string, Palette> _palettes = new Dictionary<string, Palette>();

        public void RegisterPalette(Palette palette)
        {
            _palettes[palette.Name] = palette;
        }

        internal Palette Find(string name) => name != null && _palettes.TryGetValue(name, out var palette) ? palette : null;
    }
}
