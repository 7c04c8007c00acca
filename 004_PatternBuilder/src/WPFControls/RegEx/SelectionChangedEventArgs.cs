/*
 * Event data carrying the list of selected WorkspaceRegExItem objects; the caller's list is kept
 * by reference, so later changes to that list show through SelectedItems.
 */
using System;
using System.Collections.Generic;
using PatternBuilder.Storage.MsSqlStorage;

namespace PatternBuilder.WPFControls.RegEx
{
    public class SelectionChangedEventArgs: EventArgs
    {
        private readonly List<WorkspaceRegExItem> _selectedItems;

        public SelectionChangedEventArgs(List<WorkspaceRegExItem> items)
        {
            _selectedItems = items;
        }

        public List<WorkspaceRegExItem> SelectedItems => _selectedItems;
    }
}
