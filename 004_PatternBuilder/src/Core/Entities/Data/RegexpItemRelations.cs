/*
 * Holds one link between two regexp entries by their ids, with a grid position (IndexX, IndexY)
 * and an options string. RegexpItem.GetLastRegexpGuid orders these by IndexX, then IndexY, to pick
 * the last ChildId. Every member is plain get/set storage starting at its default.
 */
using System;

namespace PatternBuilder.Core.Entities.Data
{
    public class RegexpItemRelations
    {
        private Guid _id;
        private Guid _childId;
        private Guid _parentId;
        private int _indexX;
        private int _indexY;
        private string _options;

        public RegexpItemRelations()
        {
            
        }

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public Guid ChildId
        {
            get { return _childId; }
            set { _childId = value; }
        }
        public Guid ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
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
        public string Options
        {
            get { return _options; }
            set { _options = value; }
        }
    }
}
