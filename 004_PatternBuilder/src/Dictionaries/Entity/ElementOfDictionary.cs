namespace PatternBuilder.Dictionaries.Entity
{
    /// <summary>
    /// An entry of a dictionary: its word.
    /// </summary>
    public class ElementOfDictionary
    {
        public string Word { get; set; }
    }
}
