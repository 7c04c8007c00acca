/*
 * Declares two enums: which side to add to, and control modes.
 */
namespace PatternBuilder.RegularExpressions
{
    public enum AddToSide
    {
        Right,
        Left
    }

    public enum ModePatternControlType
    {
        Constructor,
        Test,
        Generate
    }
}
