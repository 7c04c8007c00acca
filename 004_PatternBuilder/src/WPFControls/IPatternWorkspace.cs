using System;
using System.Collections.Generic;
using PatternBuilder.BusinessLayer.RegularExpression;

namespace PatternBuilder.WPFControls
{
    /// <summary>
    /// What the pattern designer asks of its drawn workspace. The interface names no WPF type, so
    /// a WinForms screen can hold one where WPF runs and do without it where it does not.
    /// </summary>
    public interface IPatternWorkspace
    {
        /// <summary>
        /// Raised when a part is picked on the workspace; the sender is the part.
        /// </summary>
        event EventHandler PartSelected;

        /// <summary>
        /// Draws the parts of a compound pattern as tiles, each at its cell (IndexX, IndexY).
        /// </summary>
        void ShowParts(IList<RegexpRelationItem> parts);
    }
}
