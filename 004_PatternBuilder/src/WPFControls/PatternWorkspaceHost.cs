using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using System.Windows.Shapes;
using PatternBuilder.BusinessLayer.RegularExpression;
using PatternBuilder.Core.Entities.Data.PropertyObjects;
using PatternBuilder.Utils;
using PatternBuilder.WPFControls.RegEx;

namespace PatternBuilder.WPFControls
{
    /// <summary>
    /// The pattern designer's workspace, hosted in WinForms: the zoom bar over a scrollable canvas
    /// on which each part of the compound pattern is a tile, columns left to right in pattern
    /// order and alternatives of a column under each other, with the magnifier's view in a corner.
    /// </summary>
    public class PatternWorkspaceHost : ElementHost, IPatternWorkspace
    {
        private const double TileWidth = 140;
        private const double TileHeight = 56;
        private const double Gap = 12;

        private readonly ZoomControl zoomControl = new ZoomControl();
        private readonly ScrollableCanvas canvas = new ScrollableCanvas { Background = Brushes.White };
        private readonly ScrollViewer scroller = new ScrollViewer
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto
        };

        public PatternWorkspaceHost()
        {
            var magnifierView = new Rectangle
            {
                Width = 160,
                Height = 100,
                Stroke = Brushes.Gray,
                Visibility = Visibility.Hidden,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Bottom,
                Margin = new Thickness(8)
            };
            var preview = new Rectangle { Stroke = Brushes.SteelBlue, Visibility = Visibility.Hidden, IsHitTestVisible = false };
            canvas.Children.Add(preview);
            scroller.Content = canvas;
            zoomControl.RoutedElement = canvas;
            zoomControl.InitializeMagnifierControl(magnifierView, new VisualBrush(), canvas, scroller, preview);
            canvas.PreviewMouseMove += zoomControl.MagnifierMouseMove;

            var layout = new Grid();
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            layout.RowDefinitions.Add(new RowDefinition());
            Grid.SetRow(zoomControl, 0);
            Grid.SetRow(scroller, 1);
            Grid.SetRow(magnifierView, 1);
            layout.Children.Add(zoomControl);
            layout.Children.Add(scroller);
            layout.Children.Add(magnifierView);
            Child = layout;
        }

        public event EventHandler PartSelected;

        public void ShowParts(IList<RegexpRelationItem> parts)
        {
            for (int i = canvas.Children.Count - 1; i >= 0; i--)
            {
                if (canvas.Children[i] is WorkspaceRegExItem)
                {
                    canvas.Children.RemoveAt(i);
                }
            }

            foreach (RegexpRelationItem part in parts)
            {
                if (part.RegularExpression == null)
                {
                    continue;
                }

                var tile = new WorkspaceRegExItem(RegexProperties.FromXml(part.Options))
                {
                    Trigger = part.RegularExpression,
                    Width = TileWidth,
                    Height = TileHeight,
                    Tag = part
                };
                tile.SetBackgroupnd(DrawingUtils.GetNiceLookingMediaColor(part.IndexX));
                var location = new Point(Gap + part.IndexX * (TileWidth + Gap), Gap + part.IndexY * (TileHeight + Gap));
                tile.Location = location;
                Canvas.SetLeft(tile, location.X);
                Canvas.SetTop(tile, location.Y);
                tile.MouseLeftButtonDown += (sender, e) => PartSelected?.Invoke(((FrameworkElement)sender).Tag, EventArgs.Empty);
                canvas.Children.Add(tile);
            }

            canvas.InvalidateMeasure();
        }
    }
}
