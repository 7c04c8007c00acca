// Stand-in for the ICSharpCode.TextEditor provider of syntax modes kept as files: the modes are the
// syntax definition files (*.xshd) of a folder, named by their file name.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ICSharpCode.TextEditor.Document
{
    public class FileSyntaxModeProvider
    {
        public FileSyntaxModeProvider(string directory)
        {
            ModeNames = Directory.Exists(directory)
                ? Directory.GetFiles(directory, "*.xshd").Select(Path.GetFileNameWithoutExtension).ToList()
                : new List<string>();
        }

        internal List<string> ModeNames { get; }
    }
}
