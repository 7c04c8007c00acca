// Stand-in for the ICSharpCode.TextEditor syntax highlighting registry: it knows the syntax modes
// of the providers added to it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ICSharpCode.TextEditor.Document
{
    public class HighlightingManager
    {
        private readonly List<FileSyntaxModeProvider> _providers = new List<FileSyntaxModeProvider>();

        public static HighlightingManager Manager { get; } = new HighlightingManager();

        public void AddSyntaxModeFileProvider(FileSyntaxModeProvider provider)
        {
            _providers.Add(provider);
        }

        internal bool HasMode(string name)
        {
            return _providers.Any(p => p.ModeNames.Contains(name, StringComparer.OrdinalIgnoreCase));
        }
    }
}
