namespace gardelio.AddressVerification
{
    /// <summary>
    /// Whether a part of the verified address is a column of the transformed tables, and where it
    /// comes among those included. A change is told to the settings it belongs to.
    /// </summary>
    public class AddressVerificationOutputColumnSetting : ISelectableItem
    {
        private readonly AddressVerificationSettings _owner;
        private bool _include;
        private int _order;

        internal AddressVerificationOutputColumnSetting(AddressVerificationSettings owner, CassOutputParts cassOutputPart, bool include, int order)
        {
            _owner = owner;
            CassOutputPart = cassOutputPart;
            _include = include;
            _order = order;
        }

        public CassOutputParts CassOutputPart { get; private set; }

        /// <summary>The name of the column in the transformed tables.</summary>
        public string FieldName
        {
            get { return AddressVerificationSettings.GetColumnName(CassOutputPart); }
        }

        /// <summary>Whether the column is in the transformed tables.</summary>
        public bool Include
        {
            get { return _include; }
            set
            {
                if (_include == value)
                    return;
                _include = value;
                _owner.DoOnSomethingChanged();
            }
        }

        /// <summary>The place of the column among the included (or the excluded) ones.</summary>
        public int Order
        {
            get { return _order; }
            set
            {
                if (_order == value)
                    return;
                _order = value;
                _owner.DoOnSomethingChanged();
            }
        }

        bool ISelectableItem.Included
        {
            get { return Include; }
            set { Include = value; }
        }

        public int CompareTo(ISelectableItem other)
        {
            return other == null ? 1 : Order.CompareTo(other.Order);
        }
    }
}
