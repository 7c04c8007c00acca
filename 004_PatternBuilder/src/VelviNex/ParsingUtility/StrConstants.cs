namespace VelviNex.ParsingUtility
{
    /// <summary>
    /// Marks shared by the parsing grids.
    /// </summary>
    public static class StrConstants
    {
        /// <summary>
        /// Tag of the grid column that shows row numbers.
        /// </summary>
        public const string RowNumberTag = "RowNumber";
    }
}
