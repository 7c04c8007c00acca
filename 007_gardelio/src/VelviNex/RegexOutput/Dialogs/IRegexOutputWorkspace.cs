using System;
using VelviNex.RegexOutput.Entities;
using VelviNex.RegexOutput.Enums;

namespace VelviNex.RegexOutput.Dialogs
{
    /// <summary>
    /// What the output designer asks of its workspace: tiles added to a side, and the output
    /// format they make in their order. The interface names no WPF type, so the designer can hold
    /// the drawn workspace where WPF runs and a list of the tiles where it does not.
    /// </summary>
    public interface IRegexOutputWorkspace
    {
        /// <summary>Raised when the tiles, and so the output format, change.</summary>
        event EventHandler RegExChanged;

        /// <summary>The output format: the tiles' expressions in their order.</summary>
        string RegexOutput { get; }

        void CreateItem(RegexpOutput trigger, AddToSide side);
    }
}
