using System;
using System.ComponentModel;
using System.Globalization;

namespace gardelio.ProjectGUI
{
    /// <summary>What a backup of a project holds, as the restore dialog shows it.</summary>
    public class ProjectInfoDetails
    {
        public string ProjectName { get; set; }

        public int DataSourcesCount { get; set; }

        public int MatchDefinitionCount { get; set; }

        public bool HasGroupResults { get; set; }

        public bool HasPairResults { get; set; }

        public bool HasPreview { get; set; }

        public DataSourceCollection SourceNames { get; set; }
    }

    /// <summary>One data source of a backup: its file (or connection), table and kind.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SourceInfoDetails
    {
        public string File { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public override string ToString() => Type + ": " + Name;
    }

    /// <summary>Shows a collection of data sources as their number, with a row for each below it.</summary>
    public class DataSourceCollectionConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is DataSourceCollection collection)
                return collection.Count + " data source(s)";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>A row of a data source collection: the item at an index, named by its table.</summary>
    public class CollectionPropertyDescriptor : PropertyDescriptor
    {
        private readonly DataSourceCollection _collection;
        private readonly int _index;

        public CollectionPropertyDescriptor(DataSourceCollection collection, int index)
            : base("#" + index, null)
        {
            _collection = collection;
            _index = index;
        }

        public override string DisplayName => _collection[_index].Name;

        public override Type ComponentType => _collection.GetType();

        public override bool IsReadOnly => true;

        public override Type PropertyType => typeof(SourceInfoDetails);

        public override bool CanResetValue(object component) => false;

        public override object GetValue(object component) => _collection[_index];

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
        }

        public override bool ShouldSerializeValue(object component) => false;
    }
}
