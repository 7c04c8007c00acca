using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VelviNex.Transformation.ProperCase
{
    /// <summary>
    /// The proper-case options every column shares: the characters that end a word, and the
    /// exceptions (words such as USA or van that proper case does not write as it writes other
    /// words) with what is done with them. They are kept in a file of the storage folder.
    /// </summary>
    public class ProperCaseOptions
    {
        /// <summary>The characters that end a word unless the options say otherwise.</summary>
        public const string DefaultDelimiters = " -./(),&\"";

        private const string FileName = "ProperCaseOptions.xml";

        public ProperCaseOptions(string storagePath)
        {
            StoragePath = storagePath;
            Delimiters = DefaultDelimiters;
            IgnoreCaseOnExceptions = true;
            ActionOnException = ActionOnException.ConvertToUpperCase;
            Exceptions = new List<string>();
        }

        /// <summary>The folder the options are kept in.</summary>
        public string StoragePath { get; private set; }

        /// <summary>Each of these characters ends a word; it stays in the text as it is.</summary>
        public string Delimiters { get; set; }

        /// <summary>Whether a word is taken for an exception whatever its letters' case.</summary>
        public bool IgnoreCaseOnExceptions { get; set; }

        public ActionOnException ActionOnException { get; set; }

        /// <summary>The exceptions, one word each; empty entries are ignored.</summary>
        public List<string> Exceptions { get; private set; }

        private string FullFileName
        {
            get { return Path.Combine(StoragePath ?? string.Empty, FileName); }
        }

        /// <summary>Reads the options from the storage folder; without a file there the options stay as they are.</summary>
        public void Load()
        {
            if (!File.Exists(FullFileName))
            {
                return;
            }

            var root = XDocument.Load(FullFileName, LoadOptions.PreserveWhitespace).Root;
            Delimiters = (string)root.Element("Delimiters") ?? DefaultDelimiters;
            IgnoreCaseOnExceptions = (bool?)root.Element("IgnoreCaseOnExceptions") ?? true;
            ActionOnException action;
            if (Enum.TryParse((string)root.Element("ActionOnException"), out action) && Enum.IsDefined(typeof(ActionOnException), action))
            {
                ActionOnException = action;
            }

            Exceptions.Clear();
            Exceptions.AddRange(root.Elements("Exception").Select(e => e.Value));
        }

        /// <summary>Writes the options into the storage folder, which is made when missing.</summary>
        public void Save()
        {
            Directory.CreateDirectory(StoragePath);
            new XDocument(new XElement("ProperCaseOptions",
                    new XElement("Delimiters", Delimiters ?? string.Empty),
                    new XElement("IgnoreCaseOnExceptions", IgnoreCaseOnExceptions),
                    new XElement("ActionOnException", ActionOnException),
                    Exceptions.Select(e => new XElement("Exception", e ?? string.Empty))))
                .Save(FullFileName);
        }

        /// <summary>The exception a word is, or null when it is none.</summary>
        public string FindException(string word)
        {
            var comparison = IgnoreCaseOnExceptions ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return Exceptions.FirstOrDefault(e => !string.IsNullOrWhiteSpace(e) && string.Equals(e.Trim(), word, comparison));
        }
    }
}
