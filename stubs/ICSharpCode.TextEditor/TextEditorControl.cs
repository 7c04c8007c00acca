// Stand-in for the ICSharpCode.TextEditor control (no registry serves it for .NET Framework 4.8): a
// multi-line WinForms text box with the members the program calls. It edits plain text; a
// highlighting mode is taken by name from the syntax modes the HighlightingManager knows, and is
// only remembered.
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    public class TextEditorControl : TextBox
    {
        public TextEditorControl()
        {
            Multiline = true;
            AcceptsReturn = true;
            AcceptsTab = true;
            WordWrap = false;
            ScrollBars = ScrollBars.Both;
        }

        public bool IsReadOnly
        {
            get { return ReadOnly; }
            set { ReadOnly = value; }
        }

        /// <summary>The syntax mode set by SetHighlighting; null while the text is plain.</summary>
        public string HighlightingName { get; private set; }

        /// <summary>Takes the syntax mode of that name when a provider of the HighlightingManager has it.</summary>
        public void SetHighlighting(string name)
        {
            if (HighlightingManager.Manager.HasMode(name))
                HighlightingName = name;
        }
    }
}
