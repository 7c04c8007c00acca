/*
 * Holds the settings of one property within a definition. These are ids linking it to its
 * definition and property, a name, a weight, flags, optional bounds, a score and threshold, and a
 * list of PropertyDefinitionRelation pairs. Everything is plain storage; the constructor only sets
 * the defaults that differ from type defaults.
 */
using System;

namespace PatternBuilder.Core.Entities
{
    public class PropertyInfo
    {
        /// <summary>
        /// A new instance starts with an empty RelationList and Weight 1 rather than 0. The
        /// nullable values stay null until assigned.
        /// </summary>
        public PropertyInfo()
        {
            RelationList = new System.Collections.Generic.List<PropertyDefinitionRelation>();
            Weight = 1;
        }

        private Guid _id;
        private Guid _definitionId;
        private Guid _propertyId;
        /// <summary>
        /// A public field rather than a property: callers can replace the list or set it to null,
        /// and this class does no checking.
        /// </summary>
        public System.Collections.Generic.List<PropertyDefinitionRelation> RelationList;

        private string _propertyName;
        private short _weight;
        private bool _isRequired;
        private bool _isVirtual;
        private bool _isInherited;
        private bool _isSpecial;
        private bool _isExclude;
        private string _defaultValue;
        private double? _minValue;
        private double? _maxValue;
        private bool _isDisabled;
        private string _searchOrderInfo;
        private double? _score;
        private double? _threshold;
        private bool _isPrimary;
        private bool _isIgnoreEmptyValue;

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Guid DefinitionId
        {
            get { return _definitionId; }
            set { _definitionId = value; }
        }

        public Guid PropertyId
        {
            get { return _propertyId; }
            set { _propertyId = value; }
        }

        public string Name
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        /// <summary>
        /// Stored as short, so it ranges from -32768 to 32767 and wider integers must be narrowed
        /// by the caller.
        /// </summary>
        public short Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        public bool IsRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }

        public bool IsVirtual
        {
            get { return _isVirtual; }
            set { _isVirtual = value; }
        }

        public bool IsInherited
        {
            get { return _isInherited; }
            set { _isInherited = value; }
        }

        public bool IsSpecial
        {
            get { return _isSpecial; }
            set { _isSpecial = value; }
        }

        public bool IsExclude
        {
            get { return _isExclude; }
            set { _isExclude = value; }
        }

        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// MinValue and MaxValue are independent nullable bounds; nothing in this class checks that
        /// MinValue does not exceed MaxValue.
        /// </summary>
        public double? MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        public double? MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        /// <summary>
        /// Не учитывать при синонимике
        /// </summary>
        public bool IsDisabled
        {
            get { return _isDisabled; }
            set { _isDisabled = value; }
        }

        public string SearchOrderInfo
        {
            get { return _searchOrderInfo; }
            set { _searchOrderInfo = value; }
        }

        public double? Score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// Backed by _threshold and null until assigned, like Score.
        /// </summary>
        public double? Treshold
        {
            get { return _threshold; }
            set { _threshold = value; }
        }

        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }

        public bool IsIgnoreEmptyValue
        {
            get { return _isIgnoreEmptyValue; }
            set { _isIgnoreEmptyValue = value; }
        }
    }
}
