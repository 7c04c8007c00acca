/*
 * Turns an import stage's execution result into the icon and localized text the wizard shows for
 * it, and adds IssueInfo, a text that starts empty. Both properties switch on the inherited
 * Result.
 */
using ResourcesProperties = gardelio.Properties.Resources;

namespace gardelio.ImportSourcesWizard.ImportStages
{
    using System.Drawing;

    public class ImportStage : ImportStageBase
    {
        public ImportStage()
        {
            // IssueInfo starts as an empty string, so reading it before any assignment gives ""
            // rather than null.
            IssueInfo = string.Empty;
        }

        public string IssueInfo
        {
            get; set;
        }

        //------------------------------------------------------------------
        public override Bitmap ResultIcon
        {
            get
            {
                // NotExecuted and Skipped share one icon, so only ResultText tells those two
                // states apart.
                switch (Result)
                {
                    case ExecutionResult.NotExecuted:
                    case ExecutionResult.Skipped:
                        return ResourcesProperties.copy;

                    case ExecutionResult.Running:
                        return ResourcesProperties.play;

                    case ExecutionResult.Success:
                        return ResourcesProperties.select;

                    case ExecutionResult.Warning:
                        return ResourcesProperties.alert_yellow;

                    case ExecutionResult.Error:
                        return ResourcesProperties.remove_16;
                    case ExecutionResult.Cancelled:
                        return ResourcesProperties.close;

                    default:
                        // Any other Result value gets a new blank 16 by 16 bitmap on each read
                        // instead of a resource image.
                        return new Bitmap(16, 16);
                }
            }
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public override string ResultText
        {
            get
            {
                // Each known state maps to a localized string; an unlisted value falls back to
                // Result.ToString(), the enum member's name, or its number when no member matches.
                switch (Result)
                {
                    case ExecutionResult.NotExecuted:
                        return gardelio.Globalization.Localizer.ImportDataSourcesWizard.ResultNotExecuted;
                    case ExecutionResult.Running:
                        return gardelio.Globalization.Localizer.ImportDataSourcesWizard.ResultRunning;
                    case ExecutionResult.Success:
                        return gardelio.Globalization.Localizer.ImportDataSourcesWizard.ResultSuccess;
                    case ExecutionResult.Warning:
                        return gardelio.Globalization.Localizer.ImportDataSourcesWizard.ResultWarning;
                    case ExecutionResult.Error:
                        return gardelio.Globalization.Localizer.ImportDataSourcesWizard.ResultError;
                    case ExecutionResult.Cancelled:
                        return gardelio.Globalization.Localizer.ImportDataSourcesWizard.ResultCancelled;
                    case ExecutionResult.Skipped:
                        return gardelio.Globalization.Localizer.ImportDataSourcesWizard.ResultSkipped;
                    default:
                        return Result.ToString();
                }
            }
        }
        //------------------------------------------------------------------
    }
}
