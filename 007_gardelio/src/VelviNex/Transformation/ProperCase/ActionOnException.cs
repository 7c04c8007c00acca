namespace VelviNex.Transformation.ProperCase
{
    /// <summary>
    /// What proper case does with a word of the exceptions list. The values follow the order of
    /// the options dialog's choices.
    /// </summary>
    public enum ActionOnException
    {
        ConvertToUpperCase = 0,
        ConvertToLowerCase = 1,
        LeaveAsItIs = 2
    }
}
