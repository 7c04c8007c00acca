/*
 * Wraps one dictionary element under edit, keeping the element, a separately settable copy of its
 * word, a list of source rows, and the text just before and after one occurrence of the word.
 * IsChanged compares the editable word with the element's word ignoring case, so an edit that
 * changes only case does not count. UpdateWordContext with a row and a position finds the text
 * line holding that position, looks for the word there or on a later line, and stores up to the
 * requested number of characters on each side.
 */
using System;

using System.Collections.Generic;

using System.Linq;

using PatternBuilder.BusinessLayer.Entities;

using PatternBuilder.Core.Entities.Data;



namespace PatternBuilder.Dictionaries.Entity

{

    public class EditNumericExpressionElement

    {

        private ElementOfDictionary _editElement;

        private string _elementWord;

        private string _beforeText;

        private string _afterText;

        /// <summary>
        /// GetSourceRowDatas returns this same list, so a caller that changes it also changes this
        /// object's rows and RowCount.
        /// </summary>
        private List<SourceRowData> sourceRowDatas = new List<SourceRowData>();

        private int indexOfWord;



        /// <summary>
        /// Copies the word at construction, so later assignments to EditElementWord leave
        /// editElement.Word as it was, and IsChanged can compare the two.
        /// </summary>
        public EditNumericExpressionElement(ElementOfDictionary editElement)

        {

            EditElementWord = editElement.Word;

            EditElement = editElement;



            BeforeText = string.Empty;

            AfterText = string.Empty;

        }



        public ElementOfDictionary EditElement

        {

            get { return _editElement; }

            set { _editElement = value; }

        }

        public string EditElementWord

        {

            get { return _elementWord; }

            set { _elementWord = value; }

        }

        public string BeforeText

        {

            get { return _beforeText; }

            protected set { _beforeText = value; }

        }

        public string AfterText

        {

            get { return _afterText; }

            protected set { _afterText = value; }

        }

        public int RowCount

        {

            get { return sourceRowDatas == null ? 0 : sourceRowDatas.Count; }

        }

        public bool IsChanged()

        {

            return string.Compare(EditElementWord, EditElement.Word, StringComparison.OrdinalIgnoreCase) != 0;

        }



        public List<SourceRowData> GetSourceRowDatas()

        {

            return sourceRowDatas;

        }



        public List<RawData> GetRawData()

        {

            return sourceRowDatas.Select(e => e.DataRow).ToList();

        }



        public void AddSourceRowDataToList(RawData rawData, int positionInText)

        {

            SourceRowData srd = sourceRowDatas.FirstOrDefault(e => e.DataRow == rawData);

        }



        public void UpdateWordContext(int before, int after)

        {

        }



        /// <summary>
        /// Example: data "ab\ncd WORD ef", word "WORD", position 6, before 2, after 3. The first
        /// line is skipped (startPos 3), the word is found at 3 with 3+3=6, so BeforeText is "d "
        /// and AfterText is " ef".
        /// </summary>
        public void UpdateWordContext(int before, int after, RawData rawData, int positionInText)

        {

            int startPos = 0;

            int senIndex = 0;



            char[] charSeparators = { '\n' };



            // Null, empty or whitespace data leaves BeforeText, AfterText and indexOfWord
            // unchanged.
            if (!String.IsNullOrWhiteSpace(rawData.Data))

            {

                // Reset so no value from an earlier call carries over.
                indexOfWord = -1;



                string[] sentences = rawData.Data.Split(charSeparators);   // list of sentences



                // Skips lines while the position lies past the end of the current one; adding 1
                // per line for the removed '\n' keeps startPos at the line's first character in
                // the full text. The last line is never skipped.
                while (senIndex < sentences.Count() - 1 && positionInText > (startPos + sentences[senIndex].Length))

                {

                    startPos += sentences[senIndex].Length + 1;

                    senIndex++;

                    indexOfWord = sentences[senIndex].IndexOf(EditElementWord, 0, StringComparison.OrdinalIgnoreCase);

                }



                indexOfWord = sentences[senIndex].IndexOf(EditElementWord, 0, StringComparison.OrdinalIgnoreCase);



                if (indexOfWord == -1)

                {

                    // Only later lines are searched, never earlier ones; if no line has the word,
                    // both texts keep their earlier values.
                    while (indexOfWord == -1 && senIndex < sentences.Count() - 1)

                    {

                        startPos += sentences[senIndex].Length + 1;

                        senIndex++;

                        indexOfWord = sentences[senIndex].IndexOf(EditElementWord, 0, StringComparison.OrdinalIgnoreCase);

                    }

                }



                if (indexOfWord >= 0)

                {

                    if (startPos + indexOfWord == positionInText)

                    {

                        // A negative before, or fewer than before characters ahead of the word,
                        // takes everything from the line start.
                        BeforeText = sentences[senIndex].Substring(before < 0 || indexOfWord - before < 0 ? 0 : indexOfWord - before, before < 0 || indexOfWord - before < 0 ? indexOfWord : before);

                        // Clamped the same way at the line end: a negative after, or too little
                        // room, takes the rest of the line.
                        AfterText = sentences[senIndex].Substring(indexOfWord + EditElementWord.Length, after < 0 || sentences[senIndex].Length - indexOfWord - EditElementWord.Length - after < 0 ? sentences[senIndex].Length - indexOfWord - EditElementWord.Length : after);

                    }

                    else

                    {

                        // The occurrence at or after the position is used when the line has one.
                        var atPosition = sentences[senIndex].IndexOf(EditElementWord, Math.Max(0, Math.Min(positionInText - startPos, sentences[senIndex].Length)), StringComparison.OrdinalIgnoreCase);
                        // If nothing starts at or after the position, the first occurrence in the
                        // line is kept; the start offset is clamped into the line.
                        if (atPosition >= 0)
                            indexOfWord = atPosition;

                        BeforeText = sentences[senIndex].Substring(before < 0 || indexOfWord - before < 0 ? 0 : indexOfWord - before, before < 0 || indexOfWord - before < 0 ? indexOfWord : before);

                        AfterText = sentences[senIndex].Substring(indexOfWord + EditElementWord.Length, after < 0 || sentences[senIndex].Length - indexOfWord - EditElementWord.Length - after < 0 ? sentences[senIndex].Length - indexOfWord - EditElementWord.Length : after);

                    }

                }

            }

        }

    }

}
