/// <summary>
/// Provides a value source.
/// </summary>
internal interface IValueSourceProvider
{
    /// <summary>
    /// Gets the value source.
    /// </summary>
    IValueSource GetValueSource();
}

/// <summary>
/// An object that can be refreshed.
/// </summary>
internal interface IUpdatable
{
    /// <summary>
    /// Refreshes the object.
    /// </summary>
    void Refresh();
}

/// <summary>
/// A sequential source of values.
/// </summary>
internal interface IValueSource
{
    /// <summary>
    /// Whether a current value is available.
    /// </summary>
    bool HasValue();

    /// <summary>
    /// Gets the current value.
    /// </summary>
    object GetValue();

    /// <summary>
    /// Moves to the next value.
    /// </summary>
    void Advance();
}

/// <summary>
/// Parses numbers from text.
/// </summary>
internal interface INumberParser
{
    /// <summary>
    /// Tries to parse the text as a number.
    /// </summary>
    bool TryParse(string text, out double value);
}
