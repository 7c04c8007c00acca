using System;
using System.IO;
using System.Threading.Tasks;
using log4net;
using SendFileTo;

namespace gardelio.Mailer
{
    /// <summary>
    /// The notice of a finished match as an e-mail to the address of the settings, through the
    /// user's mail program, with the summary report attached when there is one. Nothing is sent
    /// when no address is set.
    /// </summary>
    public class MailerToOffice : IDmeMailer
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(MailerToOffice));

        public Task SendOnMatchNotification(string projectName, DateTime runTime, TimeSpan duration, string reportFileName)
        {
            var address = Matching.ApplicationSettings.Email;
            if (string.IsNullOrWhiteSpace(address))
                return Task.CompletedTask;
            return Task.Run(() =>
            {
                var mail = new MAPI();
                mail.AddRecipientTo(address);
                if (!string.IsNullOrEmpty(reportFileName) && File.Exists(reportFileName))
                    mail.AddAttachment(reportFileName);
                try
                {
                    mail.SendMailDirect("Matching of project '" + projectName + "' finished",
                        string.Format("The match of project '{0}' started at {1:g} and took {2:hh\\:mm\\:ss}.", projectName, runTime, duration));
                }
                catch (MapiException e)
                {
                    Log.Warn(e.Message);
                }
            });
        }
    }
}
