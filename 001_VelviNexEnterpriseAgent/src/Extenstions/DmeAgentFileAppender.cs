/*
 * Sends the log4net rolling log into a Logs folder under the scheduled-tasks path: whatever file
 * name the configuration sets is combined with that base directory.
 */
using gardelio.App;
using log4net.Appender;
using System.IO;

namespace VelviNexEnterpriseAgent.Extenstions
{
    public class DmeAgentFileAppender : RollingFileAppender
    {
        private static string logPath = Paths.ScheduledTasks;

        public override string File
        {
            get
            {
                return base.File;
            }

            set
            {                
                base.File = Path.Combine(logPath, "Logs", value);
            }
        }
    }
}
