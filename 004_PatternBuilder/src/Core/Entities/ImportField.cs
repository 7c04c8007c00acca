/*
 * Describes one column of imported data: its index and name, plus flags that mark its role in
 * matching and which row fields it feeds. Each instance carries a UId fixed at construction,
 * either new or given by the caller. IsMasterField and MaterAttributeText derive from the role
 * flags, and ToString returns FieldName so the object displays by name. The class keeps default
 * reference equality. As a dictionary key, as in RawData.ImportedDataColumns, two fields with the
 * same name are therefore still different keys.
 */
using System;
using PatternBuilder.Core.Properties;
using System.Xml.Serialization;


namespace PatternBuilder.Core.Entities
{
    public sealed class ImportField
    {
        private Guid _uId;
        private int _index;
        private string _fieldName;
        private bool _itemDefinition;
        private bool _requiredAttribute;
        private bool _scoringAttribute;
        private int _scoreWeight;
        private bool _itemName;
        private bool _isHyperLink;
        private bool _isPictureLink;
        private bool _isBrandName;

        private bool _textForRowMatching;
        private bool _titleForRawMatching;
        private bool _attributesForRawMatching;
        private bool _descriptionForRawMatching;
        private bool _isCustom;


        private bool _isDynamicAttribute;
        /// <summary>
        /// Поле - аттрибут свойства - идентифицируется динамически 
        /// его имя - динамическое. Используется для токинов
        /// </summary>
        public bool IsDynamicAttribute
        {
            get { return _isDynamicAttribute; }
            set { _isDynamicAttribute = value; }
        }

        private bool _isDynamicValue;
        /// <summary>
        /// Поле - значение свойства идентифицируется динамически 
        /// его имя - динамическое. Используется для токинов
        /// </summary>
        public bool IsDynamicValue
        {
            get { return _isDynamicValue; }
            set { _isDynamicValue = value; }
        }

        /// <summary>
        /// XmlSerializer creates instances through this parameterless constructor, and UId is
        /// XmlIgnore. A deserialized field therefore gets a new UId rather than the one it had when
        /// saved.
        /// </summary>
        public ImportField()
        {
            Initialize(Guid.NewGuid());
        }

        /// <summary>
        /// Use this overload to keep an existing identity, for example when rebuilding a field
        /// whose UId is known.
        /// </summary>
        public ImportField(Guid uId)
        {
            Initialize(uId);
        }

        [XmlIgnore]
        public Guid UId
        {
            get { return _uId; }
        }

        private void Initialize(Guid uId)
        {
            _uId = uId;
        }

        public int FieldIndex
        {
            get { return _index; }
            set { _index = value; }
        }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        public bool ItemDefinition
        {
            get { return _itemDefinition; }
            set { _itemDefinition = value; }
        }

        public bool RequiredAttribute
        {
            get { return _requiredAttribute; }
            set { _requiredAttribute = value; }
        }

        public bool ScoringAttribute
        {
            get { return _scoringAttribute; }
            set { _scoringAttribute = value; }
        }

        public int WeightForScoring
        {
            get { return _scoreWeight; }
            set { _scoreWeight = value; }
        }

        public bool ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }

        public bool IsHyperlink
        {
            get { return _isHyperLink; }
            set { _isHyperLink = value; }
        }

        public bool IsPictureLink
        {
            get { return _isPictureLink; }
            set { _isPictureLink = value; }
        }

        public bool IsBrandName
        {
            get { return _isBrandName; }
            set { _isBrandName = value; }
        }

        public bool TextForRowMatching
        {
            get { return _textForRowMatching; }
            set { _textForRowMatching = value; }
        }

        public bool TitleForRawMatching
        {
            get { return _titleForRawMatching; }
            set { _titleForRawMatching = value; }
        }

        public bool AttributesForRawMatching
        {
            get { return _attributesForRawMatching; }
            set { _attributesForRawMatching = value; }
        }

        public bool DescriptionForRawMatching
        {
            get { return _descriptionForRawMatching; }
            set { _descriptionForRawMatching = value; }
        }

        /// <summary>
        /// Используется ли поле в процессе сопоставления
        /// </summary>
        public bool IsMasterField
        {
            // True when any of the three role flags is set or the weight is positive. Example: all
            // three flags false with WeightForScoring 5 gives true; with weight 0 or below it
            // gives false.
            get { return ItemDefinition || RequiredAttribute || ScoringAttribute || WeightForScoring > 0; }
        }

        public bool IsCustom
        {
            get { return _isCustom; }
            set { _isCustom = value; }
        }

        public string MaterAttributeText
        {
            // Checks ItemDefinition, then RequiredAttribute, then ScoringAttribute, and returns
            // the localized resource text of the first flag that is set. Example:
            // RequiredAttribute and ScoringAttribute both true yields the required-attribute text.
            // A field that is a master field only through a positive weight gets an empty string.
            get
            {
                if (ItemDefinition)
                    return Resources.ImportField_Item_definition;
                if (RequiredAttribute)
                    return Resources.ImportField_Required_Attribute;
                if (ScoringAttribute )
                    return Resources.ImportField_Scoring_Attribute;
                return string.Empty;
            }
        }

        public override string ToString()
        {
            // Returns null while FieldName is unset.
            return FieldName;
        }
    }
}
