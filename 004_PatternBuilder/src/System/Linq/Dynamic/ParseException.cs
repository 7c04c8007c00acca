using System;
namespace System.Linq.Dynamic
{
    /// <summary>
    /// Class ParseException.
    /// </summary>
    public sealed class ParseException : Exception
    {

        /// <summary>
        /// The position in the parsed text.
        /// </summary>
        private readonly int position;

        /// <summary>Initializes a new instance of the <see cref="T:System.Exception" />
        /// class with a specified error message.</summary>
        /// <param name="message">A message that describes the exception.</param>
        /// <param name="position">The position in the parsed text where the error occurred.</param>
        public ParseException(string message, int position)
            : base(message)
        {
            // The position is stored as given, with no range check, so negative or past-end values
            // pass through unchanged.
            this.position = position;
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <value>The position.</value>
        public int Position
        {
            get { return position; }
        }

        /// <summary>Returns a <see cref="T:System.String" />
        /// that represents the current <see cref="T:System.Object" />.
        /// </summary>
        public override string ToString()
        {
            // Message and position are formatted together here, so Position survives into logged
            // text.
            return string.Format(u.ii(-1177707226), Message, this.position);
        }
    }
}
