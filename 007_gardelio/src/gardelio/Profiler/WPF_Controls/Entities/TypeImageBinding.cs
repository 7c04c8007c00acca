namespace gardelio.Profiler.WPF_Controls.Entities
{
    /// <summary>
    /// A category of column types in the profile grid's column headers: the types named in Types,
    /// or the type named Category when Types is null.
    /// </summary>
    public class TypeImageBinding
    {
        public string[] Types { get; set; }

        public string Category { get; set; }
    }
}
