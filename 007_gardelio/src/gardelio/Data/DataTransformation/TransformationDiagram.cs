using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AccuZip;
using gardelio.AddressVerification;
using gardelio.XtraGridHelper;
using VelviNex.Transformation;
using VelviNex.Transformation.Blocks;
using VelviNex.Transformation.ProperCase;

namespace gardelio.Data.DataTransformation
{
    /// <summary>
    /// The transformation of a source as a flow of blocks: a ColumnBlock per column of the input
    /// (by its ColumnTransformation), the address-verification block (CassBlock), then a
    /// MergeFieldsBlock per merged field. Its outputs, in
    /// order, are the columns of the transformed table: for each input column, its copy
    /// ("field_original") when kept, the column itself, "Regex error field" when its regular
    /// expression does not parse, the formatted output's and the chosen groups' columns, the
    /// WordSmith columns (the words found, "field_WordSmith", and the new columns); then the
    /// address verification's output parts, when its settings are given and columns are typed as
    /// address parts (the Cass types); then the merged fields. Names that repeat get "_2", "_3"….
    /// Process computes the outputs of one record.
    /// </summary>
    public class TransformationDiagram
    {
        /// <summary>An output of the diagram: its column name and its value for the last record processed.</summary>
        public class DiagramOutput
        {
            public DiagramOutput(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }

            public object Value { get; set; }
        }

        private readonly IContainer2CoordsMapper _input;
        private readonly ColumnTransformationList _transformations;
        private readonly MergeBlocksStorage _mergeBlocks;
        private readonly ProperCaseOptions _properCaseOptions;
        private readonly List<ColumnBlock> _columnBlocks = new List<ColumnBlock>();
        private readonly List<MergeFieldsBlock> _mergeFieldsBlocks = new List<MergeFieldsBlock>();
        private CassBlock _cassBlock;
        private object[] _values = new object[0];

        public TransformationDiagram(IContainer2CoordsMapper input, ColumnTransformationList transformations,
            MergeBlocksStorage mergeBlocks, ProperCaseOptions properCaseOptions)
        {
            _input = input;
            _transformations = transformations;
            _mergeBlocks = mergeBlocks ?? new MergeBlocksStorage();
            _properCaseOptions = properCaseOptions;
            Outputs = new List<DiagramOutput>();
            Errors = new List<string>();
        }

        public List<DiagramOutput> Outputs { get; private set; }

        /// <summary>
        /// The settings of the address verification (which output parts become columns); null for a
        /// diagram without it.
        /// </summary>
        public AddressVerificationSettings AddressVerificationSettings { get; set; }

        /// <summary>The address data folder the address verification reads.</summary>
        public string CassPath { get; set; }

        /// <summary>What is wrong with the transformation (a regular expression that does not parse), one text per problem.</summary>
        public List<string> Errors { get; private set; }

        /// <summary>Makes the blocks and the outputs from the transformation settings.</summary>
        public void CreateOutputs()
        {
            Outputs.Clear();
            Errors.Clear();
            _columnBlocks.Clear();
            _mergeFieldsBlocks.Clear();
            for (int i = 0; i < _input.ColumnCount; i++)
            {
                var fieldName = _input.GetColumnName(i);
                var transformation = _transformations?.Find(fieldName) ?? new ColumnTransformation(fieldName, null);
                var block = new ColumnBlock(i, transformation, _properCaseOptions);
                var regexSettings = transformation.RegExSettings;
                transformation.RegExErrorMessage = regexSettings.ErrorMessage;
                if (transformation.CopyField)
                {
                    block.CopySlot = AddOutput(fieldName + "_original");
                }

                block.MainSlot = AddOutput(fieldName);
                if (regexSettings.IsUsed && regexSettings.RegEx == null)
                {
                    Errors.Add("The regular expression of '" + fieldName + "' does not parse: " + regexSettings.ErrorMessage);
                    block.RegexErrorSlot = AddOutput("Regex error " + fieldName);
                }

                if (regexSettings.RegEx != null && !string.IsNullOrEmpty(regexSettings.FormattedFieldName))
                {
                    block.FormattedSlot = AddOutput(regexSettings.FormattedFieldName);
                }

                foreach (var group in block.GroupColumns)
                {
                    block.GroupSlots.Add(new KeyValuePair<int, int>(AddOutput(group.GetColumnName()), regexSettings.RegEx.GroupNumberFromName(group.Name)));
                }

                if (block.HasWordSmithFlag)
                {
                    block.WordSmithFlagSlot = AddOutput(fieldName + "_WordSmith");
                }

                if (block.UsesWordSmith)
                {
                    foreach (var newColumn in transformation.WordSmithVisualizator.NewColumnNames)
                    {
                        block.NewColumnSlots[newColumn] = AddOutput(newColumn);
                    }
                }

                _columnBlocks.Add(block);
            }

            // The address-verification block comes after the column blocks, whose Cass-typed outputs
            // it reads, and before the merged fields, which may join its outputs.
            _cassBlock = CreateCassBlock();

            for (int i = 0; i < _mergeBlocks.Count; i++)
            {
                var storage = _mergeBlocks[i];
                // A merged field takes the outputs made before it, so one merged field can join another.
                var sourceSlots = storage.MergedFieldNames.Select(FindOutput).Where(s => s >= 0).ToList();
                _mergeFieldsBlocks.Add(new MergeFieldsBlock(storage, sourceSlots, AddOutput(storage.Name)));
            }
        }

        /// <summary>Makes the row of values the outputs are computed into.</summary>
        public void Prepare()
        {
            _values = new object[Outputs.Count];
        }

        /// <summary>Computes the outputs of a record of the input.</summary>
        public void Process(int recordIndex)
        {
            if (_values.Length != Outputs.Count)
            {
                Prepare();
            }

            Array.Clear(_values, 0, _values.Length);
            foreach (var block in _columnBlocks)
            {
                block.Process(_input.GetData(recordIndex, block.InputIndex), _values);
            }

            _cassBlock?.Process(_values);

            foreach (var block in _mergeFieldsBlocks)
            {
                block.Process(_values);
            }

            for (int i = 0; i < Outputs.Count; i++)
            {
                Outputs[i].Value = _values[i];
            }
        }

        /// <summary>
        /// The address-verification block, with an output for each output part the settings include,
        /// when there are settings and a column typed as an address part (the first of each type is
        /// read); else null. A data folder that cannot be read is told in Errors.
        /// </summary>
        private CassBlock CreateCassBlock()
        {
            if (AddressVerificationSettings == null)
            {
                return null;
            }

            var partSlots = new Dictionary<TransformationTypes, int>();
            foreach (var block in _columnBlocks)
            {
                var type = block.Transformation.TransformationType;
                if (TransformationTypeHelper.IsCassTransformation(type) && !partSlots.ContainsKey(type))
                {
                    partSlots[type] = block.MainSlot;
                }
            }

            if (partSlots.Count == 0)
            {
                return null;
            }

            AccuZipEngine engine = null;
            try
            {
                engine = AccuZipEngine.Open(CassPath);
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException)
            {
                Errors.Add("The addresses are not verified: " + e.Message);
            }

            var outputSlots = AddressVerificationSettings.IncludedOutputColumns
                .Select(s => new KeyValuePair<CassOutputParts, int>(s.CassOutputPart, AddOutput(s.FieldName)))
                .ToList();
            return new CassBlock(engine, partSlots, outputSlots);
        }

        /// <summary>The slot of the output of that name (case ignored), or -1.</summary>
        private int FindOutput(string name)
        {
            return Outputs.FindIndex(o => string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        private int AddOutput(string name)
        {
            var unique = string.IsNullOrEmpty(name) ? "Column" : name;
            for (int n = 2; FindOutput(unique) >= 0; n++)
            {
                unique = name + "_" + n;
            }

            Outputs.Add(new DiagramOutput(unique));
            return Outputs.Count - 1;
        }
    }
}
