namespace PatternBuilder.Core.DefinitionHierarchy
{
    /// <summary>
    /// The root a definition path starts from when the definition has no parent definition.
    /// </summary>
    public class DataGeneratorNode : BaseNode
    {
        /// <summary>
        /// Prefix of such paths: "#/Name".
        /// </summary>
        public const string DefaultPattern = "#/";

        public DataGeneratorNode(int uiId, string name = null) : base(uiId, name)
        {
        }
    }
}
