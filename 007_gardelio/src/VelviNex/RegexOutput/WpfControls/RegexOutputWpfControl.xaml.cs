/*
 * Arranges regex items on a canvas in a grid of columns (IndexX) and rows (IndexY) and joins them
 * into one expression: columns are emitted from the highest IndexX down, and several items in one
 * column become a parenthesised alternation. Mouse and key handlers drive selection, drag-and-drop
 * rearranging, deletion and double-click editing, all working on the shared _views, _selectedItems
 * and drag-state fields. A drag saves every view's indexes, compacts the unselected ones, finds a
 * drop slot and shifts indexes around it, then either keeps the result on release or restores the
 * saved indexes on cancel. After each structural change, ReLocateItems asks PositionCalculator for
 * positions and animates items there, and OnRegExChanged rebuilds the displayed expression and
 * notifies listeners. Two or more suitably placed selected items can be combined into one new
 * item, and its relations are published through TriggerChanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using VelviNex.RegexOutput.Dialogs;
using VelviNex.RegexOutput.Entities;
using VelviNex.RegexOutput.Enums;
using VelviNex.RegexOutput.Utils;
using Brushes = System.Windows.Media.Brushes;
using WindowsControl = System.Windows.Forms.Control;
using DialogResult = System.Windows.Forms.DialogResult;

namespace VelviNex.RegexOutput.WpfControls
{
    public partial class RegexOutputWpfControl
    {
        /// <summary>
        /// Tolerance for comparing doubles, used by IsInProgression and by CalcPosition when
        /// matching a stored column key against an integer IndexX.
        /// </summary>
        public const double DoubleTolerance = 1e-08;
        /// <summary>
        /// Sentinel for "no index". In InsertView and ResetIndexes, an IndexY equal to it means
        /// "insert a whole new column" rather than "insert into a row of an existing column".
        /// </summary>
        private const int InvalidIndex = int.MinValue;

        /// <summary>
        /// Set on a left press and cleared on release, Escape, double-click or toggling an item
        /// off; CanDrag requires it, so clearing it stops the current press from starting a drag.
        /// </summary>
        private bool _leftMuseButtonDown;
        /// <summary>
        /// Canvas coordinates of the left press; used both for the minimum drag distance test and
        /// for the translation applied to dragged items.
        /// </summary>
        private Point _startPoint;
        /// <summary>
        /// True between DragStarted and DragFinisged/DragBroken; layout and event code skip or
        /// exclude selected views while it is set.
        /// </summary>
        private bool _dragInProgress;
        /// <summary>
        /// Drop slot found by the last DragMoved, written straight through FindNewLocation's out
        /// parameters. Both start at zero, so CanDrop reads true until a drag first writes them.
        /// </summary>
        private int _newIndexX;
        private int _newIndexY;

        [System.ComponentModel.Category("Custom events")]
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        [System.ComponentModel.Category("Custom events")]
        public event EventHandler RegExChanged;

        [System.ComponentModel.Category("Custom events")]
        public event EventHandler<RegexItemAddedEventArgs> BeforeRegexItemAdded;

        [System.ComponentModel.Category("Custom events")]
        public event EventHandler<PatternChangedEventArgs> TriggerChanged;

        /// <summary>
        /// Every item on the canvas, kept alongside _views; ReLocateItems does nothing while this
        /// is empty.
        /// </summary>
        private readonly List<WorkspaceItemBase> _items = new List<WorkspaceItemBase>();
        /// <summary>
        /// Selected items in the order they were selected; drag, delete and combine all act on this
        /// list.
        /// </summary>
        private readonly List<WorkspaceRegExItem> _selectedItems =
            new List<WorkspaceRegExItem>();

        /// <summary>
        /// Outline rectangles added to MainCanvas while dragging to preview where the selected
        /// items will land.
        /// </summary>
        private readonly List<UIElement> _dummyItems = new List<UIElement>();
        /// <summary>
        /// One view per item, holding its grid indexes, computed location and the adorners attached
        /// to it.
        /// </summary>
        private readonly List<WorkspaceItemView> _views = new List<WorkspaceItemView>();
        public RegexOutputWpfControl()
        {
            InitializeComponent();

            // InterLeave is the gap in pixels used by the layout, the drop-slot hit tests and the
            // initial canvas margin.
            ZoomingControl.HideMagnifier();
            InterLeave = 10;
        }

        #region Intialization

        /// <summary>
        /// Inserts the item as a new column at indexX.
        /// </summary>
        private void InsertView(WorkspaceItemBase item, int indexX)
        {
            InsertView(item, indexX, InvalidIndex);
        }

        /// <summary>
        /// With no indexY, every view at or right of indexX moves up one column to make room and
        /// the new view takes row 0. With an indexY, the item joins column indexX at that row and
        /// no other view is shifted, so two views can share a slot until the indexes are compacted.
        /// Example: columns 0,1,2 and indexX 1 give 0,2,3 plus the new view at 1.
        /// </summary>
        private void InsertView(WorkspaceItemBase item, int indexX, int indexY)
        {
            _items.Add(item);
            if (indexY == InvalidIndex)
            {
                _views.FindAll((v) => v.IndexX >= indexX).ForEach(v => v.IndexX++);
            }

            _views.Add(new WorkspaceItemView
                       {
                           IndexX = indexX,
                           IndexY = (indexY == InvalidIndex ? 0 : indexY),
                           Item = item
                       });
        }

        /// <summary>
        /// Removes the adorners first, while the view still lists them, then drops the view and
        /// item, stops listening to the item and raises RegExChanged. The item is not removed from
        /// MainCanvas here; RemoveSelected does that.
        /// </summary>
        private void DeleteView(WorkspaceItemView view)
        {
            ClearView(view);

            _items.Remove(view.Item);
            _views.Remove(view);

            view.Item.PropertyChanged -= ItemPropertyChanged;
            OnRegExChanged(EventArgs.Empty);
        }

        private void ItemPropertyChanged(object sender, EventArgs e)
        {
            OnRegExChanged(EventArgs.Empty);
        }

        #endregion

        #region Utilities


        /// <summary>
        /// Sorts the array in place, then compares its sum with the sum of a run of consecutive
        /// integers starting at the smallest value and of the same length. Example: {3,1,2} sorts
        /// to {1,2,3}, sum 6, and (2*1+3-1)/2*3 = 6, so true; {1,3} sums to 4 against (2+2-1)/2*2 =
        /// 3, so false. Null or empty input is false.
        /// </summary>
        private bool IsInProgression(int[] indexes)
        {
            if (indexes == null || indexes.Length == 0)
            {
                return false;
            }

            Array.Sort(indexes);
            return Math.Abs(indexes.Sum() - ((2.0*indexes[0] + indexes.Length - 1.0)/2.0)*indexes.Length) < DoubleTolerance;
        }


        #endregion

        #region Properties and control logic

        /// <summary>
        /// True once FindNewLocation has produced at least one valid index; during a drag this
        /// decides between keeping and restoring indexes on release.
        /// </summary>
        private bool CanDrop
        {
            get { return _newIndexX != InvalidIndex || _newIndexY != InvalidIndex; }
        }

        /// <summary>
        /// A drag needs the left button still held from a press on the canvas and at least one
        /// selected item.
        /// </summary>
        private bool CanDrag
        {
            get
            {
                if (!_leftMuseButtonDown || _selectedItems.Count == 0)
                {
                    return false;
                }

                return true;
            }
        }

        public double InterLeave { get; set; }

        /// <summary>
        /// Requires at least two selected items in columns that form a consecutive run of IndexX
        /// values. If every such column holds one selected item, combining is allowed. With several
        /// columns, any column that also holds an unselected view rules it out. With a single
        /// column holding several selected items, their IndexY values must be consecutive.
        /// </summary>
        private bool CanCombineSelection
        {
            get
            {
                if (_selectedItems.Count < 2)
                {
                    return false;
                }

                var firstLevelItems = _views.Where(view => view.Selected).GroupBy(view => view.IndexX);
                if (!IsInProgression(firstLevelItems.Select(g => g.First().IndexX).ToArray()))
                {
                    return false;
                }

                if (!firstLevelItems.Any(g => g.Count() > 1))
                {
                    return true;
                }

                if (firstLevelItems.Count() > 1)
                {
                    foreach (var group in firstLevelItems)
                    {
                        if (_views.Where(view => !group.Contains(view) && group.First().IndexX == view.IndexX).Any())
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return IsInProgression(firstLevelItems.First().Select(v => v.IndexY).ToArray());
                }


                return true;

            }
        }

        /// <summary>
        /// Rebuilt on every read; there is no cached copy.
        /// </summary>
        public string RegexOutput { get { return BuildRegEx(); } }

        #endregion
 
        #region Regex creation

        private string BuildRegEx()
        {
            return BuildRegEx(_views);
        }

        /// <summary>
        /// Groups are taken from views sorted by descending IndexX, so the highest column is
        /// written first. Each column's regex items are joined with "|" and wrapped in parentheses
        /// when there are two or more. Example: column 1 holds "a", column 0 holds "b" and "c",
        /// giving "a(b|c)". Views whose item is not a WorkspaceRegExItem add nothing.
        /// </summary>
        private string BuildRegEx(List<WorkspaceItemView> sourceViews)
        {
            var builder = new System.Text.StringBuilder();
            foreach (var group in sourceViews.OrderByDescending(v => v.IndexX).GroupBy(v => v.IndexX))
            {
                var items = new List<string>();
                foreach (var item in group)
                {
                    var objectItem = item.Item as WorkspaceRegExItem;

                    if (objectItem != null)
                    {
                        var pattern = objectItem.BuildRegEx();
                        items.Add(pattern);
                    }
                }

                builder.AppendFormat(items.Count > 1 ? "({0})" : "{0}", string.Join("|", items.ToArray()));
            }

            return builder.ToString();
        }

        #endregion

        #region Positioning Logic

        /// <summary>
        /// Walks views from the highest row and column down, passing xOffset and yOffset by
        /// reference so a shift found for one view carries on to the views after it. While dragging
        /// without a valid drop slot, selected views are left out of each column's row count.
        /// </summary>
        private void Recalculate(PositionCalculator calculator, int xElementCount)
        {
            var xOffset = 0.0;
            var yOffset = new KeyValuePair<double, double>(0, 0);
            foreach (var view in from v in _views orderby v.IndexY descending, v.IndexX descending select v)
            {
                var yElementCount = CanDrop || !_dragInProgress ?  _views.FindAll(v=>v.IndexX == view.IndexX).Count() :
                                                                    _views.FindAll(v => !v.Selected && v.IndexX == view.IndexX).Count();
                view.Location = CalcPosition(calculator, xElementCount, ref xOffset, ref yOffset, view, yElementCount);
            }
        }


        /// <summary>
        /// The calculator works around the canvas centre. If a view would land left of zero,
        /// xOffset grows so it lands at InterLeave instead; for example point.X -30 with xOffset 0
        /// and InterLeave 10 makes xOffset 40 and X 10. yOffset pairs a column index with a
        /// vertical shift, and the shift applies only to views whose IndexX matches that key.
        /// </summary>
        private Point CalcPosition(PositionCalculator calculator, int xElementCount, ref double xOffset,  ref KeyValuePair<double, double> yOffset,
                                                                        WorkspaceItemView view, int yElementCount)
        {
            var point = calculator.CalcPosition(new Point(MainCanvas.ActualWidth / 2, MainCanvas.ActualHeight / 2), view.IndexX, view.IndexY,
                                                                         xElementCount, yElementCount);

            if (point.X + xOffset < 0)
            {
                xOffset -= point.X - InterLeave;
            }

            // When the shifted Y falls above InterLeave, a new shift is stored for this column.
            // Starting from another column, with point.Y -25, item height 20 and InterLeave 10,
            // the shift is 25+10+(25 % 30) = 60, placing the view at Y 35.
            if (point.Y + (Math.Abs(yOffset.Key - view.IndexX) < DoubleTolerance ? yOffset.Value : 0) < InterLeave)
            {
                yOffset = new KeyValuePair<double, double>(view.IndexX, Math.Abs(yOffset.Key - view.IndexX) < DoubleTolerance ? yOffset.Value - point.Y + InterLeave + Math.Abs(point.Y) % (view.Item.Height + InterLeave) : -point.Y + InterLeave + Math.Abs(point.Y) % (view.Item.Height + InterLeave));
            }


            return new Point(point.X + xOffset, point.Y + (Math.Abs(yOffset.Key - view.IndexX) < DoubleTolerance ? yOffset.Value : 0));
        }

        #endregion

        #region Post Events


        /// <summary>
        /// Each raiser copies the delegate into a local before the null check, so the call uses the
        /// handler list as it was when checked.
        /// </summary>
        private void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            var handler = SelectionChanged;
            if (handler != null) handler(this, e);
        }

        private void OnBeforeRegexItemAdded(RegexItemAddedEventArgs e)
        {
            var handler = BeforeRegexItemAdded;
            if (handler != null) handler(this, e);
        }

        private void OnTriggerChanged(PatternChangedEventArgs e)
        {
            var handler = TriggerChanged;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region Event handling
        
        /// <summary>
        /// Also attached to selection adorners, so when the source is an adorner the adorned item
        /// is used. Only Ctrl alone or Shift alone counts as a modifier; Ctrl+Shift acts as a plain
        /// click. Capturing the mouse keeps move and release events coming to the canvas when the
        /// pointer leaves it.
        /// </summary>
        private void MainCanvas_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _leftMuseButtonDown = true;
            Keyboard.Focus(this);

            var adorner = e.Source as SelectionAdorner;
            SetSelection((adorner == null ? e.Source : adorner.AdornedElement) as WorkspaceRegExItem,
                Keyboard.Modifiers == ModifierKeys.Control || Keyboard.Modifiers == ModifierKeys.Shift);

            _startPoint = e.GetPosition(MainCanvas);

            MainCanvas.CaptureMouse();
        }

        private void OverlayElementPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ZoomingControl.Scale(e.Delta);
            // Setting UserPreferences records that the user changed the zoom.
            ZoomingControl.UserPreferences = true;
        }

        /// <summary>
        /// Falls back to Alias when Description is null or whitespace. Placeholder {0} is the line
        /// break between the Description, Pattern and Example lines.
        /// </summary>
        private string GetFormattedToolTip(RegexpOutput trigger)
        {
            var description = string.IsNullOrWhiteSpace(trigger.Description) ? trigger.Alias : trigger.Description;
            return string.Format("Description: {1}{0}Pattern: {2}{0}Example: '{3}'{0}", Environment.NewLine, description,
                trigger.Expression, trigger.MatchExample);
        }

        /// <summary>
        /// Releasing over a valid slot keeps the new indexes; otherwise the indexes saved at drag
        /// start are restored. Both methods return at once when no drag is running, so a plain
        /// click only clears the button flag and capture.
        /// </summary>
        private void MainCanvas_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _leftMuseButtonDown = false;
            HideDummyItems();

            if (CanDrop)
            {
                DragFinisged();
            }
            else
            {
                DragBroken();
            }


            Mouse.Capture(null);
        }

        /// <summary>
        /// Escape cancels a running drag. Delete removes the selection, but not during a drag; that
        /// branch returns before the dummy rectangles are hidden.
        /// </summary>
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    _leftMuseButtonDown = false;
                    DragBroken();
                    Mouse.Capture(null);
                    break;
                case Key.Delete:
                    if (_dragInProgress)
                    {
                        return;
                    }
                    RemoveSelected();
                    break;
            }

            HideDummyItems();
        }

        
        #endregion

        /// <summary>
        /// A null item with no modifier clears the selection, and with a modifier leaves it
        /// unchanged. An item with no modifier becomes the only selection, and with a modifier
        /// toggles in or out. SelectionChanged is raised in every case, which updates the Combine
        /// button, and the adorners are rebuilt to match.
        /// </summary>
        private void SetSelection(WorkspaceRegExItem regExItem, bool ctrlPressed)
        {

            if (regExItem == null && !ctrlPressed)
            {
                ClearSelection();
            }
            else if (regExItem != null)
            {
                if (!ctrlPressed)
                {
                    ClearSelection();
                    SelectItem(regExItem);
                }
                else
                {
                    if (_selectedItems.Contains(regExItem))
                    {
                        UnselectItem(regExItem);
                    }
                    else
                    {
                        SelectItem(regExItem);
                    }
                }
            }

            OnSelectionChanged(new SelectionChangedEventArgs(_selectedItems));
            ApplayAdorners();
        }

        private void UnselectItem(WorkspaceRegExItem regExItem)
        {
            _leftMuseButtonDown = false;
            regExItem.Selected = false;
            _selectedItems.Remove(regExItem);
        }

        private void SelectItem(WorkspaceRegExItem regExItem)
        {
            regExItem.Selected = true;
            _selectedItems.Add(regExItem);
        }

        private void ClearSelection()
        {
            _selectedItems.ForEach(item => item.Selected = false);
            _selectedItems.Clear();
        }

        /// <summary>
        /// Removes every view's overlays and then adds a fresh SelectionAdorner for each selected
        /// item. The adorner forwards left press, wheel and any mouse press to this control's
        /// handlers, so clicking it acts like clicking the item. Each adorner is recorded on its
        /// view so that ClearView can take it off later.
        /// </summary>
        private void ApplayAdorners()
        {
            foreach (var view in _views)
            {
                ClearView(view);
            }
          
            foreach (var item in _selectedItems)
            {
                var adornerLayer = AdornerLayer.GetAdornerLayer(item);
                var overlayElement = new SelectionAdorner(item);
                overlayElement.PreviewMouseLeftButtonDown += MainCanvas_PreviewMouseLeftButtonDown;
                overlayElement.PreviewMouseWheel += OverlayElementPreviewMouseWheel;
                overlayElement.PreviewMouseDown += overlayElement_PreviewMouseDown;
                overlayElement.ToolTip = GetFormattedToolTip(item.Trigger);
                adornerLayer.Add(overlayElement);
                    _views.Find(v => v.Item == item).OverlayElements.Add(overlayElement);
            }
        }

        /// <summary>
        /// A double click first ends any press or drag state, so the press that opened the editor
        /// cannot leave a drag running, then edits the item and refreshes the expression.
        /// </summary>
        void overlayElement_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                _leftMuseButtonDown = false;
                HideDummyItems();
                DragBroken();
                Mouse.Capture(null);
                var adorner = e.Source as SelectionAdorner;
                var item = (adorner == null ? e.Source : adorner.AdornedElement) as WorkspaceRegExItem;
                EditInnerRegexp(item);
                OnRegExChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Listeners are notified first, then the text block is refilled from a full rebuild of the
        /// expression.
        /// </summary>
        private void OnRegExChanged(EventArgs e)
        {
            var handler = RegExChanged;
            if (handler != null) handler(this, e);
            RegexTextBlock.Text = RegexOutput;
        }

        /// <summary>
        /// Only triggers whose Group is 1 can be edited here. On OK, the dialog text replaces the
        /// expression, alias, description and example alike, and the shown name and tooltip are
        /// refreshed. Any other dialog result leaves the trigger unchanged.
        /// </summary>
        private void EditInnerRegexp(WorkspaceRegExItem item)
        {
            if (item == null || item.Trigger == null || item.Trigger.Group != 1)
            {
                return;
            }

            using (var dialog = new EditCustomTextDialog {CustomText = item.Trigger.Expression})
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                var regexpOutput = item.Trigger;
                regexpOutput.Expression = dialog.CustomText;
                regexpOutput.Alias = dialog.CustomText;
                regexpOutput.Description = dialog.CustomText;
                regexpOutput.MatchExample = dialog.CustomText;
                item.Trigger = regexpOutput;
                item.NameTextBlock.Text = dialog.CustomText;
                item.ToolTip = GetFormattedToolTip(item.Trigger);
            }
        }

        #region Dragging

        private void HideDummyItems()
        {
            foreach (var item in _dummyItems)
            {
                MainCanvas.Children.Remove(item);
            }

            _dummyItems.Clear();
        }

        /// <summary>
        /// Renumbers unselected views into compact columns 0..n-1, keeping their column order, and
        /// numbers rows 0.. in list order within each column. Selected views keep their indexes
        /// until ResetIndexes places them. Example: unselected columns 0, 2 and 5 become 0, 1 and
        /// 2.
        /// </summary>
        private void SetInitialIndixes()
        {
            var x = 0;
            foreach (var xGroup in _views.FindAll(v => !v.Item.Selected).OrderBy(v => v.IndexX).GroupBy(v => v.IndexX))
            {
                var y = 0;
                foreach (var v in xGroup)
                {
                    v.IndexX = x;
                    v.IndexY = y++;
                }

                x++;
            }
        }

        /// <summary>
        /// Saves every view's indexes so DragBroken can restore them, then swaps the selection
        /// adorners for DraggedElementAdorner overlays on each selected item.
        /// </summary>
        private void DragStarted()
        {
            
            _dragInProgress = true;
            _views.ForEach(v=>v.SaveIndexes());

            _views.ForEach(ClearView);
            foreach (var item in _selectedItems)
            {
                var view = _views.Find(v => v.Item == item);
                var translatedElementAdorner = new DraggedElementAdorner(item);
                AdornerLayer.GetAdornerLayer(item).Add(translatedElementAdorner);
                view.OverlayElements.Add(translatedElementAdorner);
            }
        }

        /// <summary>
        /// Selected items follow the cursor through a translation from the press point. The other
        /// views are compacted, then a drop slot is looked for. If one is found, the selection is
        /// given that slot, outline rectangles show it and the expression text previews the result.
        /// The layout is always recomputed, so unselected items close the gap or make room as the
        /// cursor moves.
        /// </summary>
        private void DragMoved()
        {
            var currentPosition = Mouse.GetPosition(MainCanvas);

            foreach (var item in _selectedItems)
            {
                var xOffset = currentPosition.X - _startPoint.X;
                var yOffset = currentPosition.Y - _startPoint.Y;
                item.Location = currentPosition;
                item.RenderTransform = new TranslateTransform(xOffset, yOffset);
            }

            SetInitialIndixes();
            if (FindNewLocation(currentPosition, out _newIndexX, out _newIndexY))
            {
                ResetIndexes(_newIndexX, _newIndexY);
                ShowDummyItems();
                OnRegExChanged(EventArgs.Empty);
            }
            else
            {
                HideDummyItems();
                
            }

            ReLocateItems();

        }

        /// <summary>
        /// Cancels a drag: restores the indexes saved in DragStarted, refreshes the expression and
        /// layout, and puts the selection adorners back.
        /// </summary>
        private void DragBroken()
        {
            if (!_dragInProgress)
            {
                return;
            }

            _dragInProgress = false;

            _views.ForEach(v=>v.RestoreIndexes());
            OnRegExChanged(EventArgs.Empty);
            ReLocateItems();
            ApplayAdorners();
        }

        /// <summary>
        /// Keeps the indexes set during the last DragMoved; only the layout and adorners are
        /// refreshed.
        /// </summary>
        private void DragFinisged()
        {
            if (!_dragInProgress)
            {
                return;
            }

            _dragInProgress = false;

            ReLocateItems();
            ApplayAdorners();
        }

        /// <summary>
        /// Deletes each selected view and removes its item from the canvas, then compacts the
        /// remaining indexes. SetInitialIndixes skips selected views, so clearing _selectedItems
        /// must come first. With an empty selection this still raises SelectionChanged and re-lays
        /// out the canvas.
        /// </summary>
        private void RemoveSelected()
        {
            foreach (var item in _selectedItems)
            {
                var view = _views.Find(v => v.Item == item);
                DeleteView(view);
                MainCanvas.Children.Remove(item);
            }

            _selectedItems.Clear();

            SetInitialIndixes();
            OnSelectionChanged(new SelectionChangedEventArgs(_selectedItems));
            ReLocateItems();
        }

        private void ClearView(WorkspaceItemView view)
        {
            ClearView(view, false);
        }

        /// <summary>
        /// With draggedOnly set, only DraggedElementAdorner overlays are removed from the adorner
        /// layer; the view's overlay list is emptied either way. Removing an overlay also resets
        /// the item's RenderTransform, which drops any drag translation.
        /// </summary>
        private void ClearView(WorkspaceItemView view, bool draggedOnly)
        {
           
            foreach (var overlayElement in view.OverlayElements)
            {
                if (!draggedOnly || overlayElement is DraggedElementAdorner)
                {
                    AdornerLayer.GetAdornerLayer(view.Item).Remove(overlayElement);
                    overlayElement.PreviewMouseLeftButtonDown -= MainCanvas_PreviewMouseLeftButtonDown;
                    overlayElement.PreviewMouseWheel -= OverlayElementPreviewMouseWheel;
                    view.Item.RenderTransform = null;
                }
            }

            view.OverlayElements.Clear();
        }
        #endregion

        #region Visual elements managing

        /// <summary>
        /// Right inserts the item as column 0 and shifts the others up, so it is written last in
        /// the expression; Left puts it after the highest column (or at 0 on an empty canvas), so
        /// it is written first. The item becomes the only selection, and positions are recomputed
        /// again once it is on the canvas.
        /// </summary>
        public void CreateItem(RegexpOutput trigger, AddToSide side, bool beginDrag = false)
        {
            if (trigger == null)
            {
                return;
            }

            var tooltip = GetFormattedToolTip(trigger);

            var item = new WorkspaceRegExItem
                  {
                      Trigger = trigger,
                      ToolTip = tooltip,
                 };

            switch (side)
            {
                case AddToSide.Right:
                    InsertView(item, 0);
                    break;
                case AddToSide.Left:
                    InsertView(item, (_views.Count == 0 ? -1 : _views.Max(v => v.IndexX)) + 1);
                    break;
            }

            OnBeforeRegexItemAdded(new RegexItemAddedEventArgs(item));
            ReLocateItems();
            ApplyRelocation();

            MainCanvas.Children.Add(item);

            item.PropertyChanged += ItemPropertyChanged;
            OnRegExChanged(EventArgs.Empty);
            SetSelection(item, false);
            ReLocateItems();
            MainCanvas.Measure(new Size(MainCanvas.ActualWidth, MainCanvas.ActualHeight));
        }

        /// <summary>
        /// Nothing is laid out while there are no items. During a drag with no valid slot, the
        /// column count leaves out columns that hold only selected views, so the remaining items
        /// close up.
        /// </summary>
        private void ReLocateItems()
        {
            if (_items.Count == 0)
            {
                return;
            }

            var calculator = new PositionCalculator(_views, InterLeave);
            var horizontalItemNumber = (!CanDrop && _dragInProgress) ? _views.FindAll(v=>!v.Item.Selected).GroupBy(v=>v.IndexX).Count() : _views.GroupBy(v=>v.IndexX).Count();
            Recalculate(calculator, horizontalItemNumber);
            ApplyRelocation();
        }

        /// <summary>
        /// Animates each item over 100 ms from its last location to its newly computed one.
        /// Selected items are skipped while dragging because they follow the cursor instead.
        /// </summary>
        private void ApplyRelocation()
        {
            foreach (var view in _views)
            {
                if (!_dragInProgress || !view.Selected)
                {
                    var animationX = new DoubleAnimation(view.Item.Location.X, view.Location.X, new Duration(TimeSpan.FromMilliseconds(100)));
                    var animationY = new DoubleAnimation(view.Item.Location.Y, view.Location.Y, new Duration(TimeSpan.FromMilliseconds(100)));
                    view.Item.Location = view.Location;
                    view.Item.BeginAnimation(Canvas.LeftProperty, animationX);
                    view.Item.BeginAnimation(Canvas.TopProperty, animationY);
                }
            }
        }

        #endregion

        #region Dragging handling

        /// <summary>
        /// A drag starts only once the pointer has moved past the system's minimum drag distance on
        /// either axis; from then on, every move updates it. Holding the right button while moving
        /// marks the zoom as set by the user.
        /// </summary>
        private void MainCanvas_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            var position = e.GetPosition(MainCanvas);
            if (CanDrag)
            {
                if (!_dragInProgress)
                {
                    if (Math.Abs(position.X - _startPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
                        Math.Abs(position.Y - _startPoint.Y) > SystemParameters.MinimumVerticalDragDistance)
                    {
                        DragStarted();
                    }
                }

                if (_dragInProgress)
                {
                    DragMoved();
                }
            }

            if (e.RightButton == MouseButtonState.Pressed)
            {
                ZoomingControl.UserPreferences = true;
            }
        }

        /// <summary>
        /// First tests the centre row: the cursor's Y must lie in the band of an item's height
        /// around the canvas centre. Unselected views whose centre is left of the cursor give the
        /// lowest such IndexX; failing that, views right of it give their highest IndexX plus one.
        /// Either way IndexY stays InvalidIndex, which means a new column.
        /// </summary>
        private bool FindNewLocation(Point position, out int indexX, out int indexY)
        {
            indexX = InvalidIndex;
            indexY = InvalidIndex;
            var leftItems = _views.FindAll(v => !v.Item.Selected && (MainCanvas.ActualHeight / 2 - v.Item.Height / 2) < position.Y && (MainCanvas.ActualHeight / 2 + v.Item.Height / 2) > position.Y
                                                                    && (v.Item.Location.X + (InterLeave + v.Item.Width) / 2) < position.X).OrderBy(v => v.IndexX);
            var successors = _views.FindAll(v => !v.Item.Selected && (MainCanvas.ActualHeight / 2 - v.Item.Height / 2) < position.Y && (MainCanvas.ActualHeight / 2 + v.Item.Height) > position.Y
                                                && (v.Item.Location.X + (v.Item.Width + InterLeave) / 2) > position.X).OrderBy(v => v.IndexX);
            if (leftItems.Count() > 0)
            {
                indexX = leftItems.First().IndexX;
            }
            else if (successors.Count() > 0)
            {
                indexX = successors.Last().IndexX + 1;
            }

            if (indexX != InvalidIndex)
            {
                return true;
            }

            // Otherwise the cursor is checked against each column's own span from Location.X to
            // Location.X+Width+InterLeave. The lowest-row view whose vertical midpoint is above
            // the cursor gives the slot; failing that, the highest-row view below it gives the row
            // after it.
            var lowLevelLeftItems = _views.FindAll(v =>
            {
                if (v.Item.Selected)
                {
                    return false;
                }

                var extraSpace = InterLeave + v.Item.Height;
                if (v.Item.Location.Y + extraSpace / 2 >= position.Y)
                {
                    return false;
                }

                if (v.Item.Location.X >= position.X)
                {
                    return false;
                }

                var exactSpace = InterLeave + v.Item.Width + v.Item.Location.X;
                return exactSpace > position.X;
            }).OrderBy(v => v.IndexY);

            var lowLevelSuccessors = _views.FindAll(v=>
            {
                if (v.Item.Selected)
                {
                    return false;
                }

                var extraSpace = InterLeave + v.Item.Height;
                if (v.Item.Location.Y + extraSpace/2 <= position.Y)
                {
                    return false;
                }

                if (v.Item.Location.X >= position.X)
                {
                    return false;
                }

                 var exactSpace = v.Item.Width + v.Item.Location.X+InterLeave;
                return exactSpace > position.X;
            }).OrderBy(v => v.IndexY);

            if (lowLevelLeftItems.Count() > 0)
            {
                indexY = lowLevelLeftItems.First().IndexY;
                indexX = lowLevelLeftItems.First().IndexX;
            }
            else if (lowLevelSuccessors.Count() > 0)
            {
                indexY = lowLevelSuccessors.Last().IndexY + 1;
                indexX = lowLevelSuccessors.Last().IndexX;
            }

            return indexX != InvalidIndex || indexY != InvalidIndex;
        }

        /// <summary>
        /// Draws an outline at each selected view's computed location, which is where it would
        /// drop, replacing any earlier outlines.
        /// </summary>
        private void ShowDummyItems()
        {
            HideDummyItems();
            foreach (var view in _views.FindAll(v => v.Selected))
            {
                var rectangle = new Rectangle {Width = view.Item.Width, Height = view.Item.Height, Stroke = Brushes.Black };
                Canvas.SetTop(rectangle, view.Location.Y);
                Canvas.SetLeft(rectangle, view.Location.X);
                _dummyItems.Add(rectangle);
                MainCanvas.Children.Add(rectangle);
            }
        }

        /// <summary>
        /// Column drops push unselected views at or past indexX right by the selection count and
        /// lay the selected views out in consecutive columns at row 0, keeping their previous
        /// column order. Example: two selected items dropped at 1 move unselected columns 1 and 2
        /// to 3 and 4 and take columns 1 and 2. Row drops do the same with the rows of column
        /// indexX.
        /// </summary>
        private void ResetIndexes(int indexX, int indexY)
        {
            if (indexX == InvalidIndex)
            {
                return;
            }

            if (indexY == InvalidIndex)
            {
                _views.FindAll(v => !v.Selected && v.IndexX >= indexX).ForEach(v => v.IndexX = v.IndexX + _selectedItems.Count);
                foreach (var view in _views.FindAll(v => v.Selected).OrderBy(v => v.IndexX))
                {
                    view.IndexX = indexX++;
                    view.IndexY = 0;
                }
            }
            else
            {
                _views.FindAll(v => !v.Selected && v.IndexX == indexX && v.IndexY >= indexY).ForEach(v => v.IndexY = v.IndexY + _selectedItems.Count);
                var y = indexY;
                foreach (var view in _views.FindAll(v => v.Selected).OrderBy(v => v.IndexY))
                {
                    view.IndexX = indexX;
                    view.IndexY = y++;
                }
            }
        }

        #endregion

        #region Initialization
        private bool _isInitialized;
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            Initialize();
            ReLocateItems();
            MainCanvas.Measure(new Size(MainCanvas.ActualWidth, MainCanvas.ActualHeight));
        }

        /// <summary>
        /// Runs once. The negative margin grows the canvas past its visible size by its own width
        /// or height plus InterLeave on each side, using the size it has when this first runs. It
        /// also wires the Combine button's visibility to selection changes and sets the zoom range
        /// from 0.1 to 1.5, starting at 1.
        /// </summary>
        private void Initialize()
        {
            if (_isInitialized)
            {
                return;
            }

            double xOffset = MainCanvas.ActualWidth + InterLeave;
            double yOffset = MainCanvas.ActualHeight + InterLeave;
            MainCanvas.Margin = new System.Windows.Thickness(-xOffset, -yOffset, -xOffset, -yOffset);

            SelectionChanged += RegExDesignerWorkspace_SelectionChanged;
            ZoomingControl.RoutedElement = MainCanvas;
            ZoomingControl.MinZoom = 0.1;
            ZoomingControl.MaxZoom = 1.5;
            ZoomingControl.Value = 1;
            _isInitialized = true;
        }


        #endregion

        #region Combining
        private void RegExDesignerWorkspace_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CombineButton.Visibility = CanCombineSelection ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Checks the condition again before combining, and marks the press handled so it does not
        /// go on to start a selection or drag.
        /// </summary>
        private void CombineButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!CanCombineSelection)
            {
                return;
            }

            CreateCustomFilter();
            e.Handled = true;
        }


        /// <summary>
        /// The new item is inserted into the first selected view's slot without shifting others.
        /// RemoveSelected then deletes the originals and compacts the indexes; the new item is not
        /// selected, so it stays. TriggerChanged carries the new pattern with relations built from
        /// the originals before they are removed, and the new item then becomes the selection.
        /// </summary>
        private void CreateCustomFilter()
        {
            var pattern = CreatePattern();
            var relations = CreateRelations();
            if (pattern == null)
            {
                return;
            }

            var anchor = _views.Find(v=>v.Selected);
            var item = CreateItem(pattern, anchor.IndexX, anchor.IndexY);
            RemoveSelected();
            OnTriggerChanged(new PatternChangedEventArgs(pattern, relations));
            OnBeforeRegexItemAdded(new RegexItemAddedEventArgs((WorkspaceRegExItem)item));
            SetSelection(item as WorkspaceRegExItem, false);
            ApplayAdorners();
        }

        public List<RegexpRelationItem> CreateRelations()
        {
            return CreateRelations(true);
        }

        /// <summary>
        /// With fromSelected false, every view is included. Columns are numbered from 0 in
        /// descending IndexX order, matching BuildRegEx, and rows are numbered in list order rather
        /// than by IndexY. Each relation gets a new Id, points to the trigger's Id and has empty
        /// Options.
        /// </summary>
        public List<RegexpRelationItem> CreateRelations(bool fromSelected)
        {
            var relationItems = new List<RegexpRelationItem>();
            var groups = _views.FindAll(v=>v.Selected || !fromSelected).GroupBy(v => v.IndexX).OrderByDescending(g=>g.Key);
            var x = 0;
            foreach (var group in groups)
            {
                var y = 0;
                foreach (var view in group)
                {
                    var pattern = ((WorkspaceRegExItem) view.Item).Trigger;
                    var options = string.Empty;
                    relationItems.Add(new RegexpRelationItem
                                      {
                                          Id = Guid.NewGuid(),
                                          ChildId = pattern.Id,
                                          IndexX = x,
                                          IndexY = y,
                                          Options = options
                                      });
                    y++;
                }
                x++;
            }

            return relationItems;
        }

        /// <summary>
        /// Builds the pattern for a combined item; fields not set here keep their defaults.
        /// </summary>
        private RegexpOutput CreatePattern()
        {
            return new RegexpOutput
            {
                
                CategoryName = "User Input",
                ShowInUi = true,
                UseForMatch = false

            };
            
        }

        /// <summary>
        /// Calls Initialize, so items can be added before the control has loaded. Unlike the
        /// side-based overload, the new item is not selected, and null is returned for a null
        /// trigger.
        /// </summary>
        public WorkspaceItemBase CreateItem(RegexpOutput trigger, int indexX, int indexY)
        {
            if (trigger == null)
            {
                return null;
            }

            Initialize();
            var tooltip = GetFormattedToolTip(trigger);
            var item = new WorkspaceRegExItem()
            {
                Trigger = trigger,
                ToolTip = tooltip
            };

            InsertView(item, indexX, indexY);
           
            OnBeforeRegexItemAdded(new RegexItemAddedEventArgs(item));

            MainCanvas.Children.Add(item);
            ReLocateItems();
            item.PropertyChanged += ItemPropertyChanged;
            OnRegExChanged(EventArgs.Empty);
            return item;
        }

        #endregion

    }
}
