using System.ComponentModel;
using gardelio.DataProfile;
using VelviNex.Transformation;
using VelviNex.Transformation.Blocks.RegexBlock;

namespace gardelio.Data.DataTransformation
{
    /// <summary>
    /// What the transformation does with one column of a source: its type, the cleansing steps
    /// (case, characters removed or replaced, spaces, O and 0), proper case, WordSmith, the
    /// regular expression, a copy of the original values, and the user's note.
    /// </summary>
    public class ColumnTransformation : INotifyPropertyChanged
    {
        private string _fieldName;
        private string _note = string.Empty;

        public ColumnTransformation(string fieldName, string tempDataPath)
        {
            RegExSettings = new RegexSettings();
            FieldName = fieldName;
            TempDataPath = tempDataPath;
            ProperCaseSettings = new ProperCaseSettings();
            CharactersToReplace = new CharactersToReplaceStorage();
            WordSmithVisualizator = new WordSmithVisualizator(tempDataPath);
            ReplacementForNonPrintableCharacters = string.Empty;
            CharactersToRemove = string.Empty;
            ReplacementForEmptyValues = string.Empty;
            RegExErrorMessage = string.Empty;
        }

        /// <summary>Raised with "Note" when the note changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The column of the source.</summary>
        public string FieldName
        {
            get { return _fieldName; }
            set
            {
                _fieldName = value;
                RegExSettings.FieldName = value;
            }
        }

        public string TempDataPath { get; private set; }

        public TransformationTypes TransformationType { get; set; }

        public TransformationTypesSource TransformationTypeSource { get; set; }

        /// <summary>The column's type as short profiling found it, or as the user set it.</summary>
        public ProfiledType ProfiledType { get; set; } = new ProfiledType();

        /// <summary>Whether the original values are kept too, in a column "field_original".</summary>
        public bool CopyField { get; set; }

        public bool UpperCase { get; set; }

        public bool LowerCase { get; set; }

        /// <summary>Each letter's case is swapped (text typed with caps lock on).</summary>
        public bool ChangeCase { get; set; }

        /// <summary>Whether the column is written in proper case; the same as ProperCaseSettings.UseProperCase.</summary>
        public bool ProperCase
        {
            get { return ProperCaseSettings.UseProperCase; }
            set { ProperCaseSettings.UseProperCase = value; }
        }

        public ProperCaseSettings ProperCaseSettings { get; set; }

        public bool RemoveNonPrintableCharacters { get; set; }

        /// <summary>What a non-printable character is replaced by; with none it is removed.</summary>
        public string ReplacementForNonPrintableCharacters { get; set; }

        /// <summary>Each of these characters is removed.</summary>
        public string CharactersToRemove { get; set; }

        public bool RemoveDigits { get; set; }

        public bool RemoveLetters { get; set; }

        /// <summary>What an empty value becomes; with none it stays empty.</summary>
        public string ReplacementForEmptyValues { get; set; }

        public CharactersToReplaceStorage CharactersToReplace { get; set; }

        /// <summary>Every space (and other white space) is removed.</summary>
        public bool RemoveSpaces { get; set; }

        public bool RemoveLeadingSpaces { get; set; }

        public bool RemoveTrailingSpaces { get; set; }

        /// <summary>The letter O (either case) becomes the digit 0.</summary>
        public bool ReplaceOsWithZeros { get; set; }

        /// <summary>The digit 0 becomes the letter O.</summary>
        public bool ReplaceZerosWithOs { get; set; }

        public RegexSettings RegExSettings { get; private set; }

        public WordSmithVisualizator WordSmithVisualizator { get; set; }

        /// <summary>Whether the column's WordSmith dictionary has anything to replace, delete or put into a new column.</summary>
        public bool UseWordSmith
        {
            get { return WordSmithVisualizator != null && WordSmithVisualizator.HasSteps; }
        }

        public string Note
        {
            get { return _note; }
            set
            {
                var note = value ?? string.Empty;
                if (note == _note)
                {
                    return;
                }

                _note = note;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Note"));
            }
        }

        /// <summary>Why the column's regular expression does not parse, as the last diagram found; empty when it does.</summary>
        public string RegExErrorMessage { get; set; }

        /// <summary>Whether any of the cleansing steps (case, proper case, characters, spaces, O and 0, empty values) is on.</summary>
        public bool Active
        {
            get
            {
                return UpperCase || LowerCase || ChangeCase || ProperCase || RemoveNonPrintableCharacters
                       || !string.IsNullOrEmpty(CharactersToRemove) || RemoveDigits || RemoveLetters
                       || !string.IsNullOrEmpty(ReplacementForEmptyValues) || CharactersToReplace.Count > 0
                       || RemoveSpaces || RemoveLeadingSpaces || RemoveTrailingSpaces || ReplaceOsWithZeros || ReplaceZerosWithOs;
            }
        }

        /// <summary>A copy that shares the WordSmith dictionary; the other settings are its own.</summary>
        public ColumnTransformation ShallowClone()
        {
            var copy = (ColumnTransformation)MemberwiseClone();
            copy.PropertyChanged = null;
            copy.RegExSettings = RegExSettings.Clone();
            copy.ProperCaseSettings = ProperCaseSettings.Clone();
            copy.CharactersToReplace = CharactersToReplace.Clone();
            return copy;
        }

        /// <summary>Takes every setting of another column's transformation (a copy of its WordSmith dictionary too), keeping the field name.</summary>
        public void CopySettingsFrom(ColumnTransformation other)
        {
            TransformationType = other.TransformationType;
            TransformationTypeSource = other.TransformationTypeSource;
            ProfiledType = other.ProfiledType;
            CopyField = other.CopyField;
            UpperCase = other.UpperCase;
            LowerCase = other.LowerCase;
            ChangeCase = other.ChangeCase;
            ProperCaseSettings = other.ProperCaseSettings.Clone();
            RemoveNonPrintableCharacters = other.RemoveNonPrintableCharacters;
            ReplacementForNonPrintableCharacters = other.ReplacementForNonPrintableCharacters;
            CharactersToRemove = other.CharactersToRemove;
            RemoveDigits = other.RemoveDigits;
            RemoveLetters = other.RemoveLetters;
            ReplacementForEmptyValues = other.ReplacementForEmptyValues;
            CharactersToReplace = other.CharactersToReplace.Clone();
            RemoveSpaces = other.RemoveSpaces;
            RemoveLeadingSpaces = other.RemoveLeadingSpaces;
            RemoveTrailingSpaces = other.RemoveTrailingSpaces;
            ReplaceOsWithZeros = other.ReplaceOsWithZeros;
            ReplaceZerosWithOs = other.ReplaceZerosWithOs;
            RegExSettings = other.RegExSettings.Clone();
            RegExSettings.FieldName = FieldName;
            WordSmithVisualizator.CopyFrom(other.WordSmithVisualizator);
            Note = other.Note;
        }
    }
}
