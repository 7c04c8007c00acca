using System;
using System.Threading.Tasks;

namespace gardelio.Mailer
{
    /// <summary>Tells the user that a match has finished.</summary>
    public interface IDmeMailer
    {
        Task SendOnMatchNotification(string projectName, DateTime runTime, TimeSpan duration, string reportFileName);
    }
}
