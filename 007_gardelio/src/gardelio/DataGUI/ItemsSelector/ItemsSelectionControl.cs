/*
 * Shows a SelectableItemList as two list boxes: the available box bound to its excluded items and
 * the selected box bound to its included items. Buttons and drag-and-drop change the list through
 * ItemList, and each change is followed by BindData, which sorts both lists and binds them again.
 * Mouse-down records which box is active and where the press landed, and the move and drag code
 * reads that state. AssignDataSource must run before any button or drop handler, because each of
 * them uses ItemList.
 */
using gardelio.AddressVerification;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace gardelio.DataGUI.ItemsSelector
{
    public partial class ItemsSelectionControl : UserControl
    {
        public enum ActiveColumnControl
        {
            Available, Selected, None
        }

        #region Members
        private SelectableItemList _itemList;
        /// <summary>
        /// Set on each mouse-down in a list box. Until the first press it holds the enum's default,
        /// Available, so Move Up/Down then act on the available box.
        /// </summary>
        private ActiveColumnControl _activeListControl;
        /// <summary>
        /// Mouse-down position in the pressed box's client coordinates, or Point.Empty when the
        /// press was not on an item. It is used to find the dragged item when it is dropped.
        /// </summary>
        private Point _point = Point.Empty;
        #endregion

        #region Constructors
        public ItemsSelectionControl()
        {
            InitializeComponent();
            FitPanelsWidths();
        }
        #endregion

        #region Properties
        public SelectableItemList ItemList { get { return _itemList; } }
        private ActiveColumnControl ActiveListControl { get { return _activeListControl; } }
        #endregion

        #region Methods
        /// <summary>
        /// Gives the available group half of the width left beside the button panel. For example,
        /// with a 600-pixel control and a 100-pixel panel, it gets (600 - 100) / 2 = 250. Runs from
        /// the constructor and on each resize.
        /// </summary>
        private void FitPanelsWidths()
        {
            availableGroupControl.Width = (this.Width - buttonPanel.Width) / 2;            
        }
        private void InitializeActivePanel()
        {
            _activeListControl = ActiveColumnControl.Available;
            availableListBox.Focus();
        }
        public void AssignDataSource(SelectableItemList itemList)
        {
            _itemList = itemList;
            BindData();
        }
        /// <summary>
        /// Detaching both boxes first means the later assignment is a change of source, so the
        /// boxes reload lists that were altered in place.
        /// </summary>
        private void BindData()
        {
            availableListBox.DataSource = null;
            selectedListBox.DataSource = null;

            // Both lists are sorted in place on every rebind, so the order shown is always the
            // order their Sort gives after each change.
            ItemList.ExcludedItems.Sort();
            ItemList.IncludedItems.Sort();

            availableListBox.DataSource = ItemList.ExcludedItems;
            selectedListBox.DataSource = ItemList.IncludedItems;

            availableListBox.DisplayMember = "FieldName";
            selectedListBox.DisplayMember = "FieldName";
        }
        private void AddAll()
        {
            ItemList.IncludeAll();
            BindData();
        }
        private void RemoveAll()
        {
            ItemList.ExcludeAll();
            BindData();
        }
        /// <summary>
        /// Acts only on the highlighted item of the available box and moves it by FieldName. When
        /// nothing is selected, it does nothing.
        /// </summary>
        private void AddItem()
        {
            ISelectableItem item = availableListBox.SelectedItem as ISelectableItem;

            if (item != null)
            {
                ItemList.IncludeItem(item.FieldName);
                BindData();
            }
        }
        private void RemoveItem()
        {
            ISelectableItem item = selectedListBox.SelectedItem as ISelectableItem;

            if (item != null)
            {
                ItemList.ExcludeItem(item.FieldName);
                BindData();
            }
        }
        /// <summary>
        /// Works on whichever box last had a mouse-down. After the rebind, the item is selected
        /// again by IndexOf so the highlight follows it to its new place.
        /// </summary>
        private void MoveUp()
        {
            if (ActiveListControl == ActiveColumnControl.Available)
            {
                ISelectableItem item = availableListBox.SelectedItem as ISelectableItem;

                if (item != null)
                {
                    ItemList.MoveExcludedUp(item);
                    BindData();
                    availableListBox.SelectedIndex = ItemList.ExcludedItems.IndexOf(item);
                }
            }
            else if (ActiveListControl == ActiveColumnControl.Selected)
            {
                ISelectableItem item = selectedListBox.SelectedItem as ISelectableItem;

                if (item != null)
                {
                    ItemList.MoveIncludedUp(item);
                    BindData();
                    selectedListBox.SelectedIndex = ItemList.IncludedItems.IndexOf(item);
                }
            }
        }
        private void MoveDown()
        {
            if (ActiveListControl == ActiveColumnControl.Available)
            {
                ISelectableItem item = availableListBox.SelectedItem as ISelectableItem;

                if (item != null)
                {
                    ItemList.MoveExcludedDown(item);
                    BindData();
                    availableListBox.SelectedIndex = ItemList.ExcludedItems.IndexOf(item);
                }
            }
            else if (ActiveListControl == ActiveColumnControl.Selected)
            {
                ISelectableItem item = selectedListBox.SelectedItem as ISelectableItem;

                if (item != null)
                {
                    ItemList.MoveIncludedDown(item);
                    BindData();
                    selectedListBox.SelectedIndex = ItemList.IncludedItems.IndexOf(item);
                }
            }
        }
        /// <summary>
        /// Any other control gives None, and ProcessDragAndDrop ignores every pair that includes
        /// None.
        /// </summary>
        private ActiveColumnControl GetListBoxType(ListBoxControl listBox)
        {
            if (listBox == availableListBox) return ActiveColumnControl.Available;
            else if (listBox == selectedListBox) return ActiveColumnControl.Selected;
            else return ActiveColumnControl.None;
        }
        /// <summary>
        /// A targetIndex of -1 means the drop missed every item. Moving into the other list then
        /// appends at Count. Reordering within one list uses Count - 1, the last slot, because the
        /// item is already counted. For example, with 3 included items, a drop from available onto
        /// empty space calls IncludeAt(3), while a drop within selected calls MoveIncludedTo(2).
        /// </summary>
        private void ProcessDragAndDrop(ActiveColumnControl sourceListBoxType, ActiveColumnControl targetListBoxType, ISelectableItem sourceItem, int targetIndex)
        {
            if (sourceListBoxType == ActiveColumnControl.Available && targetListBoxType == ActiveColumnControl.Selected) ItemList.IncludeAt(targetIndex >= 0 ? targetIndex : ItemList.IncludedItems.Count, sourceItem.FieldName);
            else if (sourceListBoxType == ActiveColumnControl.Available && targetListBoxType == ActiveColumnControl.Available) ItemList.MoveExcludedTo(targetIndex >= 0 ? targetIndex : ItemList.ExcludedItems.Count - 1, sourceItem.FieldName);
            else if (sourceListBoxType == ActiveColumnControl.Selected && targetListBoxType == ActiveColumnControl.Selected) ItemList.MoveIncludedTo(targetIndex >= 0 ? targetIndex : ItemList.IncludedItems.Count - 1, sourceItem.FieldName);
            else if (sourceListBoxType == ActiveColumnControl.Selected && targetListBoxType == ActiveColumnControl.Available) ItemList.ExcludeAt(targetIndex >= 0 ? targetIndex : ItemList.ExcludedItems.Count, sourceItem.FieldName);
        }
        private void InitialOrder()
        {
            ItemList.InitialOrder();
            BindData();
        }
        #endregion

        #region EventHandlers
        private void ItemsSelectionControl_Resize(object sender, System.EventArgs e)
        {
            FitPanelsWidths();
        }
        private void addAllSimpleButton_Click(object sender, System.EventArgs e)
        {
            AddAll();
        }
        private void addSimpleButton_Click(object sender, System.EventArgs e)
        {
            AddItem();
        }
        private void removeSimpleButton_Click(object sender, System.EventArgs e)
        {
            RemoveItem();
        }
        private void removeAllSimpleButton_Click(object sender, System.EventArgs e)
        {
            RemoveAll();
        }
        private void moveUpSimpleButton_Click(object sender, System.EventArgs e)
        {
            MoveUp();
        }
        private void moveDownSimpleButton_Click(object sender, System.EventArgs e)
        {
            MoveDown();
        }
        /// <summary>
        /// Dropping is enabled on both boxes, so items can be reordered within a box and moved
        /// between boxes.
        /// </summary>
        private void ItemsSelectionControl_Load(object sender, System.EventArgs e)
        {
            availableListBox.AllowDrop = true;
            selectedListBox.AllowDrop = true;
        }
        private void ListBox_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }
        private void ListBox_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        private void ListBox_DragDrop(object sender, DragEventArgs e)
        {
            // The sender which is being dragged.
            ListBoxControl draggedListBox = e.Data?.GetData(typeof(ListBoxControl)) as ListBoxControl;
            ListBoxControl targetListBox = sender as ListBoxControl;

            if (draggedListBox != null && targetListBox != null)
            {
                ActiveColumnControl sourceListBoxType = GetListBoxType(draggedListBox);
                ActiveColumnControl targetListBoxType = GetListBoxType(targetListBox);

                // Where the item is being dropped.
                Point dropPoint = new Point(e.X, e.Y);

                // Convert location to the coordinates of the listbox.
                dropPoint = targetListBox.PointToClient(dropPoint);

                // Finally, calculate the index of the item to be dropped, nearby this drop point.
                int targetIndex = targetListBox.IndexFromPoint(dropPoint);

                // The dragged item is found from the recorded mouse-down point on the source box,
                // not from its selection.
                int s = draggedListBox.IndexFromPoint(_point);

                ISelectableItem sourceItem = draggedListBox.GetItemValue(s) as ISelectableItem;

                if (sourceItem != null)
                {
                    // The other box is picked by sender. Its old selection is saved so it can be
                    // restored after the rebind resets it.
                    ListBoxControl refreshBox = sender == availableListBox ? selectedListBox : availableListBox;
                    int refreshBoxIndex = refreshBox.SelectedIndex;

                    ProcessDragAndDrop(sourceListBoxType, targetListBoxType, sourceItem, targetIndex);
                    BindData();

                    // A miss (-1) selects the last item, which is where ProcessDragAndDrop placed
                    // it.
                    targetListBox.SelectedIndex = targetIndex >= 0 ? targetIndex : targetListBox.ItemCount - 1;

                    // The saved index is clamped to the new item count. For example, if index 4
                    // was selected and the box now holds 4 items, index 3 is selected. With no
                    // previous selection, index 0 is selected.
                    if (refreshBoxIndex < 0) refreshBox.SelectedIndex = 0;
                    else if (refreshBoxIndex < refreshBox.ItemCount) refreshBox.SelectedIndex = refreshBoxIndex;
                    else refreshBox.SelectedIndex = refreshBox.ItemCount - 1;
                }
            }
        }
        private void ListBox_MouseDown(object sender, MouseEventArgs e)
        {
            ListBoxControl lbox = sender as ListBoxControl;

            _activeListControl = GetListBoxType(lbox);
            _point = new Point(e.X, e.Y);

            // A press outside every item clears the point, so MouseMove starts no drag and a drop
            // finds no source item.
            if (lbox.IndexFromPoint(_point) == -1) _point = Point.Empty;
        }
        private void ListBox_MouseMove(object sender, MouseEventArgs e)
        {
            ListBoxControl lbox = sender as ListBoxControl;

            if (lbox != null && e.Button == MouseButtons.Left)
            {
                // A drag starts only after the left button moves more than 5 pixels on either axis
                // from the press. From (10,20), a move to (16,20) starts one, but a move to
                // (15,24) does not.
                if ((_point != Point.Empty) && ((Math.Abs(e.X - _point.X) > 5) || (Math.Abs(e.Y - _point.Y) > 5)))
                {
                    lbox.DoDragDrop(sender, DragDropEffects.Move);
                }
            }
        }
        /// <summary>
        /// Restores the item list's initial order and shows it again.
        /// </summary>
        private void refreshSimpleButton_Click(object sender, System.EventArgs e)
        {
            InitialOrder();
        }
        #endregion
    }
}
