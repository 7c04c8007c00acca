// Stand-in for the DevExpress WinForms suite (not served by any registry): options of a document's
// export to HTML.
namespace DevExpress.XtraPrinting
{
    public class HtmlExportOptions
    {
        /// <summary>True: pictures and charts go into the page as data URIs; false: they are left out.</summary>
        public bool EmbedImagesInHTML { get; set; }
    }
}
