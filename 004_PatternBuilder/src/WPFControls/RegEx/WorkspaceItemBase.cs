/*
 * Base UserControl for workspace items. It holds a generated ID, a stored Location and a Selected
 * flag, plus a PropertyChanged event that subclasses raise through OnPropertyChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PatternBuilder.WPFControls.RegEx
{
    public class WorkspaceItemBase : UserControl
    {
        private EventHandler _propertyChanged;
        private string _id;
        private Point location;
        private bool _isMoue = false;

        public WorkspaceItemBase()
        {
            // ID is "item_" followed by the first five characters of a new GUID string, for
            // example "item_3f2a9".
            _id = $"item_{Guid.NewGuid().ToString().Substring(0, 5)}";
        }

        /// <summary>
        /// Explicit accessors store handlers in the private delegate, so OnPropertyChanged can
        /// invoke it directly.
        /// </summary>
        public event EventHandler PropertyChanged
        {
            add => _propertyChanged += value;
            remove => _propertyChanged -= value;
        }
        /// <summary>
        ///     Gets the Id of this item
        /// </summary>
        public string ID => _id;

        public Point Location
        {
            get { return location; }
            set { location = value; }
        }

        public bool Selected
        {
            get { return _isMoue; }
            set { _isMoue = value; }
        }

        protected void OnPropertyChanged(EventArgs e)
        {
            _propertyChanged?.Invoke(this, e);
        }
    }
}
