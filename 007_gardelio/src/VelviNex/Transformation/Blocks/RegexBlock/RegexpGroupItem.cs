namespace VelviNex.Transformation.Blocks.RegexBlock
{
    /// <summary>
    /// An output of a column's regular expression: one of its groups (Alias "$1", "$2"… by the
    /// group's number, Name the group's name), or the last item, the formatted output.
    /// Include and Order decide whether and where the output is a column of the transformed table.
    /// </summary>
    public class RegexpGroupItem
    {
        internal RegexpGroupItem(RegexSettings settings, string name, string alias, int order, bool isFormattedOutput)
        {
            Settings = settings;
            Name = name;
            Alias = alias;
            Order = order;
            Include = true;
            IsFormattedOutput = isFormattedOutput;
        }

        internal RegexSettings Settings { get; set; }

        /// <summary>The group's name: its number for a group without a name.</summary>
        public string Name { get; private set; }

        /// <summary>How the output format names the group: "$" and its number.</summary>
        public string Alias { get; private set; }

        public bool Include { get; set; }

        /// <summary>The place of the output among the others; -1 when it is hidden.</summary>
        public int Order { get; set; }

        /// <summary>Whether the item is the formatted output rather than a group.</summary>
        public bool IsFormattedOutput { get; private set; }

        /// <summary>The name of the output's column: "field_group" for a group, the formatted field's name for the formatted output.</summary>
        public string GetColumnName()
        {
            return IsFormattedOutput ? Settings.GetFormattedColumnName() : Settings.FieldName + "_" + Name;
        }
    }
}
