using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using gardelio.AddressVerification;
using gardelio.Data;
using gardelio.Data.DataTransformation;
using gardelio.XtraGridHelper;
using VelviNex.Transformation.ProperCase;
using ApplicationSettings = gardelio.Matching.ApplicationSettings;

namespace VelviNex.Transformation
{
    /// <summary>
    /// Builds a source's transformation diagram from its settings and runs it: the last diagram
    /// built gives the preview (DiagramVariableTableHelper); a run processes every record into a
    /// table, telling its progress to OnTableProgress.
    /// </summary>
    public class DiagramCreator
    {
        private const int ProgressInterval = 1000;
        private const int SpaceCheckInterval = 10000;
        private const string ProgressMessage = "Transforming data";

        /// <summary>Hears the progress of a run.</summary>
        public event DataEvents.ProgressDelegate OnTableProgress;

        /// <summary>The last diagram built; null until one is.</summary>
        public TransformationDiagram Diagram { get; private set; }

        /// <summary>The transformed values of the last diagram, computed when read.</summary>
        public DiagramVariableTableHelper DiagramVariableTableHelper { get; private set; }

        /// <summary>What is wrong with the last diagram's settings, one text per problem.</summary>
        public IList<string> Errors
        {
            get { return Diagram == null ? (IList<string>)new string[0] : Diagram.Errors; }
        }

        /// <summary>
        /// The address-verification settings of the source (null: no address verification); its
        /// diagrams verify the address parts with the data of ApplicationSettings.AccuPath.
        /// </summary>
        public AddressVerificationSettings AddressVerificationSettings { get; set; }

        /// <summary>A diagram of the settings, its blocks and outputs made.</summary>
        public static TransformationDiagram BuildDiagram(IContainer2CoordsMapper input, ColumnTransformationList transformations,
            MergeBlocksStorage mergeBlocks, ProperCaseOptions properCaseOptions, AddressVerificationSettings addressVerificationSettings = null)
        {
            var diagram = new TransformationDiagram(input, transformations, mergeBlocks, properCaseOptions)
            {
                AddressVerificationSettings = addressVerificationSettings,
                CassPath = ApplicationSettings.AccuPath
            };
            diagram.CreateOutputs();
            diagram.Prepare();
            return diagram;
        }

        /// <summary>Builds the diagram of the settings, which the preview then shows.</summary>
        public void CreateDiagram(IContainer2CoordsMapper input, ColumnTransformationList transformations,
            MergeBlocksStorage mergeBlocks, ProperCaseOptions properCaseOptions)
        {
            Diagram = BuildDiagram(input, transformations, mergeBlocks, properCaseOptions, AddressVerificationSettings);
            DiagramVariableTableHelper = new DiagramVariableTableHelper(Diagram, input);
        }

        /// <summary>
        /// A new, empty table named name with the columns of the last diagram's outputs, kept in
        /// memory (it writes no files); a source's transformed table until it is transformed.
        /// </summary>
        public OnDriveTable CreateEmptyTable(string path, string name)
        {
            var table = new OnDriveTable(path, "Transformed_" + Guid.NewGuid().ToString("N"), FileAccess.ReadWrite, FileShare.ReadWrite,
                true, false, OperationModes.Memory, false, OnDriveTable.PrioritiesForMemory.PreferRam, 0) { Name = name };
            if (Diagram != null)
            {
                foreach (var output in Diagram.Outputs)
                {
                    table.AddField(output.Name);
                }
            }

            return table;
        }

        /// <summary>
        /// Processes every record of the input with a diagram of its own (the preview's stays as
        /// it is) into a new table named name, kept in path under fileNameBase. Progress is told
        /// every 1000 records, onMinSpaceReached (may be null) is called with path every 10000;
        /// when the token is cancelled the table's files are deleted and OperationCanceledException
        /// is thrown.
        /// </summary>
        public OnDriveTable Run(IContainer2CoordsMapper input, ColumnTransformationList transformations, MergeBlocksStorage mergeBlocks,
            ProperCaseOptions properCaseOptions, string path, string fileNameBase, string name, CancellationToken cancellationToken,
            DataEvents.MinSpaceReachedDelegate onMinSpaceReached)
        {
            var diagram = BuildDiagram(input, transformations, mergeBlocks, properCaseOptions, AddressVerificationSettings);
            var table = new OnDriveTable(path, fileNameBase, FileAccess.ReadWrite, FileShare.ReadWrite, false, false,
                OperationModes.Default, true, OnDriveTable.PrioritiesForMemory.PreferDisk, 0) { Name = name };
            try
            {
                foreach (var output in diagram.Outputs)
                {
                    table.AddField(output.Name);
                }

                long total = input.RecordCount;
                OnTableProgress?.Invoke(0, ProgressMessage, "records", "records/sec", total);
                onMinSpaceReached?.Invoke(path);
                var values = new object[diagram.Outputs.Count];
                for (int i = 0; i < input.RecordCount; i++)
                {
                    diagram.Process(i);
                    for (int j = 0; j < values.Length; j++)
                    {
                        values[j] = diagram.Outputs[j].Value;
                    }

                    table.AddRecord(values);
                    if ((i + 1) % ProgressInterval == 0)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        OnTableProgress?.Invoke(i + 1, ProgressMessage, "records", "records/sec", total);
                    }

                    if ((i + 1) % SpaceCheckInterval == 0)
                    {
                        onMinSpaceReached?.Invoke(path);
                    }
                }

                cancellationToken.ThrowIfCancellationRequested();
                table.Flush();
                OnTableProgress?.Invoke(total, ProgressMessage, "records", "records/sec", total);
                return table;
            }
            catch
            {
                table.ToDeleteFilesAfterClosing = true;
                table.Dispose();
                throw;
            }
        }
    }
}
