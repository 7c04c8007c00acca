/*
 * Event data that hands subscribers the WorkspaceRegExItem the event refers to; the item is fixed
 * at construction and is read-only afterwards.
 */
using System;
using PatternBuilder.Storage.MsSqlStorage;

namespace PatternBuilder.WPFControls.RegEx
{
    public class RegexItemAddedEventArgs : EventArgs
    {
        private readonly WorkspaceRegExItem _item;

        public RegexItemAddedEventArgs(WorkspaceRegExItem item)
        {
            _item = item;
        }

        public WorkspaceRegExItem Item => _item;
    }
}
