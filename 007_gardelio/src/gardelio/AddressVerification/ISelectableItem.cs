using System;

namespace gardelio.AddressVerification
{
    /// <summary>
    /// An item the two-list selector moves between its available and selected lists; items sort
    /// by their place in their list.
    /// </summary>
    public interface ISelectableItem : IComparable<ISelectableItem>
    {
        string FieldName { get; }

        /// <summary>Whether the item is in the selected list.</summary>
        bool Included { get; set; }

        /// <summary>The item's place in its list.</summary>
        int Order { get; set; }
    }
}
