namespace gardelio.Data
{
    /// <summary>
    /// How an OnDriveTable keeps its rows. The names of one mode are aliases of each other.
    /// </summary>
    public enum OperationModes
    {
        /// <summary>
        /// Rows on disk, unless the table was opened with PrioritiesForMemory.PreferRam, which
        /// keeps them in memory.
        /// </summary>
        Default,

        /// <summary>Rows on disk whatever the memory priority: each row is read from the files when it is needed.</summary>
        Disk,

        /// <summary>
        /// Rows in memory whatever the memory priority: they are read from the files when first
        /// needed and written back only by Flush, Move and SaveHeaderFile.
        /// </summary>
        Memory,

        /// <summary>
        /// As Default, for a table being built in a temporary folder and moved to its place when
        /// complete: until Move succeeds, Dispose deletes its files, so a half-built table is not
        /// left behind. After the move the table is in Default mode.
        /// </summary>
        MOVING,

        /// <summary>As Default; the scheduler names it for the tables it transforms.</summary>
        InternalSql,

        /// <summary>Alias of Default.</summary>
        Normal = Default,

        /// <summary>Alias of Default.</summary>
        Standard = Default
    }
}
