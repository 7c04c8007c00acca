/*
 * Event data for an order change: an item's Name, its current Order and the requested NewOrder.
 * All three are set by the constructor and stay writable through the properties afterwards.
 */
using System;

namespace PatternBuilder.Core.SearchOrder
{
    public class OrderChangeEventArgs : EventArgs
    {
        private string name;

        private int order;

        private int newOrder;

        public OrderChangeEventArgs(string name, int order, int newOrder)
        {
            this.name = name;
            this.order = order;
            this.newOrder = newOrder;
        }

        public string Name
        {
            get { return name; }

            set { name = value; }
        }

        public int Order
        {
            get { return order; }

            set { order = value; }
        }

        public int NewOrder
        {
            get { return newOrder; }

            set { newOrder = value; }
        }
    }
}
