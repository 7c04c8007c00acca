namespace VelviNex.RegexOutput.WpfControls
{
    /// <summary>
    /// The magnifier of the output designer's zoom bar: the Pattern Builder's magnifier, which
    /// the designer's workspace copies with the rest of its WPF pieces.
    /// </summary>
    public class Magnifier : PatternBuilder.WPFControls.RegEx.Magnifier
    {
    }
}
