/// <summary>
/// Relative position within a sequence.
/// </summary>
internal enum RelativePosition
{
    /// <summary>
    /// Values rise from Begin to End, so numeric comparison follows position order.
    /// </summary>
    Begin = 0,
    Near = 1,
    Middle = 2,
    Far = 3,
    End = 4,
}
