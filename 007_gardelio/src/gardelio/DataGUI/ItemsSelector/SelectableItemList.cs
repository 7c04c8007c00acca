using System;
using System.Collections.Generic;
using System.Linq;
using gardelio.AddressVerification;

namespace gardelio.DataGUI.ItemsSelector
{
    /// <summary>
    /// Items split into an included and an excluded list, each in its own order. Every change
    /// keeps each item's Included flag and Order in step with the list and place it is in.
    /// </summary>
    public class SelectableItemList
    {
        private readonly List<ISelectableItem> _initialOrder;

        public SelectableItemList()
            : this(new List<ISelectableItem>())
        {
        }

        public SelectableItemList(List<ISelectableItem> items)
        {
            _initialOrder = items.ToList();
            IncludedItems = items.Where(i => i.Included).OrderBy(i => i.Order).ToList();
            ExcludedItems = items.Where(i => !i.Included).OrderBy(i => i.Order).ToList();
            Renumber();
        }

        public List<ISelectableItem> IncludedItems { get; private set; }

        public List<ISelectableItem> ExcludedItems { get; private set; }

        public void IncludeAll()
        {
            IncludedItems.AddRange(ExcludedItems);
            ExcludedItems.Clear();
            Renumber();
        }

        public void ExcludeAll()
        {
            ExcludedItems.AddRange(IncludedItems);
            IncludedItems.Clear();
            Renumber();
        }

        /// <summary>Moves the excluded item of that name to the end of the included list.</summary>
        public void IncludeItem(string fieldName)
        {
            IncludeAt(IncludedItems.Count, fieldName);
        }

        /// <summary>Moves the included item of that name to the end of the excluded list.</summary>
        public void ExcludeItem(string fieldName)
        {
            ExcludeAt(ExcludedItems.Count, fieldName);
        }

        public void IncludeAt(int index, string fieldName)
        {
            MoveBetween(ExcludedItems, IncludedItems, index, fieldName);
        }

        public void ExcludeAt(int index, string fieldName)
        {
            MoveBetween(IncludedItems, ExcludedItems, index, fieldName);
        }

        public void MoveExcludedUp(ISelectableItem item)
        {
            MoveWithin(ExcludedItems, ExcludedItems.IndexOf(item) - 1, item);
        }

        public void MoveExcludedDown(ISelectableItem item)
        {
            MoveWithin(ExcludedItems, ExcludedItems.IndexOf(item) + 1, item);
        }

        public void MoveIncludedUp(ISelectableItem item)
        {
            MoveWithin(IncludedItems, IncludedItems.IndexOf(item) - 1, item);
        }

        public void MoveIncludedDown(ISelectableItem item)
        {
            MoveWithin(IncludedItems, IncludedItems.IndexOf(item) + 1, item);
        }

        public void MoveExcludedTo(int index, string fieldName)
        {
            MoveWithin(ExcludedItems, index, Find(ExcludedItems, fieldName));
        }

        public void MoveIncludedTo(int index, string fieldName)
        {
            MoveWithin(IncludedItems, index, Find(IncludedItems, fieldName));
        }

        /// <summary>Puts both lists back in the order the items were given in, each item staying in its list.</summary>
        public void InitialOrder()
        {
            IncludedItems = _initialOrder.Where(IncludedItems.Contains).ToList();
            ExcludedItems = _initialOrder.Where(ExcludedItems.Contains).ToList();
            Renumber();
        }

        private static ISelectableItem Find(List<ISelectableItem> list, string fieldName)
        {
            return list.FirstOrDefault(i => string.Equals(i.FieldName, fieldName, StringComparison.Ordinal));
        }

        private void MoveBetween(List<ISelectableItem> from, List<ISelectableItem> to, int index, string fieldName)
        {
            var item = Find(from, fieldName);
            if (item == null)
                return;
            from.Remove(item);
            to.Insert(Math.Max(0, Math.Min(index, to.Count)), item);
            Renumber();
        }

        private void MoveWithin(List<ISelectableItem> list, int index, ISelectableItem item)
        {
            if (item == null || !list.Remove(item))
                return;
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), item);
            Renumber();
        }

        private void Renumber()
        {
            for (var i = 0; i < IncludedItems.Count; i++)
            {
                IncludedItems[i].Included = true;
                IncludedItems[i].Order = i;
            }
            for (var i = 0; i < ExcludedItems.Count; i++)
            {
                ExcludedItems[i].Included = false;
                ExcludedItems[i].Order = i;
            }
        }
    }
}
