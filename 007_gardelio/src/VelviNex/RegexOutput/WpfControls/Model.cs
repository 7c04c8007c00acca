/*
 * Shared workspace model types. A view wrapper pairs an item control with grid indexes, a
 * location, overlay adorners and a saved copy of its indexes. Two adorners draw over items: a
 * green frame with corner dots for selection, and a faint silver box while dragging. Three event
 * argument classes carry the selected items, a newly added item, or a pattern together with its
 * relation records.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using VelviNex.RegexOutput.Entities;

namespace VelviNex.RegexOutput.WpfControls
{
    public class WorkspaceItemView
    {
        public WorkspaceItemView()
        {
            OverlayElements = new List<Adorner>();
        }

        public WorkspaceItemBase Item { get; set; }

        public int IndexX { get; set; }
        public int IndexY { get; set; }

        /// <summary>
        /// Forwards to Item, so Item must be set before this property is read or written.
        /// </summary>
        public bool Selected
        {
            get { return Item.Selected; }
            set { Item.Selected = value; }
        }

        /// <summary>
        /// Created empty in the constructor; the private setter means callers can add to the list
        /// but cannot replace it.
        /// </summary>
        public List<Adorner> OverlayElements { get; private set; }

        public Point Location { get; set; }

        private int _savedIndexX;
        private int _savedIndexY;

        /// <summary>
        /// Pairs with RestoreIndexes, which brings back the indexes from the last save, or zeros if
        /// nothing was ever saved.
        /// </summary>
        public void SaveIndexes()
        {
            _savedIndexX = IndexX;
            _savedIndexY = IndexY;
        }

        public void RestoreIndexes()
        {
            IndexX = _savedIndexX;
            IndexY = _savedIndexY;
        }
    }

    public class SelectionAdorner : Adorner
    {
        public SelectionAdorner(UIElement adornedElement)
            : base(adornedElement)
        { }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The frame covers the adorner's own measured size, drawn with a 2-pixel green pen and
            // a circle of radius 2 at each corner.
            var dragRect = new Rect(DesiredSize);
            var pen = new Pen(new SolidColorBrush(Colors.Green), 2.0);

            const double cornerRadius = 2;

            drawingContext.DrawRectangle(Brushes.Transparent, pen, dragRect);
            drawingContext.DrawEllipse(Brushes.Transparent, pen, dragRect.TopLeft, cornerRadius, cornerRadius);
            drawingContext.DrawEllipse(Brushes.Transparent, pen, dragRect.TopRight, cornerRadius, cornerRadius);
            drawingContext.DrawEllipse(Brushes.Transparent, pen, dragRect.BottomLeft, cornerRadius, cornerRadius);
            drawingContext.DrawEllipse(Brushes.Transparent, pen, dragRect.BottomRight, cornerRadius, cornerRadius);
        }
    }

    public class DraggedElementAdorner : Adorner
    {
        private readonly Rectangle child;

        public DraggedElementAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // The visual brush shows the adorned element at half opacity, and the rectangle takes
            // the element's current rendered size.
            var brush = new VisualBrush(adornedElement) { Opacity = 0.5 };

            child = new Rectangle
                    {
                        Width = adornedElement.RenderSize.Width,
                        Height = adornedElement.RenderSize.Height,
                        Fill = brush
                    };
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Renders only a faintly filled silver box the size of the adorner.
            var dragRect = new Rect(DesiredSize);
            var brush = new SolidColorBrush(Colors.Silver) { Opacity = 0.1 };
            var pen = new Pen(new SolidColorBrush(Colors.Silver), 2.0);

            drawingContext.DrawRectangle(brush, pen, dragRect);

        }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public List<WorkspaceRegExItem> SelectedItems { get; private set; }

        public SelectionChangedEventArgs(List<WorkspaceRegExItem> items)
        {
            SelectedItems = items;
        }
    }

    public class RegexItemAddedEventArgs : EventArgs
    {
        public RegexItemAddedEventArgs(WorkspaceRegExItem item)
        {
            Item = item;
        }

        public WorkspaceRegExItem Item { get; private set; }
    }

    public class PatternChangedEventArgs : EventArgs
    {
        public RegexpOutput Pattern { get; private set; }
        public List<RegexpRelationItem> Relations { get; private set; }

        public PatternChangedEventArgs(RegexpOutput trigger, List<RegexpRelationItem> relations)
        {
            // The constructor's trigger argument is exposed as Pattern.
            Pattern = trigger;
            Relations = relations;
        }
    }
}
