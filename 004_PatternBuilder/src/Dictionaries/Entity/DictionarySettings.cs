/*
 * Holds the settings for building and matching dictionary entries: separator character sets, word,
 * expression and attribute length limits, switches for similarity algorithms and search kinds, one
 * double per algorithm, and how much text to show or edit around an element. The constructor fills
 * in the defaults through the public properties. Every property is a plain get/set over a private
 * field with no validation or side effects, so values can be set in any order. Separators are
 * stored as strings and handed out as char arrays that are built anew on each read.
 */
using PatternBuilder.BusinessLayer.Entities;



using PatternBuilder.Core.Entities.Data;



namespace PatternBuilder.Dictionaries.Entity

{
    /// <summary>
    /// One instance carries all the settings; defaults come from the constructor, except maxLetter,
    /// which gets its 250 from a field initializer, and SaveRelation, which starts false.
    /// </summary>
    public class DictionarySettings

    {

        #region Properties



        /// <summary>
        /// A public field rather than a property, so the constructor does not touch it and it stays
        /// false until a caller sets it.
        /// </summary>
        public bool SaveRelation = false;

        /// <summary>
        /// Backing strings for the four separator sets; each character of a string is one
        /// separator, and a string must be non-null before its char-array property is read.
        /// </summary>
        private string WordSeparator;

        private string NumericSeparator;

        private string attribut_NameSeparator;

        private string attribut_ValueSeparator;



        /// <summary>
        /// The length limits are bytes, so each ranges from 0 to 255; a larger int cast into one
        /// wraps around instead of failing.
        /// </summary>
        private byte minLetter;  // minimális szóhossz

        private byte maxLetter = 250;  // maximális szóhossz

        private bool withNumeric;  // számokat számként veszi

        private bool firstZereo;

        private bool alfaNumeric;



        /// <summary>
        /// The constructor does not set these, so both start false.
        /// </summary>
        private bool useMinNumberLength;  // használja-e a szám minimális hosszát

        private bool useMaxNumberLength;  // használja-e a szám maximális hosszát





        /// <summary>
        /// The constructor does not set these either, so both start at 0.
        /// </summary>
        private byte maxExpressionLength;



        private byte minExpressionLength;



        private bool nameHasNumeric;



        /// <summary>
        /// The constructor sets both filters to false, and nothing in this class stops both from
        /// being true at once.
        /// </summary>
        private bool useOnlyNumericAttrValue;

        private bool useOnlyTextAttrValue;



        /// <summary>
        /// The constructor sets only the two maximums, to 50, so the two minimums stay at 0.
        /// </summary>
        private byte maxAttributeLength;

        private byte minAttributeLength;

        private byte maxAttr_ValueLength;

        private byte minAttr_ValueLength;



        /// <summary>
        /// With the constructor defaults only Jaro-Winkler is on; every other switch here is off.
        /// </summary>
        private bool isSoundex;

        private bool isJaroWinkler;

        private bool isLevenstein;

        private bool isPorter;

        private bool isMetaphone3;

        private bool isNumericMatch;

        private bool isNumericExpression;

        private bool isJaroWinklerN;

        private bool isSoundexN;

        private bool isIncludeAttributeName;



        /// <summary>
        /// The constructor sets Metaphone3 to 0.5, numeric expression to 0.7, Soundex and SoundexN
        /// to 1.0 and the remaining four to 0.92; isPorter has no matching double.
        /// </summary>
        private double b_soundex;         // hasonlóságot számító algoritmusok súlyszorzói

        private double b_soundexN;

        private double jaroWinklerW;

        private double b_levenstein;

        private double b_metaphone3;

        private double b_jaroWinklerN;

        private double b_numericMatch;

        private double b_numericExpression;



        private bool isMultiline;          // forrásadatok cellái több soros vagy sem

        private int maxRawDataRowHeight;  // a forrásadatok cellái hány pixel magasak

        /// <summary>
        /// The constructor does not set this, so it starts at 0.
        /// </summary>
        private int maxUsedTogetherWord;

        private bool isShowBefore;

        private bool isShowAfter;

        /// <summary>
        /// Character counts of the context shown before and after an element; the constructor sets
        /// both to 25 and turns both show flags on.
        /// </summary>
        private int anzShowBefore;

        private int anzShowAfter;

        private bool isBeforeShowEdit;     // mutatja-e az Edit szerkesztőben az elem előtti szöveg

        private bool isAfterShowEdit;      // mutatja-e az Edit szerkesztőben az elem utáni szöveg

        private int anzBeforeShowEdit;     // Edit szerkesztőben az elem előtti szöveg karakter

        private int anzAfterShowEdit;      // Edit szerkesztőben az elem utáni szöveg karakter

        private bool isWordSearch;         // szavakat keressen 

        private bool isNumericSearch;      // számmintákat keressen

        private bool isRegexpSearch;       // reguláris kifejezésekben keressen

        /// <summary>
        /// Backs IsAttributeSearch; the constructor leaves it false, while it turns word search on.
        /// </summary>
        private bool isAttrNES;

        #endregion



        /// <summary>
        /// The word-separator default holds a tab and a double quote along with brackets and
        /// punctuation. The numeric default ends with a space, which the word set lacks. The edit
        /// context counts are set to 50, twice the display counts.
        /// </summary>
        public DictionarySettings()

        {

            WordSeparatorsString = "-.,';:\\/+\"\t)({}[]_";

            NumericSeparatorsString = "-.,;/\\ ";

            AttributesNameSeparatorsString = "';:.,!$#(){}[]\"";

            AttributesValueSeparatorsString = "-,.;/\\()";



            IsMultiline = true;

            IsJaroWinkler = true;

            IsLevenstein = false;

            IsMetaphone3 = false;

            IsSoundex = false;

            IsPorter = false;

            IsNumericMatch = false;

            IsNumericExpression = false;

            IsJaroWinklerN = false;

            IsSoundexN = false;

            IsIncludeAttributeName = false;

            UseOnlyTextAttrValue = false;

            UseOnlyNumericAttrValue = false;



            MinLetter = 3;

            IsWithNumeric = false;

            IsWordSearch = true;

            IsNumericSearch = false;

            IsRegexpSearch = false;

            IsAlphaNumeric = true;

            IsFirstZereo = true;



            Metaphone3W = 0.5;

            JaroWinklerW = 0.92;

            Levenstein = 0.92;

            JaroWinklerN = 0.92;

            NumericMatch = 0.92;

            Soundex = 1.0;

            SoundexN = 1.0;

            NumericExpression = 0.7;



            MaxAttrValueLength = 50;

            MaxAttributeLength = 50;



            IsMultiline = true;

            MaxRawDataRowHeight = 150;

            IsShowAfter = true;

            IsShowBefore = true;

            NumCharactersShowAfter = 25;

            NumCharactersShowBefore = 25;

            IsEditBefore = true;

            IsEditAfter = true;

            NumCharactersEditBefore = 50;

            NumCharactersEditAfter = 50;

        }



        public string WordSeparatorsString

        {

            get { return WordSeparator; }

            set { WordSeparator = value; }

        }

        /// <summary>
        /// Builds a new array from the whole string on every read, so changing the returned array
        /// leaves the setting unchanged; the default string gives 18 characters.
        /// </summary>
        public char[] WordSeparators

        {

            get

            {

                // ToCharArray(0, Length) copies the whole string; if the string is null, reading
                // Length throws NullReferenceException.
                return WordSeparatorsString.ToCharArray(0, WordSeparatorsString.Length);

            }

        }



        public string NumericSeparatorsString

        {

            get { return NumericSeparator; }

            set { NumericSeparator = value; }

        }

        /// <summary>
        /// Copied on each read in the same way; the default gives 7 characters, with the space
        /// last.
        /// </summary>
        public char[] NumericSeparators

        {

            get

            {

                return NumericSeparatorsString.ToCharArray(0, NumericSeparatorsString.Length);

            }

        }



        public string AttributesNameSeparatorsString

        {

            get { return attribut_NameSeparator; }

            set { attribut_NameSeparator = value; }

        }

        /// <summary>
        /// The default string gives 15 characters, ending with a double quote.
        /// </summary>
        public char[] AttributesNameSeparators

        {

            get

            {

                return AttributesNameSeparatorsString.ToCharArray(0, AttributesNameSeparatorsString.Length);

            }

        }



        public string AttributesValueSeparatorsString

        {

            get { return attribut_ValueSeparator; }

            set { attribut_ValueSeparator = value; }

        }

        /// <summary>
        /// The default string gives 8 characters, including a backslash and both round brackets.
        /// </summary>
        public char[] AttributesValueSeparators

        {

            get

            {

                return AttributesValueSeparatorsString.ToCharArray(0, AttributesValueSeparatorsString.Length);

            }

        }



        /// <summary>
        /// No check keeps MinLetter at or below MaxLetter; the defaults are 3 and 250.
        /// </summary>
        public byte MinLetter

        {

            get { return minLetter; }

            set { minLetter = value; }

        }

        public byte MaxLetter

        {

            get { return maxLetter; }

            set { maxLetter = value; }

        }



        public bool IsWithNumeric

        {

            get { return withNumeric; }

            set { withNumeric = value; }

        }



        public bool IsFirstZereo

        {

            get { return firstZereo; }

            set { firstZereo = value; }

        }



        public bool IsAlphaNumeric

        {

            get { return alfaNumeric; }

            set { alfaNumeric = value; }

        }



        public bool UseMinNumberLength

        {

            get { return useMinNumberLength; }

            set { useMinNumberLength = value; }

        }



        public bool UseMaxNumberLength

        {

            get { return useMaxNumberLength; }

            set { useMaxNumberLength = value; }

        }



        public byte MaxExpressionLength

        {

            get { return maxExpressionLength; }

            set { maxExpressionLength = value; }

        }



        public byte MinExpressionLength

        {

            get { return minExpressionLength; }

            set { minExpressionLength = value; }

        }



        public bool NameHasNumeric

        {

            get { return nameHasNumeric; }

            set { nameHasNumeric = value; }

        }



        public bool UseOnlyNumericAttrValue

        {

            get { return useOnlyNumericAttrValue; }

            set { useOnlyNumericAttrValue = value; }

        }



        public bool UseOnlyTextAttrValue

        {

            get { return useOnlyTextAttrValue; }

            set { useOnlyTextAttrValue = value; }

        }



        public byte MaxAttributeLength

        {

            get { return maxAttributeLength; }

            set { maxAttributeLength = value; }

        }



        public byte MinAttributeLength

        {

            get { return minAttributeLength; }

            set { minAttributeLength = value; }

        }



        public byte MaxAttrValueLength

        {

            get { return maxAttr_ValueLength; }

            set { maxAttr_ValueLength = value; }

        }



        public byte MinAttrValueLength

        {

            get { return minAttr_ValueLength; }

            set { minAttr_ValueLength = value; }

        }



        public bool IsSoundex

        {

            get { return isSoundex; }

            set { isSoundex = value; }

        }



        public bool IsJaroWinkler

        {

            get { return isJaroWinkler; }

            set { isJaroWinkler = value; }

        }



        public bool IsLevenstein

        {

            get { return isLevenstein; }

            set { isLevenstein = value; }

        }



        public bool IsPorter

        {

            get { return isPorter; }

            set { isPorter = value; }

        }



        public bool IsMetaphone3

        {

            get { return isMetaphone3; }

            set { isMetaphone3 = value; }

        }



        public bool IsNumericMatch

        {

            get { return isNumericMatch; }

            set { isNumericMatch = value; }

        }



        public bool IsNumericExpression

        {

            get { return isNumericExpression; }

            set { isNumericExpression = value; }

        }



        public bool IsJaroWinklerN

        {

            get { return isJaroWinklerN; }

            set { isJaroWinklerN = value; }

        }



        public bool IsSoundexN

        {

            get { return isSoundexN; }

            set { isSoundexN = value; }

        }



        public bool IsIncludeAttributeName

        {

            get { return isIncludeAttributeName; }

            set { isIncludeAttributeName = value; }

        }



        /// <summary>
        /// This double and the other per-algorithm doubles accept any value; none is clamped to a
        /// range.
        /// </summary>
        public double Soundex

        {

            get { return b_soundex; }

            set { b_soundex = value; }

        }



        public double SoundexN

        {

            get { return b_soundexN; }

            set { b_soundexN = value; }

        }



        public double JaroWinklerW

        {

            get { return jaroWinklerW; }

            set { jaroWinklerW = value; }

        }



        public double Levenstein

        {

            get { return b_levenstein; }

            set { b_levenstein = value; }

        }



        public double Metaphone3W

        {

            get { return b_metaphone3; }

            set { b_metaphone3 = value; }

        }



        public double JaroWinklerN

        {

            get { return b_jaroWinklerN; }

            set { b_jaroWinklerN = value; }

        }



        public double NumericMatch

        {

            get { return b_numericMatch; }

            set { b_numericMatch = value; }

        }



        public double NumericExpression

        {

            get { return b_numericExpression; }

            set { b_numericExpression = value; }

        }



        public bool IsMultiline

        {

            get { return isMultiline; }

            set { isMultiline = value; }

        }

        /// <summary>
        /// An int with a default of 150; nothing here requires it to be positive.
        /// </summary>
        public int MaxRawDataRowHeight

        {

            get { return maxRawDataRowHeight; }

            set { maxRawDataRowHeight = value; }

        }

        public int MaxUsedTogetherWord

        {

            get { return maxUsedTogetherWord; }

            set { maxUsedTogetherWord = value; }

        }

        public bool IsShowBefore

        {

            get { return isShowBefore; }

            set { isShowBefore = value; }

        }

        public bool IsShowAfter

        {

            get { return isShowAfter; }

            set { isShowAfter = value; }

        }

        /// <summary>
        /// The NumCharacters counts are ints, so unlike the byte limits they can hold negative
        /// values; the constructor sets all four to positive values.
        /// </summary>
        public int NumCharactersShowBefore

        {

            get { return anzShowBefore; }

            set { anzShowBefore = value; }

        }

        public int NumCharactersShowAfter

        {

            get { return anzShowAfter; }

            set { anzShowAfter = value; }

        }

        public bool IsEditBefore

        {

            get { return isBeforeShowEdit; }

            set { isBeforeShowEdit = value; }

        }

        public bool IsEditAfter

        {

            get { return isAfterShowEdit; }

            set { isAfterShowEdit = value; }

        }

        public int NumCharactersEditBefore

        {

            get { return anzBeforeShowEdit; }

            set { anzBeforeShowEdit = value; }

        }

        public int NumCharactersEditAfter

        {

            get { return anzAfterShowEdit; }

            set { anzAfterShowEdit = value; }

        }

        public bool IsWordSearch

        {

            get { return isWordSearch; }

            set { isWordSearch = value; }

        }

        public bool IsNumericSearch

        {

            get { return isNumericSearch; }

            set { isNumericSearch = value; }

        }

        public bool IsRegexpSearch

        {

            get { return isRegexpSearch; }

            set { isRegexpSearch = value; }

        }

        /// <summary>
        /// The public name differs from its field isAttrNES, but both refer to the same flag.
        /// </summary>
        public bool IsAttributeSearch

        {

            get { return isAttrNES; }

            set { isAttrNES = value; }

        }

    }

}
