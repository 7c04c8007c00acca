using System.Collections.Generic;
using System.Linq;
using gardelio.Data;
using VelviNex.Project.Descriptors;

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
    }
}
