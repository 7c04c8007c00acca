/*
 * Chooses the side, right or left; Right is zero and the default.
 */
namespace VelviNex.RegexOutput.Enums
{
    public enum AddToSide
    {
        Right,
        Left
    }
}
