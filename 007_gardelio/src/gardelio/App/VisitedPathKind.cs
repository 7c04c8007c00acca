namespace gardelio.App
{
    /// <summary>The file dialogs whose last folder is remembered (see PathsHelper).</summary>
    public enum VisitedPathKind
    {
        /// <summary>Opening a project file.</summary>
        Projects,
        /// <summary>Opening a data source file.</summary>
        Open,
        /// <summary>Saving an export file.</summary>
        Save,
        /// <summary>A file read as input, such as a fixed-width file or its schema.</summary>
        InputFile,
        /// <summary>Data files picked for import.</summary>
        Data
    }
}
