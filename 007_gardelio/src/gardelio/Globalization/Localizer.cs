using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using gardelio.Data;
using VelviNex.SchedulerNamespace;
using ProjectResources = gardelio.Properties.Resources;

namespace gardelio.Globalization
{
    /// <summary>
    /// Provides the program's texts from its string resources, for the current UI culture.
    /// </summary>
    public static class Localizer
    {
        public static class Common
        {
            public static string GridColumnCountSummaryText = resManager.GetString("Common.GridColumnCountSummaryText");
        }

        public static class PopUps
        {
            public static class Problem
            {
                public static string Text = resManager.GetString("PopUps.Problem.Text");
            }

            public static class AccessDenied
            {
                public static string Caption = resManager.GetString("PopUps.AccessDenied.Caption");
            }

            public static class AddressVerificationError
            {
                public static string Caption = resManager.GetString("PopUps.AddressVerificationError.Caption");
            }

            public static class CancelOperation
            {
                public static string Caption = resManager.GetString("PopUps.CancelOperation.Caption");
                public static string Text = resManager.GetString("PopUps.CancelOperation.Text");
            }

            /// <summary>Shown as TextPart1, the project name, then TextPart2.</summary>
            public static class CannotOpenProject
            {
                public static string Caption = resManager.GetString("PopUps.CannotOpenProject.Caption");
                public static string TextPart1 = resManager.GetString("PopUps.CannotOpenProject.TextPart1");
                public static string TextPart2 = resManager.GetString("PopUps.CannotOpenProject.TextPart2");
            }

            public static class ChangeSettings
            {
                public static string Caption = resManager.GetString("PopUps.ChangeSettings.Caption");
                public static string Text = resManager.GetString("PopUps.ChangeSettings.Text");
            }

            public static class CloseApplication
            {
                public static string Caption = resManager.GetString("PopUps.CloseApplication.Caption");
                public static string Text = resManager.GetString("PopUps.CloseApplication.Text");
            }

            public static class CloseProject
            {
                public static string Caption = resManager.GetString("PopUps.CloseProject.Caption");
                public static string Text = resManager.GetString("PopUps.CloseProject.Text");
            }

            public static class ConfirmApplicationExit
            {
                public static string Caption = resManager.GetString("PopUps.ConfirmApplicationExit.Caption");
                public static string Text = resManager.GetString("PopUps.ConfirmApplicationExit.Text");
            }

            public static class CouldntAccessFile
            {
                public static string Text = resManager.GetString("PopUps.CouldntAccessFile.Text");
            }

            public static class CustomSqlDefined
            {
                public static string Caption = resManager.GetString("PopUps.CustomSqlDefined.Caption");
                public static string Text = resManager.GetString("PopUps.CustomSqlDefined.Text");
            }

            public static class DatabaseNotSelected
            {
                public static string Text = resManager.GetString("PopUps.DatabaseNotSelected.Text");
            }

            public static class DirectoryNotAccessible
            {
                public static string Caption = resManager.GetString("PopUps.DirectoryNotAccessible.Caption");
                public static string Text = resManager.GetString("PopUps.DirectoryNotAccessible.Text");
            }

            public static class EnterValidEmail
            {
                public static string Caption = resManager.GetString("PopUps.EnterValidEmail.Caption");
                public static string Text = resManager.GetString("PopUps.EnterValidEmail.Text");
            }

            public static class ExportFailed
            {
                public static string Caption = resManager.GetString("PopUps.ExportFailed.Caption");
                public static string Text = resManager.GetString("PopUps.ExportFailed.Text");
            }

            /// <summary>The text is followed by the driver's message and a closing parenthesis.</summary>
            public static class ExportNotODBCCompatible
            {
                public static string Text = resManager.GetString("PopUps.ExportNotODBCCompatible.Text");
            }

            public static class ImportError
            {
                public static string Caption = resManager.GetString("PopUps.ImportError.Caption");
                public static string Text = resManager.GetString("PopUps.ImportError.Text");
            }

            public static class NewLanguageSettings
            {
                public static string Text = resManager.GetString("PopUps.NewLanguageSettings.Text");
            }

            public static class NoDataSourcesToMatch
            {
                public static string Caption = resManager.GetString("PopUps.NoDataSourcesToMatch.Caption");
                public static string Text = resManager.GetString("PopUps.NoDataSourcesToMatch.Text");
            }

            public static class NoMatchResults
            {
                public static string Caption = resManager.GetString("PopUps.NoMatchResults.Caption");
                public static string Text = resManager.GetString("PopUps.NoMatchResults.Text");
            }

            public static class NoSavedReports
            {
                public static string Caption = resManager.GetString("PopUps.NoSavedReports.Caption");
                public static string Text = resManager.GetString("PopUps.NoSavedReports.Text");
            }

            public static class OneMatchCriteriaShouldExist
            {
                public static string Caption = resManager.GetString("PopUps.OneMatchCriteriaShouldExist.Caption");
                public static string Text = resManager.GetString("PopUps.OneMatchCriteriaShouldExist.Text");
            }

            public static class OperationCanceled
            {
                public static string Caption = resManager.GetString("PopUps.OperationCanceled.Caption");
                public static string Text = resManager.GetString("PopUps.OperationCanceled.Text");
            }

            public static class OperationNotCanceled
            {
                public static string Caption = resManager.GetString("PopUps.OperationNotCanceled.Caption");
                public static string Text = resManager.GetString("PopUps.OperationNotCanceled.Text");
            }

            public static class RemoveField
            {
                public static string Text = resManager.GetString("PopUps.RemoveField.Text");
            }

            public static class RemoveOpenProject
            {
                public static string Caption = resManager.GetString("PopUps.RemoveOpenProject.Caption");
                public static string Text = resManager.GetString("PopUps.RemoveOpenProject.Text");
            }

            /// <summary>The text takes the project name as {0}.</summary>
            public static class RemoveProject
            {
                public static string Caption = resManager.GetString("PopUps.RemoveProject.Caption");
                public static string Text = resManager.GetString("PopUps.RemoveProject.Text");
            }

            /// <summary>The text takes the project name as {0}.</summary>
            public static class RemoveProjectFromScheduler
            {
                public static string Caption = resManager.GetString("PopUps.RemoveProjectFromScheduler.Caption");
                public static string Text = resManager.GetString("PopUps.RemoveProjectFromScheduler.Text");
            }

            public static class SaveChanges
            {
                public static string Caption = resManager.GetString("PopUps.SaveChanges.Caption");
                public static string Text = resManager.GetString("PopUps.SaveChanges.Text");
            }

            public static class SaveErrorLog
            {
                public static string Caption = resManager.GetString("PopUps.SaveErrorLog.Caption");
                public static string Text = resManager.GetString("PopUps.SaveErrorLog.Text");
            }

            /// <summary>The text is followed by the quoted project name and a question mark.</summary>
            public static class SaveProject
            {
                public static string Caption = resManager.GetString("PopUps.SaveProject.Caption");
                public static string Text = resManager.GetString("PopUps.SaveProject.Text");
            }

            public static class SearchingProcessRunning
            {
                public static string Caption = resManager.GetString("PopUps.SearchingProcessRunning.Caption");
                public static string Text = resManager.GetString("PopUps.SearchingProcessRunning.Text");
            }

            public static class ServerNotSelected
            {
                public static string Text = resManager.GetString("PopUps.ServerNotSelected.Text");
            }

            public static class SFDataCorrectness
            {
                public static string Caption = resManager.GetString("PopUps.SFDataCorrectness.Caption");
                public static string Text = resManager.GetString("PopUps.SFDataCorrectness.Text");
            }

            public static class SFDataNotSaved
            {
                public static string Caption = resManager.GetString("PopUps.SFDataNotSaved.Caption");
                public static string Text = resManager.GetString("PopUps.SFDataNotSaved.Text");
            }

            public static class TableNameNotDefined
            {
                public static string Text = resManager.GetString("PopUps.TableNameNotDefined.Text");
            }

            public static class TestSuccessful
            {
                public static string Caption = resManager.GetString("PopUps.TestSuccessful.Caption");
                public static string Text = resManager.GetString("PopUps.TestSuccessful.Text");
            }

            public static class UnableEstablishConnection
            {
                public static string Caption = resManager.GetString("PopUps.UnableEstablishConnection.Caption");
                public static string Text = resManager.GetString("PopUps.UnableEstablishConnection.Text");
            }

            /// <summary>The text takes the project file name as {0}.</summary>
            public static class UnableToRemoveProject
            {
                public static string Caption = resManager.GetString("PopUps.UnableToRemoveProject.Caption");
                public static string Text = resManager.GetString("PopUps.UnableToRemoveProject.Text");
            }
        }

        public static class Scheduler
        {
            public static string SelectProjectFileText = resManager.GetString("Scheduler.SelectProjectFileText");
            public static string NotExecutedText = resManager.GetString("Scheduler.NotExecutedText");
            public static string DefineExportSettingsText = resManager.GetString("Scheduler.DefineExportSettingsText");
            public static string NotScheduledText = resManager.GetString("Scheduler.NotScheduledText");
            public static string SchedulerDefinedText = resManager.GetString("Scheduler.SchedulerDefinedText");
        }

        public static class ProjectTask
        {
            /// <summary>The text of each task state, by every name the state has.</summary>
            public static Dictionary<string, string> TaskStates = GetTaskStates();

            private static Dictionary<string, string> GetTaskStates()
            {
                var texts = new Dictionary<string, string>();
                foreach (var name in Enum.GetNames(typeof(TaskStates)))
                    texts[name] = resManager.GetString("ProjectTask.TaskStates." + Enum.Format(typeof(TaskStates), Enum.Parse(typeof(TaskStates), name), "D"));
                return texts;
            }
        }

        /// <summary>
        /// The registration line of the main window and the splash screen: each message is shown
        /// as Part1, a number of days, then Part2 (and for the trial, the trial length and Part3).
        /// </summary>
        public static class SplashScreen
        {
            public static class Messages
            {
                public static string RegistrationExpired = resManager.GetString("SplashScreen.Messages.RegistrationExpired");
                public static string UnlimitedDemoOnPart1 = resManager.GetString("SplashScreen.Messages.UnlimitedDemoOnPart1");
                public static string UnlimitedDemoOnPart2 = resManager.GetString("SplashScreen.Messages.UnlimitedDemoOnPart2");
                public static string DemoOnPart1 = resManager.GetString("SplashScreen.Messages.DemoOnPart1");
                public static string DemoOnPart2 = resManager.GetString("SplashScreen.Messages.DemoOnPart2");
                public static string RegistrationEndsInPart1 = resManager.GetString("SplashScreen.Messages.RegistrationEndsInPart1");
                public static string RegistrationEndsInPart2 = resManager.GetString("SplashScreen.Messages.RegistrationEndsInPart2");
                public static string TrialDaysRemainingPart1 = resManager.GetString("SplashScreen.Messages.TrialDaysRemainingPart1");
                public static string TrialDaysRemainingPart2 = resManager.GetString("SplashScreen.Messages.TrialDaysRemainingPart2");
                public static string TrialDaysRemainingPart3 = resManager.GetString("SplashScreen.Messages.TrialDaysRemainingPart3");
            }
        }

        public static class DmeDownloadManager
        {
            public static string NewDMEAvailableMessage = resManager.GetString("DmeDownloadManager.NewDMEAvailableMessage");
            public static string NewCASSAvailableMessage = resManager.GetString("DmeDownloadManager.NewCASSAvailableMessage");
            public static string UpdateAvailableCaption = resManager.GetString("DmeDownloadManager.UpdateAvailableCaption");
            public static string VersionMessage = resManager.GetString("DmeDownloadManager.VersionMessage");
        }

        public static class ExceptionsForm
        {
            public static string ApplicationHasErrorsMessage = resManager.GetString("ExceptionsForm.ApplicationHasErrorsMessage");
            public static string ApplicationHasNoErrorsMessage = resManager.GetString("ExceptionsForm.ApplicationHasNoErrorsMessage");
        }

        public static class ApplicationSettingsForm
        {
            public static string InvalidCharsPathErrorMessage = resManager.GetString("ApplicationSettingsForm.InvalidCharsPathErrorMessage");
            public static string InvalidEmailErrorMessage = resManager.GetString("ApplicationSettingsForm.InvalidEmailErrorMessage");
            public static string NotAccessiblePathErrorMessage = resManager.GetString("ApplicationSettingsForm.NotAccessiblePathErrorMessage");
        }

        public static class ExportForm
        {
            public static string CRMTableSelectionMessage = resManager.GetString("ExportForm.CRMTableSelectionMessage");
        }

        public static class ConnectorControl
        {
            public static string ImportCancelledMessage = resManager.GetString("ConnectorControl.ImportCancelledMessage");
        }

        public static class DefineSourceNameForm
        {
            public static class ValidationInfo
            {
                /// <summary>Takes the offending character as {0}.</summary>
                public static string InvalidSymbols = resManager.GetString("DefineSourceNameForm.ValidationInfo.InvalidSymbols");
            }
        }

        public static class IReaderHelperGUI
        {
            public static string AccessDeniedCaption = resManager.GetString("IReaderHelperGUI.AccessDeniedCaption");
            /// <summary>Followed by the quoted folder name.</summary>
            public static string AccessDeniedMessage1 = resManager.GetString("IReaderHelperGUI.AccessDeniedMessage1");
            public static string AccessDeniedMessage2 = resManager.GetString("IReaderHelperGUI.AccessDeniedMessage2");
        }

        public static class ImportDataSourcesWizard
        {
            public static string AliasColumnName = resManager.GetString("ImportDataSourcesWizard.AliasColumnName");
            public static string ClearSourcesCaption = resManager.GetString("ImportDataSourcesWizard.ClearSourcesCaption");
            public static string ClearSourcesMessage = resManager.GetString("ImportDataSourcesWizard.ClearSourcesMessage");
            public static string ConfigurationStringColumnName = resManager.GetString("ImportDataSourcesWizard.ConfigurationStringColumnName");
            /// <summary>Takes the table name as {0} and the project name as {1}.</summary>
            public static string CopyToProjectMessage = resManager.GetString("ImportDataSourcesWizard.CopyToProjectMessage");
            /// <summary>Takes the amount copied so far as {0}.</summary>
            public static string CopyingTableMessage = resManager.GetString("ImportDataSourcesWizard.CopyingTableMessage");
            public static string ImportMessage = resManager.GetString("ImportDataSourcesWizard.ImportMessage");
            /// <summary>Takes the table name as {0}.</summary>
            public static string ImportToLibraryMessage = resManager.GetString("ImportDataSourcesWizard.ImportToLibraryMessage");
            /// <summary>Takes the records read so far as {0}.</summary>
            public static string ImportingSourcesMessage = resManager.GetString("ImportDataSourcesWizard.ImportingSourcesMessage");
            public static string IncludeColumnName = resManager.GetString("ImportDataSourcesWizard.IncludeColumnName");
            public static string NameColumnName = resManager.GetString("ImportDataSourcesWizard.NameColumnName");
            public static string NextMessage = resManager.GetString("ImportDataSourcesWizard.NextMessage");
            public static string PleaseWait = resManager.GetString("ImportDataSourcesWizard.PleaseWait");
            public static string ProcessDescriptionMessage = resManager.GetString("ImportDataSourcesWizard.ProcessDescriptionMessage");
            public static string ProgressMessage = resManager.GetString("ImportDataSourcesWizard.ProgressMessage");
            public static string ResultCancelled = resManager.GetString("ImportDataSourcesWizard.ResultCancelled");
            public static string ResultError = resManager.GetString("ImportDataSourcesWizard.ResultError");
            public static string ResultNotExecuted = resManager.GetString("ImportDataSourcesWizard.ResultNotExecuted");
            public static string ResultRunning = resManager.GetString("ImportDataSourcesWizard.ResultRunning");
            public static string ResultSkipped = resManager.GetString("ImportDataSourcesWizard.ResultSkipped");
            public static string ResultSuccess = resManager.GetString("ImportDataSourcesWizard.ResultSuccess");
            public static string ResultWarning = resManager.GetString("ImportDataSourcesWizard.ResultWarning");
            public static string SchemaColumnName = resManager.GetString("ImportDataSourcesWizard.SchemaColumnName");
            public static string SelectColumnName = resManager.GetString("ImportDataSourcesWizard.SelectColumnName");
            public static string SourceColumnName = resManager.GetString("ImportDataSourcesWizard.SourceColumnName");
            public static string StatusMessage = resManager.GetString("ImportDataSourcesWizard.StatusMessage");
            public static string TypeColumnName = resManager.GetString("ImportDataSourcesWizard.TypeColumnName");
        }

        public static class SqlConnectorForm
        {
            public static class ServerEnumStatuses
            {
                public static string InProgress = resManager.GetString("SqlConnectorForm.ServerEnumStatuses.InProgress");
                public static string Completed = resManager.GetString("SqlConnectorForm.ServerEnumStatuses.Completed");
                public static string Failed = resManager.GetString("SqlConnectorForm.ServerEnumStatuses.Failed");
            }
        }

        public static class ProgressUserControl
        {
            public static string ElapsedTimeText = resManager.GetString("ProgressUserControl.ElapsedTimeText");
            public static string ProcessedRecordsText = resManager.GetString("ProgressUserControl.ProcessedRecordsText");
            public static string SpeedDescription = resManager.GetString("ProgressUserControl.SpeedDescription");
            public static string UnitText = resManager.GetString("ProgressUserControl.UnitText");

            public static class Statuses
            {
                public static string CancellationStarted = resManager.GetString("ProgressUserControl.Statuses.CancellationStarted");
                public static string Exporting = resManager.GetString("ProgressUserControl.Statuses.Exporting");
                public static string Finished = resManager.GetString("ProgressUserControl.Statuses.Finished");
                public static string Step12Preparing = resManager.GetString("ProgressUserControl.Statuses.Step12Preparing");
                public static string Step22Exporting = resManager.GetString("ProgressUserControl.Statuses.Step22Exporting");
            }
        }

        /// <summary>Grid column captions of the field chooser, by field name.</summary>
        public static class FieldsChooserRenamerForm
        {
            public static Dictionary<string, string> Columns = Captions("FieldsChooserRenamerForm.Columns", "Name", "Alias");
        }

        public static class MatchDefinitionBuilderControl
        {
            /// <summary>
            /// Captions of a match definition's option columns, by field name (the option's
            /// name with its words spaced); the data source columns take the source aliases.
            /// </summary>
            public static Dictionary<string, string> MatchDefinitionGridColumns = Captions("MatchDefinitionBuilderControl.MatchDefinitionGridColumns",
                "Include", "No Case", "Alphanumeric Only", "Remove Diacritics", "Permissive First Empty", "Permissive Both Empty",
                "Permissive5 Matching Two Fields Non Empty", "Customers", "References", "Cross Column Non Match", "Empty To Min Score",
                "Word Order Irregularity", "Group Level", "Group Weight", "Max Empty Weight");

            /// <summary>Captions of the field-mapping grid beside the source columns, by field name.</summary>
            public static Dictionary<string, string> AvailableFieldsMappingColumns = Captions("MatchDefinitionBuilderControl.AvailableFieldsMappingColumns", "Include");

            /// <summary>A definition tab is named this text and its number.</summary>
            public static string DefinitionText = resManager.GetString("MatchDefinitionBuilderControl.DefinitionText");
        }

        public static class MatchingDataSourcePairsVisualizator
        {
            /// <summary>Caption of the pairs grid's last column; the source columns take the aliases.</summary>
            public static Dictionary<string, string> Columns = Captions("MatchingDataSourcePairsVisualizator.Columns", "Within");
        }

        public static class MatchingResultsControl
        {
            public static string DataSourceLegendControlText = resManager.GetString("MatchingResultsControl.DataSourceLegendControlText");
            public static string DefinitonsLegendControlText = resManager.GetString("MatchingResultsControl.DefinitonsLegendControlText");

            /// <summary>Captions of the result grids' fixed columns, by field name.</summary>
            public static Dictionary<string, string> MatchResultsGridColumns = Captions("MatchingResultsControl.MatchResultsGridColumns",
                "Group ID", "Pair Id", "Master", "Match Result", "Data Source", "Record", "Matching Data Source", "Matching Record",
                "Selected", "Not Duplicate", "Similarity", "Total Score");

            /// <summary>The match engine's timing statistics whose log the timing grid shows.</summary>
            public static object MatchingTimesStats;

            /// <summary>Captions of the timing grid, by the field names of the statistics log.</summary>
            public static Dictionary<string, string> MatchingTimesStatsGridColumns = Captions("MatchingResultsControl.MatchingTimesStatsGridColumns",
                "Event", "Description", "Time", "Duration");

            /// <summary>Starts a score caption; ends with a space.</summary>
            public static string ScoreFieldPrefix = resManager.GetString("MatchingResultsControl.ScoreFieldPrefix");
            /// <summary>Follows the definition number in a group score caption; starts with a space.</summary>
            public static string ScoreFieldSuffix = resManager.GetString("MatchingResultsControl.ScoreFieldSuffix");
            /// <summary>Starts a threshold caption; ends with a space.</summary>
            public static string ThresholdFieldPrefix = resManager.GetString("MatchingResultsControl.ThresholdFieldPrefix");
            /// <summary>Starts a group score caption; ends with a space.</summary>
            public static string GroupScoreFieldPrefix = resManager.GetString("MatchingResultsControl.GroupScoreFieldPrefix");
        }

        public static class ResultsOverwritter
        {
            /// <summary>Captions of the survivorship rule grids, by field name.</summary>
            public static Dictionary<string, string> Columns = Captions("ResultsOverwritter.Columns",
                "Field", "Operation", "Overwrite If", "Do Not Overwrite If", "Overwrite Only Empty Values", "Overwrite With Empty Values");

            /// <summary>The shown name of each survivorship operation, by its neutral name.</summary>
            public static Dictionary<string, string> Operations = Captions("ResultsOverwritter.Operations",
                "Longest", "Shortest", "Max", "Min", "Most Popular", "From Master", "From The Best Record", "Merge All Values In One");

            /// <summary>The shown name of each overwrite condition, by its neutral name.</summary>
            public static Dictionary<string, string> Rules = Captions("ResultsOverwritter.Rules",
                "No Condition", "Field Contains Empty Value", "Field to Overwrite FROM IS Empty", "Record is Selected",
                "Record is Flagged as Not Duplicate", "Record is Flagged as Master");
        }

        public static class MatchReport
        {
            public static string ProjectText = resManager.GetString("MatchReport.ProjectText");
            public static string TotalText = resManager.GetString("MatchReport.TotalText");
            public static string MatchesFoundText = resManager.GetString("MatchReport.MatchesFoundText");
        }

        public static class ReportsListForm
        {
            /// <summary>Followed by the project name.</summary>
            public static string TitleText = resManager.GetString("ReportsListForm.TitleText");
        }

        public static class ReportsXtraForm
        {
            public static string MatchingReportText = resManager.GetString("ReportsXtraForm.MatchingReportText");
        }

        public static class MergedFieldsEditorForm
        {
            public static string NameText = resManager.GetString("MergedFieldsEditorForm.NameText");
            public static string NewFieldText = resManager.GetString("MergedFieldsEditorForm.NewFieldText");
        }

        public static class SchemaDefinitionControl
        {
            /// <summary>A new fixed-width field is named this text and its number.</summary>
            public static string NewFieldText = resManager.GetString("SchemaDefinitionControl.NewFieldText");
        }

        public static class PatternOptionsDialog
        {
            /// <summary>Captions of the profiler pattern grid, by field name.</summary>
            public static Dictionary<string, string> ColumnNames = Captions("PatternOptionsDialog.ColumnNames", "Selected", "Pattern", "Name", "Type");
        }

        public static class WordSmithVisualizator
        {
            /// <summary>Captions of the WordSmith dictionary grid, by field name.</summary>
            public static Dictionary<string, string> Columns = Captions("WordSmithVisualizator.Columns",
                "WORDS", "REPLACEMENT", "NEWCOLUMNNAME", "PRIORITY", "TODELETE", "WORDCOUNT", "WORDSFOUND");
        }

        public static class TransformationTypeHelper
        {
            /// <summary>The shown names of the transformation types, by type name.</summary>
            public static Dictionary<string, string> TransformationTypes = Captions("TransformationTypeHelper.TransformationTypes",
                Enum.GetNames(typeof(VelviNex.Transformation.TransformationTypes)));

            /// <summary>Captions of the Standardization tab's columns grid, by field name.</summary>
            public static Dictionary<string, string> ColumnNames = Captions("TransformationTypeHelper.ColumnNames",
                "Input", "TransformationType", "CopyField", "UpperCase", "LowerCase", "ChangeCase", "ProperCase",
                "RemoveNonPrintableCharacters", "ReplacementForNonPrintableCharacters", "CharactersToRemove", "RemoveDigits",
                "RemoveLetters", "ReplacementForEmptyValues", "StringsToReplace", "RemoveSpaces", "RemoveLeadingSpaces",
                "RemoveTrailingSpaces", "ReplaceOsWithZeros", "ReplaceZerosWithOs", "RegularExpression", "WordSmith", "Notes",
                "RegExErrorMessage");
        }

        public static class ProfilerMapControl
        {
            /// <summary>Takes the shown value as {0} and its record count as {1}.</summary>
            public static string ToolTipPattern = resManager.GetString("ProfilerMapControl.ToolTipPattern");
        }

        public static class MapControlLegend
        {
            public static string Header = resManager.GetString("MapControlLegend.Header");
        }

        /// <summary>The window icons of the connector dialogs.</summary>
        public static class Icons
        {
            /// <summary>The icon of a kind of data source; kinds without their own show the category's.</summary>
            public static Icon GetIcon(SourceDb sourceType)
            {
                return Icon.FromHandle(GetSmallImage(sourceType).GetHicon());
            }

            private static Bitmap GetSmallImage(SourceDb sourceType)
            {
                switch (sourceType)
                {
                    case SourceDb.SALESFORCE:
                    case SourceDb.SalesforcePardot:
                        return ProjectResources.Salesforce16;
                    case SourceDb.DYNAMICS_CRM:
                        return ProjectResources.MsDynamics16;
                    case SourceDb.SUGARCRM:
                        return ProjectResources.c_sugarcrm_16;
                    case SourceDb.FACEBOOK:
                        return ProjectResources.c_facebook_16;
                    case SourceDb.TWITTER:
                        return ProjectResources.c_twitter_16;
                    case SourceDb.EMAIL:
                        return ProjectResources.c_email_16;
                    case SourceDb.MONGODB:
                        return ProjectResources.c_mongodb_16;
                    case SourceDb.HBASE:
                        return ProjectResources.c_hbase_16;
                    case SourceDb.JSON:
                        return ProjectResources.c_json_16;
                    case SourceDb.TABLEAU:
                        return ProjectResources.tableau_16;
                    default:
                        return ProjectResources.c_odbc_16;
                }
            }
        }

        /// <summary>The logos shown in the connector dialogs.</summary>
        public static class Logos
        {
            /// <summary>The logo of a kind of data source; kinds without their own show the category's.</summary>
            public static Image GetLogo(SourceDb sourceType)
            {
                switch (sourceType)
                {
                    case SourceDb.SALESFORCE:
                    case SourceDb.SalesforcePardot:
                        return ProjectResources.Salesforce32;
                    case SourceDb.DYNAMICS_CRM:
                        return ProjectResources.MsDynamics32;
                    case SourceDb.SUGARCRM:
                        return ProjectResources.sugarcrm_32;
                    case SourceDb.FACEBOOK:
                        return ProjectResources.facebook_32;
                    case SourceDb.TWITTER:
                        return ProjectResources.twitter_32;
                    case SourceDb.EMAIL:
                        return ProjectResources.email_32;
                    case SourceDb.MONGODB:
                        return ProjectResources.mongodb_32;
                    case SourceDb.HBASE:
                        return ProjectResources.hbase_32;
                    case SourceDb.JSON:
                        return ProjectResources.json_32;
                    case SourceDb.TABLEAU:
                        return ProjectResources.tableau_32;
                    case SourceDb.Hubspot:
                    case SourceDb.NetSuite:
                    case SourceDb.QuickBooks:
                    case SourceDb.ZohoCrm:
                        return ProjectResources.crm;
                    default:
                        return ProjectResources.service;
                }
            }
        }

        /// <summary>
        /// The languages the program's texts are offered in: the invariant culture (the
        /// program's own English texts) first, then every language that has a satellite
        /// assembly beside the program.
        /// </summary>
        public static IEnumerable<CultureInfo> AvailableCultures
        {
            get
            {
                var folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                var satelliteName = Assembly.GetExecutingAssembly().GetName().Name + ".resources.dll";
                return new[] { CultureInfo.InvariantCulture }.Concat(CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                    .Where(culture => culture.Name.Length > 0 && File.Exists(Path.Combine(folder, culture.Name, satelliteName))));
            }
        }

        /// <summary>
        /// The shown text of a neutral value; a value the dictionary does not hold is shown as it is.
        /// </summary>
        public static string GetLocalValue(string neutralValue, IDictionary<string, string> localValues)
        {
            return localValues.TryGetValue(neutralValue, out var localValue) ? localValue : neutralValue;
        }

        /// <summary>
        /// The neutral value of a shown text, the reverse of GetLocalValue; a text the dictionary
        /// does not hold is taken as neutral already.
        /// </summary>
        public static string GetNeutralValue(string localValue, IDictionary<string, string> localValues)
        {
            foreach (var pair in localValues)
            {
                if (pair.Value == localValue)
                    return pair.Key;
            }
            return localValue;
        }

        /// <summary>The texts named prefix.key, by key.</summary>
        private static Dictionary<string, string> Captions(string prefix, params string[] keys)
        {
            return keys.ToDictionary(key => key, key => resManager.GetString(prefix + "." + key));
        }

        // Specifies path to the resources file in this project.
        private const string c_localizationResourcePath = "gardelio.Globalization.Resources.gardelio";

        /// <summary>
        /// Static fields are initialised in the order they appear, but the nested classes are
        /// initialised separately, on first use, after this field is set.
        /// </summary>
        private static ResourceManager resManager = new ResourceManager(c_localizationResourcePath, Assembly.GetExecutingAssembly());
    }
}
