namespace PatternBuilder.Converter
{
    /// <summary>
    /// Represent the unit descriptor.
    /// </summary>
    public sealed class UnitDescriptior
    {
        /// <summary>
        /// The Id of the unit descriptor.
        /// </summary>
        private int unitId;

        /// <summary>
        /// The single unit name.
        /// </summary>
        private string unitName;

        /// <summary>
        /// The unit symbols attached to a value.
        /// One or more symbols sepated by comma.
        /// </summary>
        private string unitSymbol;

        /// <summary>
        /// The unit name in plural.
        /// </summary>
        private string unitPlural;

        /// <summary>
        /// Descriptors are built only inside this assembly and filled through the internal setters.
        /// </summary>
        internal UnitDescriptior() { }

        /// <summary>
        /// Gets the id of the unit.
        /// </summary>
        public int UId
        {
            get { return unitId; }
        }

        /// <summary>
        /// The id is what decides identity when converting, not the name.
        /// </summary>
        internal void SetUId(int id)
        {
            unitId = id;
        }

        /// <summary>
        /// Gets the singular unit name.
        /// In SI units maps to symbol.
        /// </summary>
        public string UnitName 
        {
            get { return unitName; }
        }

        /// <summary>
        /// The name is the lookup key for the by-name indexer and the sort key.
        /// </summary>
        internal void SetUnitName(string value)
        {
            unitName = value;
        }

        /// <summary>
        /// Gets the unit symbols attached to a value.
        /// One or more symbols sepated by comma.
        /// </summary>
        public string UnitSymbol
        {
            get { return unitSymbol; }
        }

        internal void SetUnitSymbol(string value)
        {
            unitSymbol = value;
        }

        /// <summary>
        /// Gets the unit name in plural.
        /// If languge doesn't hold any plural form then the singular value.
        /// </summary>
        public string UnitPlural
        {
            get { return unitPlural; }
        }

        internal void SetUnitPlural(string value)
        {
            unitPlural = value;
        }

        /// <summary>
        /// Name is used by UnitConversion.ToString and display lists.
        /// </summary>
        public override string ToString()
        {
            return UnitName;
        }
    }
}
