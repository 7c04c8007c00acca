/*
 * Holds one standard value for a suggestion: its text, an item definition, the import attribute it
 * belongs to, and a count. SuggestedRule.Standard picks the entry with the highest Count. The
 * three-argument constructor sets Count to 1, and IsCustom is set only through its property.
 */
using System;

namespace PatternBuilder.Core.Entities
{
    public class Standard : ICloneable
    {
        #region Fileds
        private string _text;
        private string _itemDefinition;
        private ImportField _attribute;
        private int _count;

        private bool _isCustom;
        #endregion

        /// <summary>
        /// Leaves every field at its default, including Count at 0 and null strings.
        /// </summary>
        public Standard()
        {
            
        }

        public Standard(string text, string itemDefinition, ImportField attributeName)
            : this(text, itemDefinition, attributeName, 1)
        {

        }

        public Standard(string text, string itemDefinition, ImportField attributeName, int count)
        {
            this.Text = text;
            this.ItemDefinition = itemDefinition;
            this.Attribute = attributeName;
            this.Count = count;
        }

        public string Text
        {
            get { return _text; }

            set { _text = value; }
        }

        public string ItemDefinition
        {
            get
            {
                return _itemDefinition;
            }

            set { _itemDefinition = value; }
        }

        public ImportField Attribute
        {
            get { return _attribute; }

            set { _attribute = value; }
        }

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public bool IsCustom
        {
            get { return _isCustom; }

            set { _isCustom = value; }
        }

        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Makes a shallow copy: each field value is copied as it stands, and nothing it refers to
        /// is cloned.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
