namespace gardelio.ConnectorsGUI.Salesforce.Helpers
{
    /// <summary>
    /// How an export writes to a Salesforce object: new records, or changes to the records named
    /// by their Id. The values follow the order of the export type items of SfMappingForm.
    /// </summary>
    public enum SfExportType
    {
        Insert,
        Update
    }
}
