
/*
 * Holds a word together with StartPos, FinishPos and Order values, all plain fields behind
 * pass-through properties with no checks between them.
 */
namespace PatternBuilder.Core.Entities
{
    /// <summary>
    /// Nothing keeps FinishPos consistent with StartPos or with the length of Word; callers set
    /// each value independently.
    /// </summary>
    public class WordPart
    {
        #region Fields

        private string _word;
        private int _startPos;
        private int _finishPos;
        private int _order;
        #endregion
        public WordPart()
        {

        }

        #region Properties

        public string Word
        {
            get
            {
                return _word;
            }
            set
            {
                _word = value;
            }
        }

        public int StartPos
        {
            get
            {
                return _startPos;
            }
            set
            {
                _startPos = value;
            }
        }

        public int FinishPos
        {
            get
            {
                return _finishPos;
            }
            set
            {
                _finishPos = value;
            }
        }
        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }
        #endregion
    }
}
