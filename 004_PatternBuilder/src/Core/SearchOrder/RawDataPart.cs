/*
 * Holds one named part with an integer order and a weight, where an order above zero means the
 * part is in use. Setting Order raises OrderChanging, whose handlers may replace the requested
 * value, then stores the value and raises OrderChanged. Turning Use off sets Order to 0 through
 * that same path. Turning Use on only raises UseEnabling and leaves choosing an order to its
 * handlers.
 */
namespace PatternBuilder.Core.SearchOrder
{
    using System;

    public class RawDataPart
    {
        private int order;
        private double weight;
        private string name;
        public event EventHandler<OrderChangeEventArgs> OrderChanging;
        public event EventHandler<OrderChangeEventArgs> OrderChanged;
        public event EventHandler UseEnabling;

        public RawDataPart()
        {
            this.order = 0;
            this.weight = 0.0;
            this.name = string.Empty;
        }

        public RawDataPart(int order, double weight, string name)
        {
            this.order = order;
            this.weight = weight;
            this.name = name;
        }

        /// <summary>
        /// Copies order, weight and name from another part; the new object starts with no event
        /// subscribers.
        /// </summary>
        public RawDataPart(RawDataPart rawDataPart)
        {
            this.order = rawDataPart.Order;
            this.weight = rawDataPart.Weight;
            this.name = rawDataPart.Name;
        }

        /// <summary>
        /// Builds the args with the current order as the old value and the request as the new one.
        /// After the handlers run, NewOrder is read back into the ref parameter, and that value is
        /// the one stored. With no handlers the request passes through unchanged.
        /// </summary>
        protected virtual void OnOrderChanging(ref int newOrder)
        {
            OrderChangeEventArgs e = new OrderChangeEventArgs(this.Name, this.order, newOrder);
            if (this.OrderChanging != null)
            {
                this.OrderChanging(this, e);
                newOrder = e.NewOrder;
            }
        }

        /// <summary>
        /// Runs after the field is assigned, so this.order already equals newOrder when these args
        /// are built.
        /// </summary>
        protected virtual void OnOrderChanged(int newOrder)
        {
            OrderChangeEventArgs e = new OrderChangeEventArgs(this.Name, this.order, newOrder);
            if (this.OrderChanged != null)
            {
                this.OrderChanged(this, e);
            }
        }

        protected virtual void OnUseEnabling()
        {
            if (this.UseEnabling != null)
            {
                this.UseEnabling(this, null);
            }
        }

        public int Order
        {
            get
            {
                return this.order;
            }
            set
            {
                this.OnOrderChanging(ref value);
                this.order = value;
                this.OnOrderChanged(value);
            }
        }

        public double Weight
        {
            get
            {
                return this.weight;
            }
            set
            {
                this.weight = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// True only for orders above zero, so 0 and negative orders both count as unused. Setting
        /// the state the part already has does nothing and raises no event.
        /// </summary>
        public bool Use
        {
            get
            {
                return (this.order > 0);
            }
            set
            {
                if (value != (this.order > 0))
                {
                    if (value)
                    {
                        this.OnUseEnabling();
                    }
                    else
                    {
                        // Goes through the Order setter, so OrderChanging handlers can still turn
                        // this 0 into another value.
                        this.Order = 0;
                    }
                }
            }
        }
    }
}
