// Stand-in for the DevExpress WinForms suite (not served by any registry): the printing system
// holds the pages a report creates, with their page settings and preview zoom, and saves or exports
// them (a PDF of page pictures, HTML, CSV); its own document file holds the page pictures and opens again.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraPrinting
{
    public class XtraPageSettings
    {
        public bool Landscape { get; set; }
    }

    public class PrintingDocument
    {
        private IList<DocumentPage> _pages = new List<DocumentPage>();

        /// <summary>With a value above 0, a report wider than its page is scaled down to the page width when its document is created.</summary>
        public int AutoFitToPagesWidth { get; set; }

        internal IList<DocumentPage> Pages
        {
            get => _pages;
            set => _pages = value ?? new List<DocumentPage>();
        }
    }

    public class PrintingSystem : Component
    {
        private readonly Dictionary<PrintingSystemCommand, CommandVisibility> _commandVisibility =
            new Dictionary<PrintingSystemCommand, CommandVisibility>();

        public XtraPageSettings PageSettings { get; } = new XtraPageSettings();

        /// <summary>The pages; empty until a report creates its document.</summary>
        public PrintingDocument Document { get; } = new PrintingDocument();

        /// <summary>The scale a preview shows the pages at (1 is actual size).</summary>
        internal float Zoom { get; private set; } = 1f;

        /// <summary>Raised when the pages or the zoom change.</summary>
        internal event EventHandler Changed;

        /// <summary>Kept; the stand-in's preview has no command bar to show or hide them on.</summary>
        public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility visibility)
        {
            _commandVisibility[command] = visibility;
        }

        /// <summary>Zoom takes its factor as the first argument; the stand-in carries out no other command.</summary>
        public void ExecCommand(PrintingSystemCommand command, object[] args)
        {
            if (command != PrintingSystemCommand.Zoom)
                throw new NotSupportedException("The stand-in printing system carries out only the Zoom command.");
            Zoom = Convert.ToSingle(args[0]);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal void SetPages(IList<DocumentPage> pages)
        {
            Document.Pages = pages;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void ExportToPdf(string path)
        {
            using (var stream = File.Create(path))
                DocumentExport.WritePdf(Document.Pages, stream);
        }

        /// <summary>Writes UTF-8 HTML to the stream and leaves it open, at its end.</summary>
        public void ExportToHtml(Stream stream, HtmlExportOptions options)
        {
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 4096, true))
                DocumentExport.WriteHtml(Document.Pages, writer, options);
        }

        public void ExportToCsv(string path)
        {
            using (var writer = new StreamWriter(path, false, new UTF8Encoding(false)))
                DocumentExport.WriteCsv(Document.Pages, writer);
        }

        /// <summary>The stand-in's document file: each page's size and a PNG picture of it.</summary>
        public void SaveDocument(string path)
        {
            using (var stream = File.Create(path))
                DocumentExport.WriteDocument(Document.Pages, stream);
        }

        /// <summary>Opens a file SaveDocument wrote: its pages (pictures) replace the pages held.</summary>
        public void LoadDocument(string path)
        {
            using (var stream = File.OpenRead(path))
                SetPages(DocumentExport.ReadDocument(stream));
        }
    }
}
