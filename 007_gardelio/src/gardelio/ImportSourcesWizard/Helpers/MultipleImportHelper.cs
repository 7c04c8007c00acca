/*
 * Builds the list of source descriptors for the import wizard, either from Excel files the user
 * picks in a multi-select dialog or from one reader for any other source type. For Excel, each
 * picked file gets a reader chosen by its extension, is turned into a descriptor, and the reader
 * is then disconnected. A file whose reader cannot be created still yields an erroneous descriptor
 * carrying the error text, so one bad file does not stop the rest. Other source types go through
 * the shared reader helper; two known exception types are shown in a message box, and an empty
 * list comes back when no reader results. The dialog's filter and starting folder depend on the
 * source type, and the chosen folder is stored as that type's last visited path.
 */
using System;
using gardelio.App;
using DevExpress.XtraEditors;
using gardelio.Data;
using VelviNex.Data.Exceptions;
using VelviNex.Data.Import.Descriptors;
using VelviNex.Data.Import.Helpers;

namespace gardelio.ImportSourcesWizard.Helpers
{
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    public static class MultipleImportHelper
    {
        //------------------------------------------------------------------
        private const string ExcelFileFilter = "Excel files (*.xls)|*.xls";
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private const string Excel2007FileFilter = "Excel 2007 files (*.xlsx)|*.xlsx";
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private const string CsvFileFilter = "Delimited text files (*.csv, *.txt)|*.csv; *.txt; | All Files (*.*)|*.*";
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private const string FixedWidthFileFilter = "Fixed width text files (*.prn)|*.prn | All Files (*.*)|*.*";
        //------------------------------------------------------------------
        
        //------------------------------------------------------------------
        public static List<SourceDescriptor> GetSourceDescriptors(SourceDb sourceType, DataEvents.ProgressDelegate onProgress)
        {
            List<SourceDescriptor> configurations;
            // Only Excel and Excel2007 show the file dialog; every other value, including the text
            // types that have a filter below, goes through GetSingleSourceDescriptor.
            switch (sourceType)
            {
                case SourceDb.Excel:
                    configurations = GetExcelConfigurations(SelectFiles(SourceDb.Excel), onProgress);
                    break;

                case SourceDb.Excel2007:
                    configurations = GetExcel2007Configurations(SelectFiles(SourceDb.Excel2007), onProgress);
                    break;

                default:
                    configurations = GetSingleSourceDescriptor(sourceType, onProgress);
                    break;
            }

            return configurations;
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private static List<SourceDescriptor> GetExcelConfigurations(string[] fileNames, DataEvents.ProgressDelegate onProgress)
        {
            var sourceDescriptors = new List<SourceDescriptor>();

            // An empty array, as after a cancelled dialog, gives an empty list; otherwise the list
            // holds exactly one descriptor per file name, in dialog order.
            foreach (var fileName in fileNames)
            {
                IReader reader      = null;
                bool    success     = false;
                var     error       = string.Empty;
                SourceDb sourceType = SourceDb.Excel;
                var     file        = new FileInfo(fileName);

                // The extension picks the reader, so a name such as "Book1.XLSX" is opened with
                // the Excel2007 reader and its descriptor, good or erroneous, is tagged Excel2007.
                if (file.Extension.Equals(".xlsx", StringComparison.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        // sourceType is set before the constructor runs so a failed open still
                        // records the right type in the erroneous descriptor.
                        sourceType = SourceDb.Excel2007;
                        reader = new Excel2007(fileName);
                        success = true;
                    }
                    catch (ICSharpCode.SharpZipLib.Zip.ZipException e)
                    {
                        error = string.Format("Access denied!{0}{1}:{0}{0}Perhaps the Data Source is encrypted{0}{0}({2})", Environment.NewLine, gardelio.Globalization.Localizer.PopUps.Problem.Text, e.Message);
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        error = "Access denied!" + Environment.NewLine + e.Message;
                    }
                    catch (Excel2007Exception e)
                    {
                        error = "Excel import error." + Environment.NewLine + e.Message;
                    }
                    catch (Exception e)
                    {
                        error = e.Message;
                    }
                }
                else
                {
                    try
                    {
                        sourceType = SourceDb.Excel;
                        reader = new Excel(fileName);
                        success = true;
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        error = "Access denied!" + Environment.NewLine + e.Message;
                    }
                    catch (Exception e)
                    {
                        error = e.Message;
                    }
                }
                // The reader is used only when its constructor returned; otherwise the collected
                // error text goes into a descriptor built from the type and file name.
                var sourceDescriptor = success
                                     ? DescriptorHelper.CreateSourceDescriptorFromReader(reader, onProgress)
                                     : DescriptorHelper.CreateErroneousDescriptor(sourceType, fileName, error);
                // Disconnect runs after the descriptor is built, so
                // CreateSourceDescriptorFromReader works on a still-connected reader.
                if (reader != null)
                {
                    reader.Disconnect();
                }

                sourceDescriptors.Add(sourceDescriptor);
            }

            return sourceDescriptors;
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private static List<SourceDescriptor> GetExcel2007Configurations(string[] fileNames, DataEvents.ProgressDelegate onProgress)
        {
            var sourceDescriptors = new List<SourceDescriptor>();

            foreach (var fileName in fileNames)
            {
                IReader reader     = null;
                bool    success    = false;
                var     error      = string.Empty;
                // Every file here is opened as Excel2007 whatever its extension, unlike
                // GetExcelConfigurations.
                var     sourceType = SourceDb.Excel2007;

                try
                {
                    reader = new Excel2007(fileName);
                    success = true;
                }
                catch (UnauthorizedAccessException e)
                {
                    error = "Access denied!" + Environment.NewLine + e.Message;
                }
                catch (Excel2007Exception e)
                {
                    error = "Excel import error." + Environment.NewLine + e.Message;
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
                var sourceDescriptor = success
                                     ? DescriptorHelper.CreateSourceDescriptorFromReader(reader, onProgress)
                                     : DescriptorHelper.CreateErroneousDescriptor(sourceType, fileName, error);
                if (reader != null)
                {
                    reader.Disconnect();
                }

                sourceDescriptors.Add(sourceDescriptor);
            }

            return sourceDescriptors;
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private static List<SourceDescriptor> GetSingleSourceDescriptor(SourceDb sourceType, DataEvents.ProgressDelegate onProgress)
        {
            var sourceDescriptors = new List<SourceDescriptor>();
            IReader reader = null;
            var errorMsg = string.Empty;

            try
            {
                // Only UnauthorizedAccessException and Excel2007Exception are caught, shown to the
                // user, and leave reader null; any other exception reaches the caller.
                reader = gardelio.Data.IReaderHelper2.GetReader(null, sourceType, ref errorMsg, MainForm.GlobalLookAndFeel, false, false, false);
            }
            catch (UnauthorizedAccessException e)
            {
                XtraMessageBox.Show(e.Message, "Access denied!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Excel2007Exception e)
            {
                XtraMessageBox.Show(e.Message, "Excel import error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // A null reader, from a caught exception or from GetReader returning null, yields an
            // empty list rather than an erroneous descriptor.
            if (reader == null)
            {
                return sourceDescriptors;
            }

            var sourceDescriptor = DescriptorHelper.CreateSourceDescriptorFromReader(reader, onProgress);
            sourceDescriptors.Add(sourceDescriptor);

            return sourceDescriptors;
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private static string GetOpenDialogFilter(SourceDb? sourceDb)
        {
            // A null source or a type without a file filter gives an empty filter string.
            if (!sourceDb.HasValue)
            {
                return string.Empty;
            }

            switch (sourceDb.Value)
            {
                case SourceDb.TextDelimited:
                    return CsvFileFilter;
                case SourceDb.Excel:
                    return ExcelFileFilter;
                case SourceDb.Excel2007:
                    return Excel2007FileFilter;
                case SourceDb.TextFixed:
                    return FixedWidthFileFilter;
                default:
                    return string.Empty;
            }
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private static string[] SelectFiles(SourceDb? selectedSource)
        {
            string[] result = new string[] {};
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter           = GetOpenDialogFilter(selectedSource);
                // GetValueOrDefault turns a null source into the enum's default value, so the path
                // lookup always gets a concrete key.
                dialog.InitialDirectory = PathsHelper.GetLastVisitedPath(VisitedPathKind.Data, selectedSource.GetValueOrDefault());
                dialog.Multiselect      = true;

                var dialogResult = dialog.ShowDialog();
                // Any result other than OK, such as Cancel, returns the empty array.
                if (dialogResult != DialogResult.OK)
                {
                    return result;
                }
                // Files are returned and the folder remembered only when a source type is given;
                // picking data\a.xls and data\b.xls stores data, the directory of the first file,
                // as that type's next starting folder.
                if (dialog.FileNames != null
                    && dialog.FileNames.Length > 0
                    && selectedSource != null)
                {
                    result = dialog.FileNames;
                    PathsHelper.SetLastVisitedPath(Path.GetDirectoryName(dialog.FileNames[0]), VisitedPathKind.Data, selectedSource.GetValueOrDefault());
                }
            }

            return result;
        }
        //------------------------------------------------------------------
    }
}
