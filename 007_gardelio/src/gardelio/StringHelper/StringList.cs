using System.Collections.Generic;
using System.IO;

namespace gardelio.StringHelper
{
    /// <summary>Lines of text that can be saved as a file.</summary>
    public class StringList : List<string>
    {
        public void SaveToFile(string fileName)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            File.WriteAllLines(fileName, this);
        }
    }
}
