/*
 * Holds layout data for one workspace item: grid indexes with a one-slot save and restore, a
 * location, and a list of adorners shown over the item. Selected passes straight through to the
 * wrapped item.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;

namespace PatternBuilder.WPFControls.RegEx
{
    public class WorkspaceItemView
    {
        private int saveIndexX;
        private int saveIndexY;
        private WorkspaceItemBase _item;
        private int _indexX;
        private int _indexY;
        private List<Adorner> _overlayElements;
        private Point location;

        public WorkspaceItemView()
        {
            _overlayElements = new List<Adorner>();
        }

        public WorkspaceItemBase Item
        {
            get { return _item; }
            set { _item = value; }
        }

        public int IndexX
        {
            get { return _indexX; }
            set { _indexX = value; }
        }

        public int IndexY
        {
            get { return _indexY; }
            set { _indexY = value; }
        }

        /// <summary>
        /// Reads and writes the wrapped item's flag, so Item must be set first or this throws
        /// NullReferenceException.
        /// </summary>
        public bool Selected
        {
            get { return _item.Selected; }
            set { _item.Selected = value; }
        }

        public List<Adorner> OverlayElements => _overlayElements;

        public Point Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// Only one snapshot is kept: each call overwrites the previous one, and calling
        /// RestoreIndexes before any save sets both indexes to 0.
        /// </summary>
        public void SaveIndexes()
        {
            saveIndexX = IndexX;
            saveIndexY = IndexY;
        }

        public void RestoreIndexes()
        {
            IndexX = saveIndexX;
            IndexY = saveIndexY;
        }
    }
}
