/*
 * Declares a delegate that carries a sender object and a text message.
 */
namespace gardelio.RunProjectWizard
{
    public delegate void AddAnotherOneMessage(object Sender, string message);
}
