using System;
using System.Collections.Generic;
using System.Linq;
using gardelio.Data;
using gardelio.Data.DataTransformation;
using gardelio.Engine;
using gardelio.Matching;
using gardelio.XtraGridHelper;
using VelviNex.Project.Descriptors;
using VelviNex.Project.Descriptors.DataSource;
using VelviNex.Transformation;

namespace VelviNex.Api.Specifications.Helpers
{
    /// <summary>Turns the project file's descriptions into the program's objects and back.</summary>
    public static class SpecificationHelper
    {
        /// <summary>The reader configuration a spec describes, and its columns; null for a null spec.</summary>
        public static ReaderConfiguration BuildReaderConfiguration(ReaderConfigurationSpec spec, out List<Field> fields)
        {
            fields = new List<Field>();
            if (spec == null)
                return null;
            var columns = new Fields();
            foreach (var fieldSpec in spec.Fields)
            {
                var field = new Field { Ordinal = columns.Count, Alias = fieldSpec.Alias, Included = fieldSpec.Included };
                field.SetName(fieldSpec.Name);
                columns.Add(field);
            }
            fields.AddRange(columns);
            return new ReaderConfiguration
            {
                DataSourceTypeDescription = spec.DataSourceTypeDescription,
                FileName = spec.FileName,
                TableName = spec.TableName,
                SchemaName = spec.SchemaName,
                SelectCmd = spec.SelectCmd,
                ConfigurationString = spec.ConfigurationString,
                TableAlias = spec.TableAlias,
                OriginalTableName = spec.OriginalTableName,
                UntemplatedFileName = spec.UntemplatedFileName,
                UntemplatedTableName = spec.UntemplatedTableName,
                ColumnsSettings = spec.Fields.Count > 0 ? columns.SaveColumnsSettings() : null
            };
        }

        /// <summary>The spec of a reader configuration; null for a null configuration.</summary>
        public static ReaderConfigurationSpec BuildReaderConfigurationSpec(ReaderConfiguration configuration)
        {
            if (configuration == null)
                return null;
            var columns = new Fields();
            columns.LoadColumnsSettings(configuration.ColumnsSettings);
            return new ReaderConfigurationSpec
            {
                DataSourceTypeDescription = configuration.DataSourceTypeDescription,
                FileName = configuration.FileName,
                TableName = configuration.TableName,
                SchemaName = configuration.SchemaName,
                SelectCmd = configuration.SelectCmd,
                ConfigurationString = configuration.ConfigurationString,
                TableAlias = configuration.TableAlias,
                OriginalTableName = configuration.OriginalTableName,
                UntemplatedFileName = configuration.UntemplatedFileName,
                UntemplatedTableName = configuration.UntemplatedTableName,
                Fields = columns.Select(f => new FieldSpec { Name = f.Name, Alias = f.Alias, Included = f.Included }).ToList()
            };
        }

        /// <summary>
        /// A source's transformation diagram as a run of the project builds it (its outputs and
        /// blocks are made by the caller): the proper-case options kept in properCasePath, and the
        /// address data of cassPath for its address columns.
        /// </summary>
        public static TransformationDiagram BuildTransformationDiagram(string tempPath, string cassPath, string geoPath, string properCasePath,
            ColumnTransformationList transformations, MergeBlocksStorage mergeBlocks, IContainer2CoordsMapper input,
            gardelio.AddressVerification.AddressVerificationSettings addressVerificationSettings)
        {
            var properCaseOptions = new VelviNex.Transformation.ProperCase.ProperCaseOptions(properCasePath);
            properCaseOptions.Load();
            return new TransformationDiagram(input, transformations, mergeBlocks, properCaseOptions)
            {
                AddressVerificationSettings = addressVerificationSettings,
                CassPath = cassPath
            };
        }

        /// <summary>The column transformations a spec describes; their WordSmith tables are kept in tempPath.</summary>
        public static ColumnTransformationList BuildColumnTransformationList(ColumnTransformationsSpec spec, string tempPath)
        {
            var list = new ColumnTransformationList(tempPath);
            foreach (var s in spec?.Transformations ?? new List<ColumnTransformationSpec>())
            {
                var t = new ColumnTransformation(s.FieldName, tempPath)
                {
                    TransformationType = TransformationTypeHelper.Parse(s.Type),
                    TransformationTypeSource = Enum.TryParse(s.TypeSource, out TransformationTypesSource source) ? source : TransformationTypesSource.Default,
                    CopyField = s.CopyField,
                    UpperCase = s.UpperCase,
                    LowerCase = s.LowerCase,
                    ChangeCase = s.ChangeCase,
                    ProperCaseSettings = ProperCaseSettings.Parse(s.ProperCase),
                    RemoveNonPrintableCharacters = s.RemoveNonPrintableCharacters,
                    ReplacementForNonPrintableCharacters = s.ReplacementForNonPrintableCharacters ?? string.Empty,
                    CharactersToRemove = s.CharactersToRemove ?? string.Empty,
                    RemoveDigits = s.RemoveDigits,
                    RemoveLetters = s.RemoveLetters,
                    ReplacementForEmptyValues = s.ReplacementForEmptyValues ?? string.Empty,
                    RemoveSpaces = s.RemoveSpaces,
                    RemoveLeadingSpaces = s.RemoveLeadingSpaces,
                    RemoveTrailingSpaces = s.RemoveTrailingSpaces,
                    ReplaceOsWithZeros = s.ReplaceOsWithZeros,
                    ReplaceZerosWithOs = s.ReplaceZerosWithOs,
                    Note = s.Note
                };
                foreach (var pair in s.StringsToReplace)
                    t.CharactersToReplace.Add(pair.Text, pair.Replacement);
                var regex = s.Regex ?? new RegexSpec();
                t.RegExSettings.Expression = regex.Expression;
                t.RegExSettings.FormatExpression = regex.FormatExpression ?? string.Empty;
                t.RegExSettings.FormattedFieldName = regex.FormattedFieldName ?? string.Empty;
                t.RegExSettings.UseAdvancedFunctionality = regex.UseAdvancedFunctionality;
                foreach (var item in t.RegExSettings.RegexpGroupItems)
                {
                    var group = regex.Groups.FirstOrDefault(g => g.Name == item.Name);
                    if (group != null)
                    {
                        item.Include = group.Include;
                        item.Order = group.Order;
                    }
                }
                var wordSmith = s.WordSmithDictionary ?? new WordSmithSpec();
                var visualizator = t.WordSmithVisualizator;
                visualizator.FileName = wordSmith.FileName ?? string.Empty;
                if (wordSmith.MaxCount > 0)
                    visualizator.MaxCount = wordSmith.MaxCount;
                if (!string.IsNullOrEmpty(wordSmith.Separators))
                    visualizator.SeparatorChars = wordSmith.Separators;
                if (Enum.TryParse(wordSmith.ReplacementType, out gardelio.Data.DataTransformation.WordSmith.ReplacementType replacementType))
                    visualizator.ReplacementType = replacementType;
                if (wordSmith.Entries.Count > 0)
                {
                    visualizator.Clear();
                    visualizator.Initialize(wordSmith.Entries.GroupBy(e => e.Words.ToLower()).ToDictionary(g => g.Key, g => new WordSmithVisualizator.RowInfo
                    {
                        Words = g.First().Words,
                        Replacement = g.First().Replacement,
                        NewColumnName = g.First().NewColumnName,
                        Priority = g.First().Priority,
                        ToDelete = g.First().ToDelete
                    }));
                }
                list.Add(t);
            }
            return list;
        }

        /// <summary>The spec of a source's column transformations.</summary>
        public static ColumnTransformationsSpec BuildColumnTransformationsSpec(ColumnTransformationList list)
        {
            var spec = new ColumnTransformationsSpec();
            for (var i = 0; i < list.Count; i++)
            {
                var t = list[i];
                var visualizator = t.WordSmithVisualizator;
                spec.Transformations.Add(new ColumnTransformationSpec
                {
                    FieldName = t.FieldName,
                    Type = t.TransformationType.ToString(),
                    TypeSource = t.TransformationTypeSource.ToString(),
                    CopyField = t.CopyField,
                    UpperCase = t.UpperCase,
                    LowerCase = t.LowerCase,
                    ChangeCase = t.ChangeCase,
                    ProperCase = t.ProperCaseSettings.ToString(),
                    RemoveNonPrintableCharacters = t.RemoveNonPrintableCharacters,
                    ReplacementForNonPrintableCharacters = t.ReplacementForNonPrintableCharacters,
                    CharactersToRemove = t.CharactersToRemove,
                    RemoveDigits = t.RemoveDigits,
                    RemoveLetters = t.RemoveLetters,
                    ReplacementForEmptyValues = t.ReplacementForEmptyValues,
                    CharactersToReplace = t.CharactersToReplace.ToString(),
                    RemoveSpaces = t.RemoveSpaces,
                    RemoveLeadingSpaces = t.RemoveLeadingSpaces,
                    RemoveTrailingSpaces = t.RemoveTrailingSpaces,
                    ReplaceOsWithZeros = t.ReplaceOsWithZeros,
                    ReplaceZerosWithOs = t.ReplaceZerosWithOs,
                    WordSmith = visualizator.GetNonEmptyRows().Count.ToString(),
                    StringsToReplace = Enumerable.Range(0, t.CharactersToReplace.Count)
                        .Select(j => new StringReplacementSpec { Text = t.CharactersToReplace[j].Key, Replacement = t.CharactersToReplace[j].Value }).ToList(),
                    Regex = new RegexSpec
                    {
                        Expression = t.RegExSettings.Expression,
                        FormatExpression = t.RegExSettings.FormatExpression,
                        FormattedFieldName = t.RegExSettings.FormattedFieldName,
                        UseAdvancedFunctionality = t.RegExSettings.UseAdvancedFunctionality,
                        Groups = t.RegExSettings.RegexpGroupItems.Select(g => new RegexGroupSpec { Name = g.Name, Include = g.Include, Order = g.Order }).ToList()
                    },
                    WordSmithDictionary = new WordSmithSpec
                    {
                        FileName = visualizator.FileName,
                        MaxCount = visualizator.MaxCount,
                        Separators = visualizator.SeparatorChars,
                        ReplacementType = visualizator.ReplacementType.ToString(),
                        Entries = visualizator.GetNonEmptyRows().Values.Select(r => new WordSmithEntrySpec
                        {
                            Words = r.Words,
                            Replacement = r.Replacement,
                            NewColumnName = r.NewColumnName,
                            Priority = r.Priority,
                            ToDelete = r.ToDelete
                        }).ToList()
                    },
                    Note = t.Note
                });
            }
            return spec;
        }

        /// <summary>The merged fields a spec describes.</summary>
        public static MergeBlocksStorage BuildMergeBlockStorage(MergeInfoSpec spec)
        {
            var storage = new MergeBlocksStorage();
            foreach (var field in spec?.MergedFields ?? new List<MergedFieldSpec>())
                storage.Add(new MergeBlockSingleStorage(field.Name, new List<string>(field.Fields))
                {
                    Delimiter = field.Delimiter ?? string.Empty,
                    OnlyFirstNotEmptyCount = field.OnlyFirstNotEmptyCount
                });
            return storage;
        }

        /// <summary>The spec of a source's merged fields.</summary>
        public static MergeInfoSpec BuildMergeInfoSpec(MergeBlocksStorage storage)
        {
            var spec = new MergeInfoSpec();
            for (var i = 0; i < storage.Count; i++)
                spec.MergedFields.Add(new MergedFieldSpec
                {
                    Name = storage[i].Name,
                    Delimiter = storage[i].Delimiter,
                    OnlyFirstNotEmptyCount = storage[i].OnlyFirstNotEmptyCount,
                    Fields = new List<string>(storage[i].MergedFieldNames)
                });
            return spec;
        }

        /// <summary>
        /// The survivorship rules a spec describes for the data fields of a groups table: the
        /// saved rules of fields the table has, in their order, then a rule with no operation for
        /// each field the spec does not name.
        /// </summary>
        public static List<OverwriteFieldRule> BuildOverwriteRulesList(OverwriteRulesSpec spec, ITable2CoordsMapper groupsTable)
        {
            var fields = ResultOverwritterHelper.DataFieldNames(groupsTable);
            var rules = (spec?.Rules ?? new List<OverwriteRuleSpec>()).Where(r => fields.Contains(r.FieldName)).GroupBy(r => r.FieldName).Select(g => g.First())
                .Select(r => new OverwriteFieldRule(r.FieldName)
                {
                    Operation = r.Operation ?? string.Empty,
                    OverwriteIf = string.IsNullOrEmpty(r.OverwriteIf) ? ResultsOverwritter.NoCondition : r.OverwriteIf,
                    DoNotOverwriteIf = string.IsNullOrEmpty(r.DoNotOverwriteIf) ? ResultsOverwritter.NoCondition : r.DoNotOverwriteIf,
                    OverwriteOnlyEmptyValues = r.OverwriteOnlyEmptyValues,
                    OverwriteWithEmptyValues = r.OverwriteWithEmptyValues
                }).ToList();
            rules.AddRange(fields.Where(f => rules.All(r => r.FieldName != f)).Select(f => new OverwriteFieldRule(f)));
            return rules;
        }

        /// <summary>The spec of survivorship rules; null for null rules.</summary>
        public static OverwriteRulesSpec BuildOverwriteRulesSpec(IEnumerable<OverwriteFieldRule> rules)
        {
            if (rules == null)
                return null;
            return new OverwriteRulesSpec
            {
                Rules = rules.Select(r => new OverwriteRuleSpec
                {
                    FieldName = r.FieldName,
                    Operation = r.Operation,
                    OverwriteIf = r.OverwriteIf,
                    DoNotOverwriteIf = r.DoNotOverwriteIf,
                    OverwriteOnlyEmptyValues = r.OverwriteOnlyEmptyValues,
                    OverwriteWithEmptyValues = r.OverwriteWithEmptyValues
                }).ToList()
            };
        }
    }
}
