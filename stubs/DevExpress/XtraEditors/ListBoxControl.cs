// Stand-in for the DevExpress WinForms suite (not served by any registry): the list box is a
// WinForms list box shown with its appearance's font and fore colour.
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>The items' source: any sequence (the WinForms list box takes only a list, so a sequence is copied into one).</summary>
        public new object DataSource
        {
            get => base.DataSource;
            set
            {
                // Mono keeps one position per list and does not see a plain list change: the same list
                // given again after it shrank would select past its end and throw, so the position is
                // brought up to date first.
                if (value is IList && BindingContext != null)
                    ((CurrencyManager)BindingContext[value]).Refresh();
                base.DataSource = value is IEnumerable sequence && !(value is IList) && !(value is IListSource) && !(value is string)
                    ? sequence.Cast<object>().ToList()
                    : value;
            }
        }

        /// <summary>The number of items.</summary>
        public int ItemCount => Items.Count;

        public override Font Font
        {
            get => Appearance.IsFontSet || Appearance.FontSizeDelta != 0 || Appearance.FontStyleDelta != FontStyle.Regular
                ? Appearance.GetFont(base.Font)
                : base.Font;
            set => base.Font = value;
        }

        public override Color ForeColor
        {
            get => Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty ? Appearance.ForeColor : base.ForeColor;
            set => base.ForeColor = value;
        }

        /// <summary>The value of the item at an index: its value member, or the item itself.</summary>
        public object GetItemValue(int index)
        {
            if (index < 0 || index >= Items.Count)
                return null;
            var item = Items[index];
            return string.IsNullOrEmpty(ValueMember) ? item : FilterItemOnProperty(item, ValueMember);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
