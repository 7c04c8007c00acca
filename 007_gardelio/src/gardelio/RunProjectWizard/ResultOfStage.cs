/*
 * Stage outcomes are numbered from 1, so a default zero matches no member.
 */
namespace gardelio.RunProjectWizard
{
    public enum ResultOfStage
    {
        None = 1,
        Ok = 2,
        Warning = 3,
        Fail = 4
    }
}
