namespace PatternBuilder.Converter
{
    /// <summary>
    /// Messages of the unit converter's exceptions.
    /// </summary>
    internal static class DictionaryResources
    {
        public const string EXMSG_UNIT_CONVERTER_INCOMPLETE_CONVERSION = "A conversion needs a unit to convert from and a unit to convert to.";

        public const string EXMSG_UNIT_CONVERTER_FORMAT_UNIT_NOTFOUND = "The unit '{0}' is not known.";

        public const string EXMSG_UNIT_CONVERTER_INCOMPLETE_RESOLUTION = "There is no value to convert.";

        public const string EXMSG_UNIT_CONVERTER_INIT_BASE = "The unit to convert from is not set.";

        public const string EXMSG_UNIT_CONVERTER_INIT_DESTINATION = "The unit to convert to is not set.";

        public const string EXMSG_UNIT_CONVERTER_GENERIC_CONVERSION = "The value '{0}' cannot be converted.";

        public const string EXMSG_UNIT_CONVERTER_FORMAT_CONVERSION_NOTFOUND = "There is no conversion from {0} to {1}.";
    }
}
